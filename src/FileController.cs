// SHELL: temporary, to be replaced by the real implementation.
namespace InternetOrder
{
    internal class FileController : IFileController
    {
        public static FileController Instance { get { throw new System.NotImplementedException(); } }
        public void UploadFiles(IProgressVisualizer visualizer, IServiceFactory factory) { throw new System.NotImplementedException(); }
    }
}
