// Stands in for Caliburn.Micro.Message (Caliburn.Micro MVVM framework, not served here): the attached properties
// Message.Attach ("[Event X] = [Action Method(args)]", several separated by ';') and Message.Handler (the object that
// receives the actions of an element and of the elements below it).
using System;
using Windows.UI.Xaml;

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty HandlerProperty = DependencyProperty.RegisterAttached(
            "Handler", typeof(object), typeof(Message), new PropertyMetadata(null));

        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static object GetHandler(DependencyObject d)
        {
            return d.GetValue(HandlerProperty);
        }

        public static void SetHandler(DependencyObject d, object value)
        {
            d.SetValue(HandlerProperty, value);
        }

        public static string GetAttach(DependencyObject d)
        {
            return (string)d.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject d, string attachText)
        {
            d.SetValue(AttachProperty, attachText);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var messages = ((string)e.NewValue ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            foreach (var message in messages)
            {
                ActionMessage.Parse(message).AttachTo(d);
            }
        }
    }
}
