// SHELL: temporary, to be replaced by the real implementation.
using System;
namespace InternetOrder
{
    public class ProgressEventArgs : EventArgs
    {
        public long TotalSize { get; private set; }
        public int ProcessedSize { get; private set; }
    }
}
