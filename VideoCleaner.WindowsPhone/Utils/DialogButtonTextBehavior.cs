/*
 * Shrinks a button's font on each SizeChanged until its text content fits the space inside padding
 * and border; the font is never made larger again.
 */
using System;
using Microsoft.Xaml.Interactivity;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Utils
{
    /// <summary>
    /// Shrinks the font of a dialog button until its text fits the button.
    /// </summary>
    public class DialogButtonTextBehavior : DependencyObject, IBehavior
    {
        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            var button = AssociatedObject as Button;
            if (button != null)
                button.SizeChanged += Button_SizeChanged;
        }

        public void Detach()
        {
            var button = AssociatedObject as Button;
            if (button != null)
                button.SizeChanged -= Button_SizeChanged;
            AssociatedObject = null;
        }

        private void Button_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var button = (Button)sender;
            var text = button.Content as string;
            // Only string content is measured; other content is left alone.
            if (string.IsNullOrEmpty(text))
                return;

            var available = button.ActualWidth - button.Padding.Left - button.Padding.Right - button.BorderThickness.Left - button.BorderThickness.Right;
            // An unconstrained TextBlock with the button's font gives the natural width of the
            // text.
            var measure = new TextBlock { Text = text, FontSize = button.FontSize, FontFamily = button.FontFamily, FontWeight = button.FontWeight };
            measure.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // The font scales by the ratio of free space to text width, rounded down and at least
            // 1: 100 free for text 125 wide at size 20 gives 16.
            if (available > 0 && measure.DesiredSize.Width > available)
                button.FontSize = Math.Max(1, Math.Floor(button.FontSize * available / measure.DesiredSize.Width));
        }
    }
}
