/*
 * Internal news contract: a bound list, a change event, receiving news from the service with
 * progress, and clearing the archive.
 */
using System;
using System.Collections.Generic;

namespace InternetOrder
{

    internal interface INewsController
    {
        IList<NewsInfo> DataSource { get; }
        event EventHandler<object, EventArgs> DataSourceChanged;

        int ReceiveNews(IProgressVisualizer visualizer, IServiceFactory factory);
        void ClearArchive();
        void Initialize();
    }
}
