using System;
using System.Collections.Generic;
using System.Linq;
using VideoCleaner.Controllers;
using VideoCleaner.Views;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Services
{
    /// <summary>
    /// The bottom bar of the edit screen: its icons (Time, Adjust, Aspect, Filter, Audio, Save) each open
    /// their row of buttons in the EditButtonsGrid and close whatever the last row left open.
    /// </summary>
    public class BottomBarService
    {
        private readonly Panel _bottomBar;
        private readonly List<ListView> _buttonRows;
        private readonly Action _hideSlider;
        private readonly Action _hideMusicPopup;
        private readonly Action _hideList;
        private readonly Action _aspectChangeDone;
        private readonly Action _hideTrim;
        private readonly Action _calculateSize;
        private string _selectedCategory;

        public BottomBarService(EditMediaView view, Action hideSlider, Action hideMusicPopup, Action hideList, Action aspectChangeDone, Action hideTrim, Action calculateSize)
        {
            _bottomBar = (Panel)view.FindName("BottomBar");
            // Rows are matched to icons by Tag. Only the ListView children of EditButtonsGrid
            // count as rows.
            _buttonRows = ((Panel)view.FindName("EditButtonsGrid")).Children.OfType<ListView>().ToList();
            _hideSlider = hideSlider;
            _hideMusicPopup = hideMusicPopup;
            _hideList = hideList;
            _aspectChangeDone = aspectChangeDone;
            _hideTrim = hideTrim;
            _calculateSize = calculateSize;
        }

        /// <summary>
        /// While rendering the bar and the button rows don't take taps.
        /// </summary>
        public bool Rendering
        {
            set
            {
                _bottomBar.IsHitTestVisible = !value;
                foreach (var row in _buttonRows)
                {
                    row.IsHitTestVisible = !value;
                }
            }
        }

        public void BottomIconButtonTapped(IconButton button)
        {
            UpdateSelection((string)button.Tag, true);
        }

        /// <summary>
        /// Opens the row of the category; with toggle, tapping the open category closes it.
        /// </summary>
        public void UpdateSelection(string category, bool toggle)
        {
            // Every selection first closes the slider, music popup, list and trim, and finishes an
            // aspect change, even when the same category opens again.
            _hideSlider();
            _hideMusicPopup();
            _hideList();
            _aspectChangeDone();
            _hideTrim();

            // Without toggle, the open category stays open. With it, a second tap closes it.
            if (toggle && category == _selectedCategory)
            {
                category = null;
            }

            foreach (var icon in _bottomBar.Children.OfType<IconButton>())
            {
                // At most one icon is enabled. A null category enables none and collapses every
                // row.
                icon.Enabled = (string)icon.Tag == category;
            }

            foreach (var row in _buttonRows)
            {
                row.Visibility = (string)row.Tag == category ? Visibility.Visible : Visibility.Collapsed;
            }

            _selectedCategory = category;

            // The size estimate is worked out only when the Save row opens.
            if (category == "Save")
            {
                _calculateSize();
            }
        }
    }
}
