using System;
using System.Threading.Tasks;
using RenderEngine;
using RenderEngine.Media;
using RenderEngine.Styles.Services;
using VideoCleaner.Models;
using VideoCleaner.Utils.Enums;
using Windows.Storage;
using Windows.UI.Xaml.Shapes;

namespace VideoCleaner.Services
{
    /// <summary>
    /// Holds the edits of the streaming preview and applies them to the preview panel of the video player
    /// (the panel comes with the player's template, so the values are kept here and applied when it arrives).
    /// </summary>
    public class StreamingPreviewService
    {
        private CleanerPreviewPanel _panel;
        private bool _mute;
        private double _speed = 1;
        private double _exposure;
        private double _contrast;
        private double _saturation;
        private double _volume = 100;
        private bool _flip;
        private bool _mirror;
        private int _rotation;
        private TimeSpan _inPoint;
        private TimeSpan _outPoint;
        private double _musicStart;
        private double _musicVolume = 100;
        private double _scale = 1;
        private int _translationX;
        private int _translationY;
        private Size _resolution;
        private IFilter _filter;

        public CleanerPreviewPanel Panel
        {
            get { return _panel; }
            set
            {
                _panel = value;
                Apply();
                if (_panel != null)
                {
                    _panel.SetFilter(_filter == null ? null : _filter.CreateFilter());
                }
            }
        }

        /// <summary>
        /// The size of the whole video in the preview, before any crop.
        /// </summary>
        public Size OriginalResolution { get; set; }

        public Aspect CropAspect { get; set; }

        public Aspect VideoAspect { get; private set; }

        /// <summary>
        /// Opens the video in the panel and returns its properties.
        /// </summary>
        public async Task<VideoProperties> OpenAsync(StorageFile file)
        {
            var properties = await MediaHelper.GetVideoPropertiesAsync(file);

            VideoAspect = properties.Width > properties.Height ? Aspect.Landscape
                : properties.Width < properties.Height ? Aspect.Portrait
                : Aspect.Square;

            await _panel.SetVideoAsync(file);
            Apply();

            return properties;
        }

        public void Mute(bool mute)
        {
            _mute = mute;
            Apply();
        }

        public Size Resolution()
        {
            return _resolution;
        }

        public TimeSpan TrimmedDuration()
        {
            return _outPoint - _inPoint;
        }

        public void Speed(double value)
        {
            _speed = value;
            Apply();
        }

        public void Exposure(double value)
        {
            _exposure = value;
            Apply();
        }

        public void Contrast(double value)
        {
            _contrast = value;
            Apply();
        }

        public void Saturation(double value)
        {
            _saturation = value;
            Apply();
        }

        public void Volume(double value)
        {
            _volume = value;
            Apply();
        }

        /// <summary>
        /// Flips the video upside down (vertical mirror).
        /// </summary>
        public void Flip(bool flip)
        {
            _flip = flip;
            Apply();
        }

        public void Mirror(bool mirror)
        {
            _mirror = mirror;
            Apply();
        }

        public void Rotate(int degrees)
        {
            _rotation = degrees;
            Apply();
        }

        public void SetVideoInPoint(TimeSpan position)
        {
            _inPoint = position;
            Apply();
        }

        public void SetVideoOutPoint(TimeSpan position)
        {
            _outPoint = position;
            Apply();
        }

        public TimeSpan GetVideoInPoint()
        {
            return _inPoint;
        }

        public TimeSpan GetVideoOutPoint()
        {
            return _outPoint;
        }

        /// <summary>
        /// Sets the point of the music track where the preview starts, in seconds.
        /// </summary>
        public void MusicStart(double seconds)
        {
            _musicStart = seconds;
            Apply();
        }

        public void MusicVolume(double volume)
        {
            _musicVolume = volume;
            Apply();
        }

        public double GetScale()
        {
            return _scale;
        }

        public void SetExactScale(double scale)
        {
            _scale = scale;
            Apply();
        }

        public void Filter(IFilter filter)
        {
            _filter = filter;
            if (_panel != null)
            {
                _panel.SetFilter(filter == null ? null : filter.CreateFilter());
            }
        }

        /// <summary>
        /// Shows the whole video again, without crop.
        /// </summary>
        public void ResetAspect()
        {
            _scale = 1;
            _translationX = 0;
            _translationY = 0;
            CropAspect = VideoAspect;
            ChangeResolutionAndSize(OriginalResolution);
        }

        /// <summary>
        /// Moves the video so that the centre of the crop rectangle becomes the centre of the preview.
        /// x and y are the negative offsets of the rectangle's top left corner in the preview; scale is the new scale.
        /// </summary>
        public void CalculateCropTranslations(double x, double y, double scale, Rectangle rect)
        {
            _translationX = (int)Math.Round((x + (_resolution.Width - rect.Width) / 2) * scale);
            _translationY = (int)Math.Round((y + (_resolution.Height - rect.Height) / 2) * scale);
            Apply();
        }

        public void CropScale(double scale, Rectangle rect)
        {
            _scale = scale;
            Apply();
        }

        /// <summary>
        /// Sets the output frame of the preview, which is also its size on screen.
        /// </summary>
        public void ChangeResolutionAndSize(Size size)
        {
            _resolution = size;
            Apply();
            if (_panel != null)
            {
                _panel.Width = size.Width;
                _panel.Height = size.Height;
            }
        }

        /// <summary>
        /// Sets the music track of the preview; null removes it. Returns false when the track can't be used.
        /// </summary>
        public async Task<bool> SetAudioAsync(AudioItem audio)
        {
            try
            {
                if (_panel != null)
                {
                    await _panel.SetAudioTrackAsync(audio == null ? null : audio.StorageFile);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Apply()
        {
            if (_panel == null)
            {
                return;
            }

            _panel.Mute = _mute;
            _panel.Speed = (int)_speed;
            _panel.Exposure = (int)(_exposure * 100);
            _panel.Contrast = (int)(_contrast * 100);
            _panel.Saturation = (int)(_saturation * 100);
            _panel.Volume = (int)_volume;
            _panel.MirrorVertical = _flip;
            _panel.MirrorHorizontal = _mirror;
            _panel.Rotation = _rotation;
            _panel.VideoInPoint = _inPoint;
            _panel.VideoOutPoint = _outPoint;
            _panel.AudioTrackInPoint = TimeSpan.FromSeconds(_musicStart);
            _panel.AudioTrackVolume = (int)_musicVolume;
            _panel.AudioTrackLoop = true;
            _panel.Scale = _scale;
            _panel.TranslationX = _translationX;
            _panel.TranslationY = _translationY;
            _panel.Resolution = _resolution;
        }
    }
}
