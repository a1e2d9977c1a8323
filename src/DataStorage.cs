/*
 * Saves and loads application objects as XML with XmlSerializer, one file per type, through a
 * lazily created shared Instance. Config is always stored as config.xml beside the executable.
 * Every other type goes to a file named by its full type name inside PathToStorage, which is the
 * configured work folder when that is enabled and the startup folder otherwise. Errors in either
 * direction are logged and swallowed: Save simply stops, and Load returns null.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Прибивает объекты приложения
    /// </summary>
    public class DataStorage : IStorage
    {
        private ILogger _logger = Logger.Instance;

        public DataStorage()
        {
        }
        private static DataStorage _instance;
        /// <summary>
        /// Путь к данным
        /// </summary>
        public static string PathToStorage
        {
            // Config.Instance is read on every call, so a change to the work folder setting
            // applies to later saves and loads.
            get
            {
                string workfolder = null;

                if (Config.Instance.EnableWorkFolder)
                {
                    workfolder = Config.Instance.WorkFolder;
                }
                else
                {
                    workfolder = Application.StartupPath;
                }

                return workfolder;
            }
        }

        public void Save(object obj)
        {
            try
            {
                string fileName;
                if (obj is Config)
                    fileName = Path.Combine(Application.StartupPath,"config.xml");
                else
                    fileName = Path.Combine(PathToStorage, obj.GetType().ToString());

                XmlSerializer xs = new XmlSerializer(obj.GetType());

                // StreamWriter overwrites an existing file, so each Save replaces the previous
                // contents stored for that type.
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    xs.Serialize(sw, obj);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logger,ex.Message);
            }
        }

        public object Load(Type type)
        {
            try
            {
                string fileName;
                if (type == typeof(Config))
                    fileName = Path.Combine(Application.StartupPath, "config.xml");
                else
                    fileName = Path.Combine(PathToStorage, type.ToString());
                using (XmlTextReader reader = new XmlTextReader(fileName))
                {
                    // With no resolver, external entities and DTDs referenced by the file are not
                    // fetched.
                    reader.XmlResolver = null;
                    reader.Normalization = true;
                    XmlSerializer xs = new XmlSerializer(type);
                    return xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(_logger,ex.Message);
                // A missing file also ends up here, so callers get null instead of an exception.
                return null;
            }
        }


        public static DataStorage Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataStorage();
                }
                return _instance;
            }
        }
    }
}
