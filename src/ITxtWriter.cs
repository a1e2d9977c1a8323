/*
 * Contract that writes a text file to the given path.
 */
namespace InternetOrder
{
    public interface ITxtWriter
    {
        void TxtWriteFile(string WriterPath);
    }
}
