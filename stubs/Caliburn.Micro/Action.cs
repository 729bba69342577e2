// Stands in for Caliburn.Micro.Action (Caliburn.Micro MVVM framework, not served here): the attached properties
// Action.Target (the handler of the element's actions, also set as its DataContext) and Action.TargetWithoutContext
// (the handler only).
using Windows.UI.Xaml;

namespace Caliburn.Micro
{
    public static class Action
    {
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached(
            "Target", typeof(object), typeof(Action), new PropertyMetadata(null, OnTargetChanged));

        public static readonly DependencyProperty TargetWithoutContextProperty = DependencyProperty.RegisterAttached(
            "TargetWithoutContext", typeof(object), typeof(Action), new PropertyMetadata(null, OnTargetWithoutContextChanged));

        public static object GetTarget(DependencyObject d)
        {
            return d.GetValue(TargetProperty);
        }

        public static void SetTarget(DependencyObject d, object target)
        {
            d.SetValue(TargetProperty, target);
        }

        public static object GetTargetWithoutContext(DependencyObject d)
        {
            return d.GetValue(TargetWithoutContextProperty);
        }

        public static void SetTargetWithoutContext(DependencyObject d, object target)
        {
            d.SetValue(TargetWithoutContextProperty, target);
        }

        private static void OnTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Message.SetHandler(d, e.NewValue);
            var element = d as FrameworkElement;
            if (element != null)
            {
                element.DataContext = e.NewValue;
            }
        }

        private static void OnTargetWithoutContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Message.SetHandler(d, e.NewValue);
        }
    }
}
