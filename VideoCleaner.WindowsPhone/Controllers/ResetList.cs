/*
 * Hosts a list of reset items and forwards its selection changes as ResetSelected. On every size
 * change it rebuilds a background shape in the list's parent grid from XAML text and shifts itself
 * left by half the grid width. The shift is measured from the left margin captured when the
 * template was applied, so repeated resizes do not compound. The template must be applied before
 * the first size change, because the handler reads the list found there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VideoCleaner.Models;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using System.Globalization;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Shapes;

namespace VideoCleaner.Controllers
{
    public class ResetList : Control
    {
        public event EventHandler<SelectionChangedEventArgs> ResetSelected;

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ResetItem>), typeof(ResetList), new PropertyMetadata(null));
        
        public ObservableCollection<ResetItem> ItemsSource
        {
            get { return (ObservableCollection<ResetItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        
        private double _initialLeftOffset;

        private Path _backgroundPath;

        private ListView _menuList;

        public ResetList()
        {
            this.DefaultStyleKey = typeof(ResetList);
            this.SizeChanged += ResetList_SizeChanged;
        }
        
        private void ResetList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var pageGrid = _menuList.Parent as Grid;
            if (pageGrid != null)
            {
                var actualwidth = pageGrid.ActualWidth;
                var actualheight = pageGrid.ActualHeight;

                // A fixed "." separator keeps the path numbers parseable by XamlReader under
                // cultures that write decimals with a comma.
                NumberFormatInfo format = new NumberFormatInfo
                {
                    NumberDecimalSeparator = ".",
                };

                // The path outlines a rectangle whose bottom edge has a 12-unit pointer at its
                // centre. For a 300 by 200 grid its points run (0,0), (300,0), (300,188),
                // (162,188), (150,200), (138,188), (0,188).
                string xmlString = string.Format("<Path xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' " +
                    "Data='M0,0 L{0},0 L{0},{2} L{3},{2} L{5},{1} L{4},{2} L0,{2} z' " +
                    "Fill='#aa000000' " +
                    "HorizontalAlignment='Left' " +
                    "Width='{0}' " +
                    "Height='{1}' " +
                    "Stroke='#818181' " +
                    "UseLayoutRounding='False' " +
                    "/>",
                    actualwidth.ToString(format), // 0
                    actualheight.ToString(format), // 1
                    (actualheight-12).ToString(format), // 2
                    ((actualwidth / 2) +12).ToString(format), // 3
                    ((actualwidth / 2) -12).ToString(format), // 4
                    ((actualwidth / 2)).ToString(format));   // 5

                // The previous shape is removed so that resizes replace it instead of stacking
                // copies. The new one goes in at index 0 so it draws behind the list.
                if(_backgroundPath != null)
                {
                    pageGrid.Children.Remove(_backgroundPath);
                }

                _backgroundPath = XamlReader.Load(xmlString) as Path;
                pageGrid.Children.Insert(0, _backgroundPath);

                // Example: an initial left margin of 200 and a 300-wide grid give a left margin of
                // 50, while the bottom margin stays 68.
                this.Margin = new Thickness(_initialLeftOffset - (actualwidth / 2), 0, 0, 68);
            }
            this.Visibility = Windows.UI.Xaml.Visibility.Visible;
        
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _menuList = this.GetTemplateChild("menuList") as ListView;
            _menuList.SelectionChanged += _menuList_SelectionChanged;

            _initialLeftOffset = Margin.Left;
        }

        void _menuList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(ResetSelected != null)
            {
                ResetSelected(this, e);
            }
        }


    }
}
