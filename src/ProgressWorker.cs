/*
 * Runs a piece of work through AsyncHelper with a progress visualizer, then completes the
 * visualizer and calls an optional handler; the short overload passes no handler.
 */
using System;
using System.Windows.Forms;

namespace InternetOrder
{
    public static class ProgressWorker
    {
        public static void Run(
            IProgressService progressService,
            bool allowCancel,
            Action<IProgressVisualizer> work)
        {
            Run(progressService, allowCancel, work, null);
        }

        public static void Run(
            IProgressService progressService,
            bool allowCancel,
            Action<IProgressVisualizer> work,
            Action completeHandler) {
            if (progressService == null) { throw new ArgumentNullException("progressService"); }
            if (work == null) { throw new ArgumentNullException("work"); }

            // Shared by both lambdas: the work lambda creates it and the completion lambda calls
            // Complete on it, so completion relies on the work lambda having run first.
            IProgressVisualizer progressVisualizer = null;
            AsyncHelper.RunAsync(
                asyncOp => {
                    progressVisualizer =
                        progressService.CreateVisualizer(allowCancel);
                    work(progressVisualizer);
                },
                () => {
                    progressVisualizer.Complete();
                    if (completeHandler != null)
                        completeHandler();
                });
            // Lets the message loop process pending window messages before returning to the
            // caller.
            Application.DoEvents();
        }
    }
}
