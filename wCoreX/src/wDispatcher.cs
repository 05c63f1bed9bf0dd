/*
 * Runs actions on the WPF application dispatcher through the shared instance I, and logs errors
 * that happen while the action is being queued.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace wCoreX
{
    #region WDispatcher
    public class wDispatcher
    {
        public static readonly wDispatcher I = new wDispatcher();
        public async Task InvokeAsync(Action action)
        {
            await invokeAsync(action);
        }
        private async Task invokeAsync(Action action)
        {
            try
            {
                // The awaited task finishes as soon as BeginInvoke has queued the work, before the
                // action runs. Exceptions from the action itself never reach this catch.
                // Application.Current must be set.
                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => wRaiser.Action(action)), System.Windows.Threading.DispatcherPriority.Normal);
                });
            }
            catch (Exception ex)
            {
                wLogger.I.Add(ex, enLogLevel.Error);
            }
        }
    }
    #endregion
}
