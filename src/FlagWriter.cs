/*
 * Marks a claim send in progress by writing a file containing Nosend at the given path, and
 * deletes it afterwards; both steps do nothing when Config.FileFlag is off. Errors are logged,
 * never thrown. The factory returns a new writer on each call, so any instance can remove the
 * flag.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace InternetOrder
{
    class FlagWriterFactory
    {
        public static FlagWriter Create()
        {
            return new FlagWriter();
        }
    }
    class FlagWriter:IFlagWriter
    {
        private readonly ILogger _loger = Logger.Instance;
        public FlagWriter()
        {
            
        }
        public void TxtFlagWriter(String FlagPath)
        {
            if (Config.Instance.FileFlag)
            {
                try
                {
                    using (var fs = new FileStream(FlagPath, FileMode.OpenOrCreate))
                    {
                        using (var tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("Nosend");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(_loger, StringUtils.FormatStr("При записи файла-флага возникли ошибки{0}", ex.Message));
                }
            }

        }

        public void FlagRemove(String FlagPath)
        {
            if (Config.Instance.FileFlag)
            {
                try
                {
                    File.Delete(FlagPath);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(_loger, StringUtils.FormatStr("При записи файла-флага возникли ошибки{0}", ex.Message));
                } 
            }
           
        }
    }
}
