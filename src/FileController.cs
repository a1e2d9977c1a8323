using System.IO;
using System.Linq;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// Sends the program's log files (the folder "log" beside the program, where App.config's
    /// log4net writes them) to the server. The visualizer may be null (the upload timer).
    /// </summary>
    internal class FileController : IFileController
    {
        private static FileController _instance;

        public static FileController Instance
        {
            get { return _instance ?? (_instance = new FileController()); }
        }

        public void UploadFiles(IProgressVisualizer visualizer, IServiceFactory factory)
        {
            if (visualizer != null)
            {
                visualizer.SetProgressText("Отправка файлов");
                factory.SetVisualisation(visualizer);
            }
            Файл[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "log"))
                .Select(f => new Файл { ИмяФайла = Path.GetFileName(f), ПутьУстановки = "log", Файл1 = ReadFile(f) })
                .ToArray();
            using (var service = factory.GetService())
            {
                service.ОтправитьФайлы(IdentityFactory.GetIdentity(), files);
            }
        }

        private static byte[] ReadFile(string path)
        {
            // log4net keeps the current log open for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
