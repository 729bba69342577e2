// Stands in for Microsoft.Xaml.Interactivity.Interaction (the XAML Behaviors SDK, not served here):
// the attached Behaviors collection of an element.
using Windows.UI.Xaml;

namespace Microsoft.Xaml.Interactivity
{
    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "Behaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null, OnBehaviorsChanged));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                // XAML adds the behaviours to the collection it gets here
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }

        public static void SetBehaviors(DependencyObject obj, BehaviorCollection value)
        {
            obj.SetValue(BehaviorsProperty, value);
        }

        private static void OnBehaviorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var oldBehaviors = e.OldValue as BehaviorCollection;
            // Unlike the XAML Behaviors SDK, this calls Detach without first checking that
            // AssociatedObject is set.
            if (oldBehaviors != null)
            {
                oldBehaviors.Detach();
            }
            var newBehaviors = e.NewValue as BehaviorCollection;
            if (newBehaviors != null)
            {
                newBehaviors.Attach(d);
            }
        }
    }
}
