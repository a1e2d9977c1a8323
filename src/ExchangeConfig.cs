using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;

namespace InternetOrder
{
  /// <summary>
  /// Этот класс заполняется данными из xml файла (конфиг для клиента). 
  /// Файл в свою очередь получаем по сети.
  /// </summary>
  public class ExchangeConfig
  {
    /// <summary>
    /// Для обновления - список серверов
    /// </summary>
    public List<string> UpdateServers;

    /// <summary>
    /// Для обновления - временный сервер
    /// </summary>
    public string TempServer;

    /// <summary>
    /// Анонимно десериализуем объект из Xml.
    /// </summary>
    /// <typeparam name="T">Тип при десериализации.</typeparam>
    /// <param name="url">Путь по которому производится десериализация.</param>
    /// <returns>Тип Т(Класс в файле ExchangeConfig.cs).</returns>
    public static T Diserialaze<T>(string url)
    {
      // Any failure (network, proxy or malformed XML) is swallowed and returns default(T), so
      // callers must treat null as "config not loaded".
      try
      {
        // Get Data 
        WebClient client = new WebClient();
        // Proxy settings come from the client config singleton, so reading Config.Instance here
        // may trigger loading it from storage.
        if (Config.Instance.UseProxy)
        {
          client.Proxy = WebServiceClassesExtensions.GetProxyObject();
          client.Credentials = WebServiceClassesExtensions.GetCredentials();
        }

        // OpenRead blocks until the response starts; the stream and the client are closed on
        // every path, a failed deserialization included.
        using (client)
        using (var stream = client.OpenRead(url))
        {
          var xmlSer = new XmlSerializer(typeof(T));
          if (stream != null)
          {
            T config = (T)xmlSer.Deserialize(stream);
            stream.Close();
            return config;
          }
        }
        // A null stream gives the same default(T) as an exception, so the two cases look alike to
        // callers.
        return default(T);
      }
      catch (Exception)
      {
        return default(T);
      }
    }
  }
}
