/*
 * Carries one log entry and the object that raised it to subscribers of a logger's OnLog event;
 * both values are fixed when the object is constructed.
 */
using System;

namespace InternetOrder
{
    public class LogEventArgs : EventArgs
    {
        private readonly object _sender;
        private readonly LogItem _item;

        public LogEventArgs(object sender, LogItem item)
        {
            _sender = sender;
            _item = item;
        }

        public object Sender
        {
            get { return _sender; }
        }

        public LogItem Item
        {
            get { return _item; }
        }
    }
}
