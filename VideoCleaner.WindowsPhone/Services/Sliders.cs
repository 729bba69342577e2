/*
 * Runs the adjustment sliders of the edit screen. Each DetailSlider in SlidersGrid is keyed by its
 * string Tag, its starting value is kept as its default, and its ValueChanged is handled here. A
 * change stores the new value, pushes the old value to UndoService on the first change of each
 * use, and passes the value to the matching StreamingPreviewService setter. UpdateSlider and
 * HideSlider keep at most one slider visible. Hiding ends a use, so the next change records a new
 * undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VideoCleaner.Analytics;
using VideoCleaner.Controllers;
using VideoCleaner.Views;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace VideoCleaner.Services
{
    /// <summary>
    /// The adjustment sliders of the edit screen (the DetailSliders in its SlidersGrid, one per tag):
    /// shows one at a time, applies its value to the preview and records one undo per adjustment.
    /// </summary>
    public class Sliders
    {
        /// <summary>
        /// Keyed by Tag. ToDictionary throws when two sliders share a tag or a Tag is null, and the
        /// string casts throw when a Tag is not a string.
        /// </summary>
        private readonly Dictionary<string, DetailSlider> _sliders;
        /// <summary>
        /// Last value seen for each tag. It is compared with the slider's value to skip repeated
        /// events, and the value properties below read it.
        /// </summary>
        private readonly Dictionary<string, double> _values = new Dictionary<string, double>();
        /// <summary>
        /// Values the sliders had when the screen was built; HasChanges compares with them and
        /// Reset returns to them.
        /// </summary>
        private readonly Dictionary<string, double> _defaults = new Dictionary<string, double>();
        private readonly StreamingPreviewService _previewService;
        private readonly UndoService _undoService;
        private readonly Action _missingMusicPopup;
        private DetailSlider _shownSlider;
        /// <summary>
        /// Tag of the slider whose current use already has an undo; null means the next change
        /// records one.
        /// </summary>
        private string _recordedTag;

        public Sliders(EditMediaView view, VideoPlayer player, UndoService undoService, Action missingMusicPopup)
        {
            _previewService = player.PreviewService;
            _undoService = undoService;
            _missingMusicPopup = missingMusicPopup;

            var grid = (Panel)view.FindName("SlidersGrid");
            _sliders = grid.Children.OfType<DetailSlider>().ToDictionary(o => (string)o.Tag);

            foreach (var slider in _sliders.Values)
            {
                _values[(string)slider.Tag] = slider.CurrentValue;
                _defaults[(string)slider.Tag] = slider.CurrentValue;
                slider.ValueChanged += Slider_ValueChanged;
            }
        }

        /// <summary>
        /// Each value property throws KeyNotFoundException when the grid has no slider with that
        /// tag.
        /// </summary>
        public double SpeedValue
        {
            get { return _values["SPEED"]; }
        }

        public double ExposureValue
        {
            get { return _values["EXPOSURE"]; }
        }

        public double ContrastValue
        {
            get { return _values["CONTRAST"]; }
        }

        public double SaturationValue
        {
            get { return _values["SATURATION"]; }
        }

        public double VolumeValue
        {
            get { return _values["VOLUME"]; }
        }

        public double StartValue
        {
            get { return _values["MUSICSTART"]; }
        }

        public double MusicVolumeValue
        {
            get { return _values["MUSICVOLUME"]; }
        }

        /// <summary>
        /// Shows the slider of the tag, or hides it when it is already shown.
        /// The music sliders need a music track first.
        /// </summary>
        public void UpdateSlider(string tag)
        {
            DetailSlider slider;
            if (!_sliders.TryGetValue(tag, out slider))
            {
                return;
            }

            // Kept before HideSlider clears _shownSlider, so tapping the shown slider's tag again
            // only hides it.
            var shown = _shownSlider;
            HideSlider();

            if (shown == slider)
            {
                return;
            }

            // A music tag without a selected track shows the popup and leaves every slider hidden.
            if (tag.StartsWith("MUSIC"))
            {
                if (App.SelectedAudioTrack == null)
                {
                    _missingMusicPopup();
                    return;
                }

                if (tag == "MUSICSTART")
                {
                    // The start point can go up to the end of the track, e.g. a track of 185.4
                    // seconds allows up to 185.4.
                    slider.MaxValue = App.SelectedAudioTrack.Duration.TotalSeconds;
                }
            }

            slider.Visibility = Visibility.Visible;
            _shownSlider = slider;
        }

        public void HideSlider()
        {
            if (_shownSlider == null)
            {
                return;
            }

            // Logged only when the slider was changed while shown, since _recordedTag holds its
            // tag only after a change.
            if (_recordedTag == (string)_shownSlider.Tag)
            {
                AnalyticsLogic.LogEditFunction(_shownSlider);
            }

            _shownSlider.Visibility = Visibility.Collapsed;
            _shownSlider = null;
            _recordedTag = null;
        }

        public bool HasChanges()
        {
            // Exact comparison: a slider moved away and back to its default counts as unchanged.
            return _values.Any(o => o.Value != _defaults[o.Key]);
        }

        /// <summary>
        /// Sets the sliders of the tags back to their first values (each one can be undone).
        /// </summary>
        public void Reset(params string[] tags)
        {
            foreach (var tag in tags)
            {
                // Cleared before each tag, so every reset slider gets its own undo instead of
                // joining the previous one.
                _recordedTag = null;
                _sliders[tag].CurrentValue = _defaults[tag];
            }

            _recordedTag = null;
        }

        private void SetValue(string tag, double value)
        {
            _sliders[tag].CurrentValue = value;
            // Cleared after an undo restores a value, so the next drag records a fresh undo.
            _recordedTag = null;
        }

        private void Slider_ValueChanged(object sender, EventArgs e)
        {
            var slider = (DetailSlider)sender;
            var tag = (string)slider.Tag;
            var value = slider.CurrentValue;

            // Nothing to store or record when the value is the one already held.
            if (value == _values[tag])
            {
                return;
            }

            // One undo for each time a slider is used: back to the value it had before.
            if (_recordedTag != tag)
            {
                var previous = _values[tag];
                // The undo restores through SetValue with the value held before this use, named by
                // the lower-case tag, e.g. "exposure". Exposure moved 0 → 0.1 → 0.3 in one use
                // pushes a single undo back to 0.
                _undoService.AddUndo(v => SetValue(tag, v), previous, tag.ToLower());
                _recordedTag = tag;
            }

            _values[tag] = value;

            // Tags outside this list are stored but not sent to the preview.
            switch (tag)
            {
                case "SPEED":
                    _previewService.Speed(value);
                    break;
                case "EXPOSURE":
                    _previewService.Exposure(value);
                    break;
                case "CONTRAST":
                    _previewService.Contrast(value);
                    break;
                case "SATURATION":
                    _previewService.Saturation(value);
                    break;
                case "VOLUME":
                    _previewService.Volume(value);
                    break;
                case "MUSICSTART":
                    _previewService.MusicStart(value);
                    break;
                case "MUSICVOLUME":
                    _previewService.MusicVolume(value);
                    break;
            }
        }
    }
}
