/*
 * Shows the app's memory usage level, usage and limit in megabytes in a red popup overlay. The
 * text refreshes on each memory manager usage or limit event, and once a second from a timer while
 * the window is visible. Tapping the overlay stops the timer and closes the popup, but the memory
 * manager handlers stay attached and keep posting updates.
 */
using System;
using Windows.Foundation.Metadata;
using Windows.System;

namespace VideoCleaner.Services {
	public class MemoryService {
		public MemoryService() {
			MemoryManager.AppMemoryUsageIncreased += MemoryManager_AppMemoryUsageChanged;
			MemoryManager.AppMemoryUsageDecreased += MemoryManager_AppMemoryUsageChanged;
			MemoryManager.AppMemoryUsageLimitChanging += MemoryManager_AppMemoryUsageLimitChanging;
			tb = new Windows.UI.Xaml.Controls.TextBlock() { Foreground = new Windows.UI.Xaml.Media.SolidColorBrush(Windows.UI.Colors.White), FontSize = 12, Margin = new Windows.UI.Xaml.Thickness(4) };
			UpdateTb();
			var grid = new Windows.UI.Xaml.Controls.Grid() { Margin = new Windows.UI.Xaml.Thickness(0, 20, 0, 0), Background = new Windows.UI.Xaml.Media.SolidColorBrush(Windows.UI.Colors.Red) };
			grid.Children.Add(tb);
			grid.Tapped += grid_Tapped;
			popup = new Windows.UI.Xaml.Controls.Primitives.Popup() { Child = grid, IsOpen = true };
			timer.Interval = TimeSpan.FromMilliseconds(1000);
			timer.Tick += (s, a) => UpdateTb();
			timer.Start();
			var window = Windows.UI.Xaml.Window.Current;
			window.VisibilityChanged += Current_VisibilityChanged;
		}

		void Current_VisibilityChanged(object sender, Windows.UI.Core.VisibilityChangedEventArgs e) {
			// Pauses the one-second refresh while the window is hidden and resumes it when the
			// window is shown again.
			if (e.Visible) timer.Start(); else timer.Stop();
		}

		void grid_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e) {
			timer.Stop();
			popup.IsOpen = false;
		}

		void MemoryManager_AppMemoryUsageChanged(object sender, object e) {
			UpdateTb();
		}
        void MemoryManager_AppMemoryUsageLimitChanging(object sender, AppMemoryUsageLimitChangingEventArgs e) {
			UpdateTb();
		}
		void UpdateTb() {
			// Memory events may arrive off the UI thread, so the TextBlock update is posted to the
			// main view's dispatcher; the returned operation is not awaited.
			Windows.ApplicationModel.Core.CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () => {
				// Byte counts are divided by 1024*1024 to give megabytes with two decimals; for
				// example, 52428800 bytes shows as 50.00.
				tb.Text = string.Format("{0}: {1:F02} / {2:F02}", MemoryManager.AppMemoryUsageLevel, MemoryManager.AppMemoryUsage / (1024.0 * 1024.0), MemoryManager.AppMemoryUsageLimit / (1024.0 * 1024.0));
			});
		}

		readonly Windows.UI.Xaml.Controls.TextBlock tb;
		readonly Windows.UI.Xaml.DispatcherTimer timer = new Windows.UI.Xaml.DispatcherTimer();
		readonly Windows.UI.Xaml.Controls.Primitives.Popup popup;
	}
}
