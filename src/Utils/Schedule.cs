using System;
using System.Windows.Forms;

namespace InternetOrder.Utils
{
    /// <summary>
    /// Runs an action once after a delay, on the main form's thread when that form is open.
    /// </summary>
    class Schedule
    {
        private int _milleseconds;
        private System.Timers.Timer _timer;
        private object _obj;
        private System.Threading.Thread _generalThread;
        public Schedule(int milleseconds, Action a)
        {
            _milleseconds = milleseconds;
            _obj = new object();

            var frm = Application.OpenForms["MainForm"];

            var t = new System.Timers.Timer(milleseconds);
            t.Elapsed += (s, arg) =>
            {
                // The timer is stopped before the action runs, so the action fires only once.
                t.Stop();
                if (frm != null && frm.InvokeRequired)
                {
                    frm.Invoke(a);
                }
                else
                {
                    a();
                }
            };
            t.Start();
        }
    }
}
