/*
 * Sizes an element to the window width minus Offset. This runs on attach, on the element's Loaded,
 * on each window SizeChanged and when Offset changes. For an items control with an ItemsWrapGrid,
 * it also splits the width into equal item columns.
 */
using System;
using Microsoft.Xaml.Interactivity;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Utils
{
    /// <summary>
    /// Sizes its element to the width of the window minus Offset. When DesiredItemWidth is set and the
    /// element is an items control with an ItemsWrapGrid, the items share that width in as many columns as fit.
    /// </summary>
    public class AdjustToWindowSizeBehavior : DependencyObject, IBehavior
    {
        public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register("Offset", typeof(double), typeof(AdjustToWindowSizeBehavior), new PropertyMetadata(0d, OffsetChanged));

        public double Offset
        {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        /// <summary>
        /// A plain property without a change callback, so a new value applies at the next resize or
        /// Loaded.
        /// </summary>
        public double DesiredItemWidth { get; set; }

        public DependencyObject AssociatedObject { get; private set; }

        private static void OffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AdjustToWindowSizeBehavior)d).Adjust();
        }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            var element = AssociatedObject as FrameworkElement;
            if (element != null)
            {
                // ItemsPanelRoot is null until the items panel is created, so the run at attach
                // may skip the item width and the run on Loaded sets it.
                element.Loaded += Element_Loaded;
            }
            Window.Current.SizeChanged += Window_SizeChanged;
            Adjust();
        }

        public void Detach()
        {
            var element = AssociatedObject as FrameworkElement;
            if (element != null)
            {
                element.Loaded -= Element_Loaded;
            }
            Window.Current.SizeChanged -= Window_SizeChanged;
            AssociatedObject = null;
        }

        private void Element_Loaded(object sender, RoutedEventArgs e)
        {
            Adjust();
        }

        private void Window_SizeChanged(object sender, WindowSizeChangedEventArgs e)
        {
            Adjust();
        }

        private void Adjust()
        {
            var element = AssociatedObject as FrameworkElement;
            if (element == null)
                return;

            // Never below 0; e.g. a window 480 wide with Offset 24 gives 456.
            var width = Math.Max(0, Window.Current.Bounds.Width - Offset);
            element.Width = width;

            var itemsControl = element as ItemsControl;
            var panel = itemsControl != null ? itemsControl.ItemsPanelRoot as ItemsWrapGrid : null;
            if (panel != null && DesiredItemWidth > 0)
            {
                // As many whole columns as fit, at least one, share the width: 456 / 150 gives 3
                // columns of 152 each. A width below DesiredItemWidth gives one column of the full
                // width.
                var columns = Math.Max(1, Math.Floor(width / DesiredItemWidth));
                panel.ItemWidth = width / columns;
            }
        }
    }
}
