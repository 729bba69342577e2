/*
 * Sizes an element to one column of a container's width. The size is recomputed when
 * DesiredColumns, ColumnMargin or PreserveRatio change, when Container is replaced, when the
 * behavior is attached, and on each SizeChanged of the container. ContainerChanged moves the
 * SizeChanged handler from the old container to the new one, and Detach removes it.
 */
using System;
using Microsoft.Xaml.Interactivity;
using Windows.UI.Xaml;

namespace VideoCleaner.Utils
{
    /// <summary>
    /// Sizes its element to one of DesiredColumns columns of the Container's width, with ColumnMargin around it;
    /// with PreserveRatio the height follows the width in the element's own ratio.
    /// </summary>
    public class AdjustToContainerSizeBehavior : DependencyObject, IBehavior
    {
        public static readonly DependencyProperty DesiredColumnsProperty = DependencyProperty.Register("DesiredColumns", typeof(int), typeof(AdjustToContainerSizeBehavior), new PropertyMetadata(1, LayoutChanged));
        public static readonly DependencyProperty ColumnMarginProperty = DependencyProperty.Register("ColumnMargin", typeof(Thickness), typeof(AdjustToContainerSizeBehavior), new PropertyMetadata(new Thickness(0), LayoutChanged));
        /// <summary>
        /// Changes go through ContainerChanged, so the SizeChanged subscription follows the
        /// container.
        /// </summary>
        public static readonly DependencyProperty ContainerProperty = DependencyProperty.Register("Container", typeof(FrameworkElement), typeof(AdjustToContainerSizeBehavior), new PropertyMetadata(null, ContainerChanged));
        public static readonly DependencyProperty PreserveRatioProperty = DependencyProperty.Register("PreserveRatio", typeof(bool), typeof(AdjustToContainerSizeBehavior), new PropertyMetadata(false, LayoutChanged));

        public int DesiredColumns
        {
            get { return (int)GetValue(DesiredColumnsProperty); }
            set { SetValue(DesiredColumnsProperty, value); }
        }

        public Thickness ColumnMargin
        {
            get { return (Thickness)GetValue(ColumnMarginProperty); }
            set { SetValue(ColumnMarginProperty, value); }
        }

        public FrameworkElement Container
        {
            get { return (FrameworkElement)GetValue(ContainerProperty); }
            set { SetValue(ContainerProperty, value); }
        }

        public bool PreserveRatio
        {
            get { return (bool)GetValue(PreserveRatioProperty); }
            set { SetValue(PreserveRatioProperty, value); }
        }

        public DependencyObject AssociatedObject { get; private set; }

        private static void LayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AdjustToContainerSizeBehavior)d).Adjust();
        }

        private static void ContainerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (AdjustToContainerSizeBehavior)d;
            var oldContainer = e.OldValue as FrameworkElement;
            if (oldContainer != null)
                oldContainer.SizeChanged -= behavior.Container_SizeChanged;
            var newContainer = e.NewValue as FrameworkElement;
            if (newContainer != null)
                newContainer.SizeChanged += behavior.Container_SizeChanged;
            behavior.Adjust();
        }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            Adjust();
        }

        /// <summary>
        /// Removes the handler from the current container. A later property change still calls
        /// Adjust, which returns while AssociatedObject is null.
        /// </summary>
        public void Detach()
        {
            if (Container != null)
                Container.SizeChanged -= Container_SizeChanged;
            AssociatedObject = null;
        }

        private void Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Adjust();
        }

        private void Adjust()
        {
            var element = AssociatedObject as FrameworkElement;
            var container = Container;
            // Nothing is sized before the element is attached or before the container has a width;
            // the container's next SizeChanged runs this again.
            if (element == null || container == null || container.ActualWidth <= 0)
                return;

            var margin = ColumnMargin;
            // The column width less the left and right margins. A 400 wide container with 3
            // columns and a margin of 5 on each side gives 400 / 3 - 10 = 123.33. Column counts
            // below 1 count as 1, and a negative result becomes 0.
            var width = Math.Max(0, container.ActualWidth / Math.Max(1, DesiredColumns) - margin.Left - margin.Right);

            if (PreserveRatio)
            {
                // An unset Width or Height is NaN, so the laid-out size is used instead.
                var oldWidth = double.IsNaN(element.Width) ? element.ActualWidth : element.Width;
                var oldHeight = double.IsNaN(element.Height) ? element.ActualHeight : element.Height;
                // The height is scaled from the old size before Width changes: an element 100 by
                // 50 at a new width of 123.33 gets a height of 61.67. Without a known size, the
                // height stays as it is.
                if (oldWidth > 0 && oldHeight > 0)
                    element.Height = width * oldHeight / oldWidth;
            }

            element.Width = width;
            // The whole margin, top and bottom included, goes on the element.
            element.Margin = margin;
        }
    }
}
