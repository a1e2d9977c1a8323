using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Shows the start-up screen on the UI thread while the controllers load, and closes it once
    /// the main window is up.
    /// </summary>
    public static class SplashHelper
    {
        private static SplashForm _splash;

        public static SplashForm Show()
        {
            _splash = new SplashForm();
            _splash.Show();
            // The message loop has not started yet: this lets the screen paint once.
            Application.DoEvents();
            return _splash;
        }

        public static void Hide()
        {
            if (_splash == null)
                return;
            _splash.Close();
            _splash = null;
        }
    }
}
