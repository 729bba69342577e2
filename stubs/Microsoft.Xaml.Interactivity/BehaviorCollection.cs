// Stands in for Microsoft.Xaml.Interactivity.BehaviorCollection (the XAML Behaviors SDK, not served here):
// the behaviours of one element; attaching the collection attaches each behaviour, also those added later.
using Windows.Foundation.Collections;
using Windows.UI.Xaml;

namespace Microsoft.Xaml.Interactivity
{
    public sealed class BehaviorCollection : DependencyObjectCollection
    {
        public BehaviorCollection()
        {
            VectorChanged += OnVectorChanged;
        }

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            foreach (IBehavior behavior in this)
            {
                behavior.Attach(associatedObject);
            }
        }

        public void Detach()
        {
            foreach (IBehavior behavior in this)
            {
                behavior.Detach();
            }
            AssociatedObject = null;
        }

        private void OnVectorChanged(IObservableVector<DependencyObject> sender, IVectorChangedEventArgs e)
        {
            if (e.CollectionChange == CollectionChange.ItemInserted && AssociatedObject != null)
            {
                ((IBehavior)this[(int)e.Index]).Attach(AssociatedObject);
            }
        }
    }
}
