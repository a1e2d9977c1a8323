using System;
using System.Windows.Forms;
using log4net;
using log4net.Layout;
using InternetOrder.Properties;

namespace InternetOrder
{
    /// <summary>
    /// Checks for, downloads and installs application updates.
    /// </summary>
    public interface IUpdateContoller
    {
        string UrlToManifest { get; set; }

        // проверяет доступность новой версии и скачивает новые обновления
        void GetConfigUpdate( IProgressVisualizer visualizer);
        // проверяет доступность обновлений
        bool UpdateAvaliable();
        // устанавливает обновления
        bool UpdateApplication( IProgressVisualizer visualizer);
        /// <summary>
        /// Raised when an update becomes available.
        /// </summary>
        event EventHandler OnUpdateAvaliable;
        /// <summary>
        /// Removes update leftovers.
        /// </summary>
        void Clean();
    }
}
