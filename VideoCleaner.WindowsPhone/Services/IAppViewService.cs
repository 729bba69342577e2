using Windows.Foundation;

namespace VideoCleaner.Services {
    /// <summary>
    /// Gives the app view's visible bounds and tells when they change.
    /// </summary>
    public interface IAppViewService {
        Rect VisibleBounds { get; }

        event TypedEventHandler<IAppViewService, object> VisibleBoundsChanged;
    }
}
