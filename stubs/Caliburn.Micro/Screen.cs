// Stands in for Caliburn.Micro.Screen (Caliburn.Micro MVVM framework, not served here): a view model with the life cycle
// that the navigation service runs (activate when its view is shown, view loaded, deactivate when navigating away).
namespace Caliburn.Micro
{
    public class Screen : PropertyChangedBase
    {
        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate(bool close)
        {
        }

        protected virtual void OnViewLoaded(object view)
        {
        }

        internal void Activate()
        {
            OnActivate();
        }

        internal void Deactivate(bool close)
        {
            OnDeactivate(close);
        }

        internal void ViewLoaded(object view)
        {
            OnViewLoaded(view);
        }
    }
}
