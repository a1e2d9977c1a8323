using System;
namespace InternetOrder
{
    /// <summary>
    /// Bytes of a server response read so far; TotalSize is -1 when the length is unknown.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(long totalSize, int processedSize)
        {
            TotalSize = totalSize;
            ProcessedSize = processedSize;
        }

        public long TotalSize { get; private set; }
        public int ProcessedSize { get; private set; }
    }
}
