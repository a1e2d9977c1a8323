using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Runs work off the UI thread and marshals updates and completion back to it.
    /// </summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// Bound to the synchronization context of the calling thread.
        /// </summary>
        public static AsyncOperation CreateOperation()
        {
            return AsyncOperationManager.CreateOperation(null);
        }

        public static void Post(AsyncOperation operation, Action action)
        {
            operation.Post(state => action(), null);
        }

        /// <summary>
        /// Runs work on a background thread while the calling (UI) thread keeps pumping messages,
        /// then runs completed on the calling thread and returns. An exception that escapes work
        /// is raised again on the calling thread after completed.
        /// </summary>
        public static void RunAsync(Action<AsyncOperation> work, Action completed)
        {
            AsyncOperation operation = CreateOperation();
            Exception error = null;
            var thread = new Thread(() =>
                                        {
                                            try
                                            {
                                                work(operation);
                                            }
                                            catch (Exception ex)
                                            {
                                                error = ex;
                                            }
                                        }) { IsBackground = true };
            thread.Start();
            while (!thread.Join(20))
                Application.DoEvents();
            Application.DoEvents();
            try
            {
                completed();
            }
            finally
            {
                operation.OperationCompleted();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
