using System;
using System.Collections.ObjectModel;
using System.Linq;
using VideoCleaner.Controllers;
using VideoCleaner.Models;
using VideoCleaner.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Services
{
    /// <summary>
    /// The reset buttons: each one asks in a ResetList and then sets its part of the edit back.
    /// </summary>
    public class ResetService
    {
        private readonly VideoPlayer _videoPlayer;
        private readonly Sliders _sliders;
        private readonly ThumbnailListService _thumbnailList;
        private readonly TapService _tapService;
        private readonly Action<double> _setAudio;
        private ResetList _resetList;

        public ResetService(VideoPlayer videoPlayer, Sliders sliders, ThumbnailListService thumbnailList, TapService tapService, Action<double> setAudio)
        {
            _videoPlayer = videoPlayer;
            _sliders = sliders;
            _thumbnailList = thumbnailList;
            _tapService = tapService;
            _setAudio = setAudio;
        }

        /// <summary>
        /// Shows the ResetList beside the button (in the grid of its button row) with the button's reset.
        /// </summary>
        public void ShowResetMenu(BoxButton item)
        {
            if (_resetList == null)
            {
                var parentGrid = ((FrameworkElement)item.Parent).Parent as Grid;
                _resetList = parentGrid.GetChildren().OfType<ResetList>().First();
                _resetList.ResetSelected += ResetList_ResetSelected;
            }

            if (_resetList.Visibility == Visibility.Visible && _resetList.ItemsSource[0].Tag == (string)item.Tag)
            {
                ResetDone();
                return;
            }

            _resetList.ItemsSource = new ObservableCollection<ResetItem>
            {
                new ResetItem { Name = item.Content, Tag = (string)item.Tag }
            };
            _resetList.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the reset menu.
        /// </summary>
        public void ResetDone()
        {
            if (_resetList != null)
            {
                _resetList.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets back the part of the edit that the reset tag names; "RESET" sets back all of it.
        /// </summary>
        public void Reset(string tag)
        {
            var all = tag == "RESET";

            if (all || tag == "RESETTIME")
            {
                _videoPlayer.ResetTrim();
                _sliders.Reset("SPEED");
            }

            if (all || tag == "RESETADJUST")
            {
                _sliders.Reset("EXPOSURE", "CONTRAST", "SATURATION");
            }

            if (all || tag == "RESETASPECT")
            {
                _tapService.Reset();
                _videoPlayer.PreviewService.ResetAspect();
            }

            if (all || tag == "RESETFILTER")
            {
                _thumbnailList.ResetFilter();
            }

            if (all || tag == "RESETAUDIO")
            {
                _setAudio(-2);
                _sliders.Reset("VOLUME", "MUSICSTART", "MUSICVOLUME");
            }
        }

        private void ResetList_ResetSelected(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            Reset(((ResetItem)e.AddedItems[0]).Tag);
            ResetDone();
        }
    }
}
