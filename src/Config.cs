using System;
using System.Collections.Generic;
using log4net;

// ReSharper disable CheckNamespace
namespace InternetOrder
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Производим конфигурацию клиента.
  /// Singleton.
  /// </summary>
  public class Config
  {
    /// <summary>
    /// Created lazily by Instance; there is no locking, so first access is expected from one
    /// thread.
    /// </summary>
    private static Config _instance;
    private static DataStorage _dataStorage = DataStorage.Instance;
    private string _clientID;

    /// <summary>
    /// Private so instances come only from Instance or from the storage loader.
    /// </summary>
    private Config()
    {
      InitDefault(); // Заполняем переменные начальными настройками
    }

    /// <summary>
    /// Заполняем переменные начальными настройками.
    /// </summary>
    private void InitDefault()
    {
      // Goes through the ClientID setter; an empty string fails the integer check and is stored as
      // "", which the getter reports as "0".
      ClientID = "";

      AutoSendClaim = false;
      PathToCLO = @"C:\adbc\out\quanorio.clo";
      ClaimFeatureSplitterDistance = 200;
      ArchiveSplitterDistance = 250;
      ArchiveMonthCount = 6;
      ArchiveNewsMonthCount = 3;
      FileFlag = true;

      GZipEnable = true;
      ServersList = new List<string>();
      UseProxy = false;
      ProxyAddress = "";
      ProxyPort = 0;
      UseAutorizationProxy = false;
      ProxyPassword = "";
      ProxyUser = "";
      ServiceUser = "SERVICE_USER";
      ServicePassword = "SERVICE_PASSWORD";
      AnotherBillFormat = false;
      TmpServer = "";
      ClientName = "";
      TimeInSecondsGetRejectionAuto = 15;
      // Default update location; a stored config keeps whatever value it was saved with.
      RemoteManifest = @"http://updates.example/InternetOrder/";
      TextPricePath = @"C:\TelnoRio\spool\inbox\price_m.txt";
      PathSendFiles = @"C:\TelnoRio\spool\outbox";
      PathReceiveFiles = @"C:\TelnoRio\spool\inbox";
      StartFile = @"C:\TelnoRio\send.bat";
      ExportPrice = true;
      WorkFolder = "";
      EnableWorkFolder = false;
      EnableStartFile = true;
      AutoLoadBill = true;
    }
   
    /// <summary>
    /// Получить экземпляр Config.
    /// </summary>
    public static Config Instance
    {
      get
      {
        // Order matters: saved settings are tried first, and built-in defaults are used only when
        // storage returns null.
        if (_instance == null)
        {
          _instance = (Config)_dataStorage.Load(typeof (Config));
          if (_instance == null)
          {
            _instance = new Config();
            // The default servers are added only for a fresh config, never to a loaded one, so a
            // saved empty list stays empty.
            _instance.ServersList.Add("http://orders1.example:8989/webservices/orders.1cws");
            _instance.ServersList.Add("http://orders2.example:8989/webservices/orders.1cws");
          }
        }
        return _instance;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [GZip enable].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [GZip enable]; otherwise, <c>false</c>.
    /// </value>
    public bool GZipEnable { get; set; }

    /// <summary>
    /// Gets or sets the client ID. Устанавливаем Id клиента
    /// </summary>
    /// <value>The client identifier.</value>
    public string ClientID
    {
      get
      {
        // An unset or rejected ID reads as "0", so callers never see an empty client ID.
        if (_clientID == "")
        {
          return "0"; //по умолчанию ноль
        }
        else
        {
          return _clientID;
        }
      }
      // Any value that does not parse as Int32 is replaced by "", e.g. "12a" or "99999999999"
      // (overflow) both end up reading as "0"; null converts to 0 and so is kept as null.
      set { _clientID = CheckIDValue(value) ? value : ""; }
    }

    /// <summary>
    /// Checks the ID value.Проверка значается чтоб число было
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    internal bool CheckIDValue(string value)
    {
      bool result = true;
      try
      {
        // Used only for its exception; the parsed number is discarded and the original string is
        // stored.
        Convert.ToInt32(value);
      }
      catch (Exception)
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Gets or sets the name of the client.Наименоване клиента
    /// </summary>
    /// <value>The name of the client.</value>
    public string ClientName { get; set; }

    /// <summary>
    /// Gets or sets the TMP. Временный 
    /// При переходе между серверами используем
    /// </summary>
    /// <value>The TMP.</value>
    public string TmpServer { get; set; }

    /// <summary>
    /// Gets or sets the path send files.
    /// </summary>
    /// <value>The path send files.</value>
    public string PathSendFiles
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the path receive files.
    /// </summary>
    /// <value>The path receive files.</value>
    public string PathReceiveFiles
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether [auto send claim].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [auto send claim]; otherwise, <c>false</c>.
    /// </value>
    public bool AutoSendClaim
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the path to CLO.
    /// </summary>
    /// <value>The path to CLO.</value>
    public string PathToCLO { get; set; }

    /// <summary>
    /// Gets or sets the claim feature splitter distance.
    /// </summary>
    /// <value>The claim feature splitter distance.</value>
    public int ClaimFeatureSplitterDistance { get; set; }

    /// <summary>
    /// Gets or sets the archive splitter distance.
    /// </summary>
    /// <value>The archive splitter distance.</value>
    public int ArchiveSplitterDistance { get; set; }

    /// <summary>
    /// Gets or sets the archive news month count.
    /// </summary>
    /// <value>The archive news month count.</value>
    public int ArchiveNewsMonthCount { get; set; }

    /// <summary>
    /// Gets or sets the archive month count.
    /// </summary>
    /// <value>The archive month count.</value>
    public int ArchiveMonthCount { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [file flag].
    /// </summary>
    /// <value><c>true</c> if [file flag]; otherwise, <c>false</c>.</value>
    public bool FileFlag { get; set; }


    /// <summary>
    /// Gets or sets the servers list.
    /// Для выбора сервера
    /// </summary>
    /// <value>The servers list.</value>
    public List<string> ServersList { get; set; }
    /// <summary>
    /// Gets or sets the text price path.
    /// Путь до прайса формата txt
    /// </summary>
    /// <value>The text price path.</value>
    public string TextPricePath { get; set; }

    /// <summary>
    /// Gets the claim file mask.
    /// Маска для файлов заказов
    /// </summary>
    /// <value>The claim file mask.</value>
    public string ClaimFileMask
    {
      // Two digit groups separated by a dot, e.g. "123.45".
      get { return @"^[0-9]+\.[0-9]+$"; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [export price].
    /// Разрешить формирование файла для 1С прайса в формате txt.
    /// </summary>
    /// <value><c>true</c> if [export price]; otherwise, <c>false</c>.</value>
    public bool ExportPrice { get; set; }

    /// <summary>
    /// Gets or sets the work folder.
    /// Папка в которой осуществляется работа с текстовым прайсом.
    /// </summary>
    /// <value>The work folder.</value>
    public string WorkFolder { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable work folder].
    /// Разрешить работу с текстовым прайсом.
    /// </summary>
    /// <value><c>true</c> if [enable work folder]; otherwise, <c>false</c>.</value>
    public bool EnableWorkFolder { get; set; }

    /// <summary>
    /// Gets or sets the start file.
    /// Файл запускаемый после обработки текстового прайса.
    /// </summary>
    /// <value>The start file.</value>
    public string StartFile { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [enable start file].
    /// Разрешить запуск файла после обработки текстового прайса.
    /// </summary>
    /// <value><c>true</c> if [enable start file]; otherwise, <c>false</c>.</value>
    public bool EnableStartFile { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [auto load bill].
    /// Разрешить автоматическую загрузку накладных.
    /// </summary>
    /// <value><c>true</c> if [auto load bill]; otherwise, <c>false</c>.</value>
    public bool AutoLoadBill { get; set; }

    /// <summary>
    /// Gets or sets the remote manifest.
    /// Файл манифеста обновлений.
    /// </summary>
    /// <value>The remote manifest.</value>
    public string RemoteManifest { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use proxy].
    /// </summary>
    /// <value><c>true</c> if [use proxy]; otherwise, <c>false</c>.</value>
    public bool UseProxy { get; set; }

    /// <summary>
    /// Gets or sets the proxy address.
    /// </summary>
    /// <value>The proxy address.</value>
    public string ProxyAddress { get; set; }

    /// <summary>
    /// Gets or sets the proxy port.
    /// </summary>
    /// <value>The proxy port.</value>
    public int ProxyPort { get; set; }

    /// <summary>
    /// Gets or sets the proxy user.
    /// </summary>
    /// <value>The proxy user.</value>
    public string ProxyUser { get; set; }

    /// <summary>
    /// Gets or sets the proxy password.
    /// </summary>
    /// <value>The proxy password.</value>
    public string ProxyPassword { get; set; }

    /// <summary>
    /// Gets or sets the web service's account name.
    /// </summary>
    /// <value>The service user.</value>
    public string ServiceUser { get; set; }

    /// <summary>
    /// Gets or sets the web service's account password.
    /// </summary>
    /// <value>The service password.</value>
    public string ServicePassword { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use autorization proxy].
    /// </summary>
    /// <value>
    /// 	<c>true</c> if [use autorization proxy]; otherwise, <c>false</c>.
    /// </value>
    public bool UseAutorizationProxy { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [another bill format].
    /// </summary>
    /// <value><c>true</c> if [another bill format]; otherwise, <c>false</c>.</value>
    public bool AnotherBillFormat { get; set; }

    /// <summary>
    /// Gets the name of the product.
    /// </summary>
    /// <value>The name of the product.</value>
    public string ProductName
    {
      get { return "Альфа Фарм электронный заказ"; }
    }

    /// <summary>
    /// Gets or sets the time in seconds to get rejections automatically.
    /// </summary>
    /// <value>The time in seconds.</value>
    public int TimeInSecondsGetRejectionAuto { get; set; }

    /// <summary>
    /// Gets or sets PercentSale.
    /// </summary>
    /// <value>The sale percent.</value>
    public int PercentSale { get; set; }

    // обновления
    public bool UseAutorization { get; set; }

    /// <summary>
    /// Сохраняем config.
    /// </summary>
    public void SaveConfig()
    {
      // Saves the singleton, not this, so calling it on any instance stores the shared config.
      _dataStorage.Save(_instance);
    }

  }
}
