using System;
using System.Xml;
using System.Xml.Serialization;

namespace InternetOrder
{
  public static class FastSerialDiserial
  {
    /// <summary>
    /// Анонимно десериализуем объект из Xml.
    /// </summary>
    /// <typeparam name="T">Тип при десериализации.</typeparam>
    /// <param name="url">Путь по которому производится десериализация.</param>
    /// <returns>Десериализованный объект типа T.</returns>
    public static T Diserialaze<T>(string url)
    {
      try
      {
        // Get Reader
        using (var reader = new XmlTextReader(url))
        {
          // Disabling the resolver stops the reader from fetching external entities or DTDs.
          reader.XmlResolver = null;
          // Get XmlSerializer
          var xmlSer = new XmlSerializer(typeof(T));
          // Deserialize
          T result = (T)xmlSer.Deserialize(reader);
          // The reader is closed on success and on error; any error yields default(T) with no message.
          reader.Close();
          return result;
        }
      }
      catch (Exception)
      {
        return default(T);
      }
    }

    /// <summary>
    /// Анонимно cериализуем объект в Xml.
    /// </summary>
    /// <typeparam name="T">Через входные параметры задаётся тип документа для сериализации.</typeparam>
    /// <param name="pathToSave">Входные параметры - "Путь в какой формат сохранить".</param>
    /// <param name="obj">Условия для документа при cериализации.</param>
    public static void Serialize<T>(string pathToSave, T obj)
    {
      try
      {
        // The file is created or overwritten; errors are swallowed, so a failed save leaves no
        // sign beyond a possibly partial file.
        using (XmlWriter writer = new XmlTextWriter(pathToSave, System.Text.Encoding.UTF8))
        {
          var xmlSer = new XmlSerializer(typeof(T));
          xmlSer.Serialize(writer, obj);
          writer.Close();
        }
      }
      catch (Exception)
      { }
    }
  }
}
