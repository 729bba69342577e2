/*
 * Exposes the current view's visible bounds through IAppViewService: the getter reads them fresh
 * from ApplicationView on each call, and the view's change event is re-raised with this service as
 * sender.
 */
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.UI.ViewManagement;

namespace VideoCleaner.Services {
    public class AppViewService : IAppViewService {
        public AppViewService() {
            ApplicationView.GetForCurrentView().VisibleBoundsChanged += AppViewService_VisibleBoundsChanged;
        }

        void AppViewService_VisibleBoundsChanged(ApplicationView sender, object args) {
            // The event field is null when nobody has subscribed, so it is checked before raising.
            if (VisibleBoundsChanged != null) VisibleBoundsChanged(this, args);
        }

        public Rect VisibleBounds {
            get {
                return ApplicationView.GetForCurrentView().VisibleBounds;
            }
        }

        public event TypedEventHandler<IAppViewService, object> VisibleBoundsChanged;
    }
}
