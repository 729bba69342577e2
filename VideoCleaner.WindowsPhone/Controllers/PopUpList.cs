/*
 * A pop-up menu that shows FilterItem values in a template ListView named "menuList". It exposes
 * the first item added by a selection as SelectedItem and raises SelectedItemChanged whenever that
 * value changes. On every size change it builds a callout-shaped background Path from XAML text,
 * sized to the Grid that holds the list. It inserts that Path behind the list and shifts its own
 * left margin so the control is centred on the left offset recorded when the template was applied.
 * Each resize also makes the control visible. The resize handler reads the template's list, so
 * OnApplyTemplate has to run first.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using VideoCleaner.Models;
using Windows.UI.Xaml.Media.Animation;

namespace VideoCleaner.Controllers
{
    public sealed class PopUpList : Windows.UI.Xaml.Controls.Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource",
            typeof(List<FilterItem>),
            typeof(PopUpList),
            new PropertyMetadata(null));

        public string ListIdentifier { get; set; }

        public List<FilterItem> ItemsSource
        {
            get { return (List<FilterItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }


        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", 
            typeof(FilterItem), 
            typeof(PopUpList), 
            new PropertyMetadata(null, SelectedItemChangedCallback));

        /// <summary>
        /// Runs only when the value changes, so choosing the item that is already selected raises
        /// no SelectedItemChanged.
        /// </summary>
        private static void SelectedItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PopUpList control = d as PopUpList;
            if (control == null)
                return;

            if (control.SelectedItemChanged != null)
                control.SelectedItemChanged(control, EventArgs.Empty);
        }

        public FilterItem SelectedItem 
        {
            get { return (FilterItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public event EventHandler SelectedItemChanged;

        private ListView _menuList;

        public PopUpList()
        {
            this.DefaultStyleKey = typeof(PopUpList);
            this.SizeChanged += PopUpList_SizeChanged;
        }

        private void PopUpList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The background shape goes into the Grid that holds the list. If that parent is not a
            // Grid, no shape is drawn and only visibility is set.
            var grid = _menuList.Parent as Grid;
            if (grid != null)
            {
                double totalWidth = grid.ActualWidth;
                double totalHeight = grid.ActualHeight;

                // A fixed "." decimal separator keeps the numbers valid as XAML path data in
                // cultures that use a comma.
                var numberFormat = new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." };
                // For a 200 by 100 grid the outline goes 0,0 to 200,0 to 200,88 to 112,88 to
                // 100,100 to 88,88 to 0,88 and then closes. That gives a box 12 units shorter than
                // the grid, with a 24-unit-wide point hanging down from its middle.
                string pathData = string.Format("<Path xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' Data='M0,0 L{0},0 L{0},{2} L{3},{2} L{5},{1} L{4},{2} L0,{2} z' Fill='#aa000000' HorizontalAlignment='Left' Width='{0}' Height='{1}' Stroke='#818181' UseLayoutRounding='False' />",
                    totalWidth.ToString(numberFormat),
                    totalHeight.ToString(numberFormat),
                    (totalHeight - 12).ToString(numberFormat),
                    ((totalWidth / 2) + 12).ToString(numberFormat),
                    ((totalWidth / 2) - 12).ToString(numberFormat),
                    (totalWidth / 2).ToString(numberFormat));

                // The previous Path is removed first so that repeated resizes do not stack several
                // backgrounds.
                if (_backgroundPath != null)
                {
                    grid.Children.Remove(_backgroundPath);
                }

                _backgroundPath = XamlReader.Load(pathData) as Path;
                // Index 0 puts the shape first among the Grid's children, so it draws beneath the
                // list.
                grid.Children.Insert(0, _backgroundPath);
                // Subtracting half the width centres the control on its original left offset. For
                // example, an initial left margin of 150 with a width of 200 gives a left margin
                // of 50. The bottom margin is fixed at 68.
                this.Margin = new Thickness(_initialLeftOffset - totalWidth / 2, 0, 0, 68);
            }

            this.Visibility = Windows.UI.Xaml.Visibility.Visible;
        }

        private double _initialLeftOffset;
        private Windows.UI.Xaml.Shapes.Path _backgroundPath;

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _menuList = this.GetTemplateChild("menuList") as ListView;
            if (_menuList != null)
            {
                _menuList.SelectionChanged += menuList_SelectionChanged;
            }

            // The left margin is recorded before any resize shifts it, and every resize computes
            // from this stored value rather than from the already shifted margin.
            _initialLeftOffset = this.Margin.Left;
        }

        private void menuList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Events that only remove a selection add no items and leave SelectedItem unchanged.
            if (e.AddedItems.Count == 0)
                return;

            // When several items are added at once, only the first becomes SelectedItem.
            this.SelectedItem = (FilterItem)e.AddedItems[0];
        }
    }
}
