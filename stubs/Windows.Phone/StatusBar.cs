// Stands in for Windows.UI.ViewManagement.StatusBar, the phone's status bar (Windows Phone API, not in the Windows SDK).
// There is no status bar to hide here: HideAsync completes.
using System;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.UI.ViewManagement
{
    public sealed class StatusBar
    {
        private static readonly StatusBar Current = new StatusBar();

        private StatusBar()
        {
        }

        public static StatusBar GetForCurrentView()
        {
            return Current;
        }

        public IAsyncAction HideAsync()
        {
            return Task.CompletedTask.AsAsyncAction();
        }
    }
}
