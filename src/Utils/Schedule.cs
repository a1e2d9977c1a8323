/*
 * Runs an action once after a delay: a System.Timers.Timer fires on a pool thread, stops itself,
 * and runs the action on the UI thread through the open form named MainForm when one exists, or
 * directly otherwise.
 */
using System;
using System.Windows.Forms;

namespace InternetOrder.Utils
{
    class Schedule
    {
        private int _milleseconds;
        private System.Timers.Timer _timer;
        private object _obj;
        private System.Threading.Thread _generalThread;
        public Schedule(int milleseconds, Action action)
        {
            _milleseconds = milleseconds;
            _obj = new object();

            // The form is looked up once, when the schedule is created, not when the timer fires.
            var mainForm = Application.OpenForms["MainForm"];

            var timer = new System.Timers.Timer(milleseconds);
            timer.Elapsed += (s, arg) =>
            {
                timer.Stop();
                if (mainForm != null && mainForm.InvokeRequired)
                {
                    mainForm.Invoke(action);
                }
                else
                {
                    action();
                }
            };
            timer.Start();
        }
    }
}
