/*
 * Internal contract for uploading files through the service while reporting progress.
 */
namespace InternetOrder
{
    interface IFileController
    {
        void UploadFiles(IProgressVisualizer visualizer, IServiceFactory factory);
    }
}
