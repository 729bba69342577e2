// Stands in for Microsoft.Xaml.Interactivity.IBehavior (the XAML Behaviors SDK, not served here).
using Windows.UI.Xaml;

namespace Microsoft.Xaml.Interactivity
{
    public interface IBehavior
    {
        DependencyObject AssociatedObject { get; }

        void Attach(DependencyObject associatedObject);

        void Detach();
    }
}
