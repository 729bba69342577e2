/*
 * Wraps a UI CoreDispatcher to check whether the current thread is the UI thread and to run
 * actions on it as awaitable tasks.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Core;

namespace Brirobex.Inuit.Suite.Portable
{
    internal class UiDispatcherHelper : IUiDispatcherHelper
    {
        private readonly CoreDispatcher _dispatcher;
        
        public bool IsCurrentThreadUiThread()
        {
            return _dispatcher.HasThreadAccess;
        }

        /// <summary>
        /// A null dispatcher is rejected at construction, so the other methods can use the field
        /// without checks.
        /// </summary>
        public UiDispatcherHelper(CoreDispatcher dispatcher)
        {
            if (dispatcher == null)
            {
                throw new ArgumentNullException("dispatcher");
            }

            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Queues the action at normal priority and returns a task that completes when the action
        /// finishes; an exception thrown by the action faults that task instead of surfacing on the
        /// dispatcher.
        /// </summary>
        public Task Run(Action action)
        {
            var tcs = new TaskCompletionSource<bool>();
            _dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                try
                {
                    action();
                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });
            return tcs.Task;
        }
    }
}
