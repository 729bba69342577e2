// Stands in for the maker's native RenderEngine SDK: the DirectX preview panel of the video cleaner.
// A plain stand-in: it holds the properties that the XAML and the code set, and draws nothing; playing moves
// Position along the video's timeline in real time.
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using RenderEngine.Media;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Size = RenderEngine.Media.Size;

namespace RenderEngine
{
    public class DirectXPanelBase : SwapChainPanel
    {
    }

    public class CleanerPreviewPanel : DirectXPanelBase
    {
        private static DependencyProperty Register<T>(string name, T defaultValue)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(CleanerPreviewPanel), new PropertyMetadata(defaultValue));
        }

        public static readonly DependencyProperty EffectsEnabledProperty = Register(nameof(EffectsEnabled), false);
        public static readonly DependencyProperty MuteProperty = Register(nameof(Mute), false);
        public static readonly DependencyProperty AudioTrackInPointProperty = Register(nameof(AudioTrackInPoint), TimeSpan.Zero);
        public static readonly DependencyProperty AudioTrackLoopProperty = Register(nameof(AudioTrackLoop), true);
        public static readonly DependencyProperty AudioTrackVolumeProperty = Register(nameof(AudioTrackVolume), 100);
        public static readonly DependencyProperty VolumeProperty = Register(nameof(Volume), 100);
        public static readonly DependencyProperty ResolutionProperty = Register(nameof(Resolution), new Size());
        public static readonly DependencyProperty ScaleProperty = Register(nameof(Scale), 1.0);
        public static readonly DependencyProperty TranslationXProperty = Register(nameof(TranslationX), 0);
        public static readonly DependencyProperty TranslationYProperty = Register(nameof(TranslationY), 0);
        public static readonly DependencyProperty MirrorVerticalProperty = Register(nameof(MirrorVertical), false);
        public static readonly DependencyProperty MirrorHorizontalProperty = Register(nameof(MirrorHorizontal), false);
        public static readonly DependencyProperty RotationProperty = Register(nameof(Rotation), 0);
        public static readonly DependencyProperty PaddingColorProperty = Register(nameof(PaddingColor), Colors.Black);
        public static readonly DependencyProperty SaturationProperty = Register(nameof(Saturation), 0);
        public static readonly DependencyProperty ContrastProperty = Register(nameof(Contrast), 0);
        public static readonly DependencyProperty ExposureProperty = Register(nameof(Exposure), 0);
        public static readonly DependencyProperty SpeedProperty = Register(nameof(Speed), 1);
        public static readonly DependencyProperty SpeedAdjustedVideoInPointProperty = Register(nameof(SpeedAdjustedVideoInPoint), TimeSpan.Zero);
        public static readonly DependencyProperty SpeedAdjustedVideoOutPointProperty = Register(nameof(SpeedAdjustedVideoOutPoint), TimeSpan.Zero);
        public static readonly DependencyProperty VideoInPointProperty = Register(nameof(VideoInPoint), TimeSpan.Zero);
        public static readonly DependencyProperty VideoOutPointProperty = Register(nameof(VideoOutPoint), TimeSpan.Zero);
        public static readonly DependencyProperty IsPausedProperty = Register(nameof(IsPaused), false);
        public static readonly DependencyProperty CurrentStateProperty = Register(nameof(CurrentState), MediaElementState.Closed);
        public static readonly DependencyProperty VideoDurationProperty = Register(nameof(VideoDuration), TimeSpan.Zero);
        public static readonly DependencyProperty PositionProperty = Register(nameof(Position), TimeSpan.Zero);

        public bool EffectsEnabled { get { return (bool)GetValue(EffectsEnabledProperty); } set { SetValue(EffectsEnabledProperty, value); } }
        public bool Mute { get { return (bool)GetValue(MuteProperty); } set { SetValue(MuteProperty, value); } }
        public TimeSpan AudioTrackInPoint { get { return (TimeSpan)GetValue(AudioTrackInPointProperty); } set { SetValue(AudioTrackInPointProperty, value); } }
        public bool AudioTrackLoop { get { return (bool)GetValue(AudioTrackLoopProperty); } set { SetValue(AudioTrackLoopProperty, value); } }
        public int AudioTrackVolume { get { return (int)GetValue(AudioTrackVolumeProperty); } set { SetValue(AudioTrackVolumeProperty, value); } }
        public int Volume { get { return (int)GetValue(VolumeProperty); } set { SetValue(VolumeProperty, value); } }
        public Size Resolution { get { return (Size)GetValue(ResolutionProperty); } set { SetValue(ResolutionProperty, value); } }
        public new double Scale { get { return (double)GetValue(ScaleProperty); } set { SetValue(ScaleProperty, value); } }
        public int TranslationX { get { return (int)GetValue(TranslationXProperty); } set { SetValue(TranslationXProperty, value); } }
        public int TranslationY { get { return (int)GetValue(TranslationYProperty); } set { SetValue(TranslationYProperty, value); } }
        public bool MirrorVertical { get { return (bool)GetValue(MirrorVerticalProperty); } set { SetValue(MirrorVerticalProperty, value); } }
        public bool MirrorHorizontal { get { return (bool)GetValue(MirrorHorizontalProperty); } set { SetValue(MirrorHorizontalProperty, value); } }
        public new int Rotation { get { return (int)GetValue(RotationProperty); } set { SetValue(RotationProperty, value); } }
        public Color PaddingColor { get { return (Color)GetValue(PaddingColorProperty); } set { SetValue(PaddingColorProperty, value); } }
        public int Saturation { get { return (int)GetValue(SaturationProperty); } set { SetValue(SaturationProperty, value); } }
        public int Contrast { get { return (int)GetValue(ContrastProperty); } set { SetValue(ContrastProperty, value); } }
        public int Exposure { get { return (int)GetValue(ExposureProperty); } set { SetValue(ExposureProperty, value); } }
        public int Speed { get { return (int)GetValue(SpeedProperty); } set { SetValue(SpeedProperty, value); } }
        public TimeSpan SpeedAdjustedVideoInPoint { get { return (TimeSpan)GetValue(SpeedAdjustedVideoInPointProperty); } set { SetValue(SpeedAdjustedVideoInPointProperty, value); } }
        public TimeSpan SpeedAdjustedVideoOutPoint { get { return (TimeSpan)GetValue(SpeedAdjustedVideoOutPointProperty); } set { SetValue(SpeedAdjustedVideoOutPointProperty, value); } }
        public TimeSpan VideoInPoint { get { return (TimeSpan)GetValue(VideoInPointProperty); } set { SetValue(VideoInPointProperty, value); } }
        public TimeSpan VideoOutPoint { get { return (TimeSpan)GetValue(VideoOutPointProperty); } set { SetValue(VideoOutPointProperty, value); } }

        // state of the (absent) playback, read-only to the XAML
        public bool IsPaused { get { return (bool)GetValue(IsPausedProperty); } private set { SetValue(IsPausedProperty, value); } }
        public MediaElementState CurrentState { get { return (MediaElementState)GetValue(CurrentStateProperty); } private set { SetValue(CurrentStateProperty, value); } }
        public TimeSpan VideoDuration { get { return (TimeSpan)GetValue(VideoDurationProperty); } private set { SetValue(VideoDurationProperty, value); } }
        public TimeSpan Position { get { return (TimeSpan)GetValue(PositionProperty); } private set { SetValue(PositionProperty, value); } }

        private DispatcherTimer _timer;
        private DateTime _lastTick;

        public IAsyncAction SetVideoAsync(StorageFile file)
        {
            return AsyncInfo.Run(async ct =>
            {
                var properties = await MediaHelper.GetVideoPropertiesAsync(file);
                Stop();
                VideoDuration = TimeSpan.FromTicks(properties.Duration);
                VideoInPoint = TimeSpan.Zero;
                VideoOutPoint = VideoDuration;
                Position = TimeSpan.Zero;
                CurrentState = MediaElementState.Paused;
            });
        }

        // null removes the music track; the stand-in only checks that the file opens, it plays no sound
        public IAsyncAction SetAudioTrackAsync(StorageFile file)
        {
            return AsyncInfo.Run(async ct =>
            {
                if (file != null) (await file.OpenReadAsync()).Dispose();
            });
        }

        public void SetFilter(FilterFactory filter) { }

        public void Play()
        {
            if (Position >= VideoOutPoint) Position = VideoInPoint;
            if (_timer == null)
            {
                _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(40) };
                _timer.Tick += (s, e) =>
                {
                    var now = DateTime.UtcNow;
                    Position += now - _lastTick;
                    _lastTick = now;
                    if (Position >= VideoOutPoint)
                    {
                        Position = VideoOutPoint;
                        Pause();
                    }
                };
            }
            _lastTick = DateTime.UtcNow;
            _timer.Start();
            IsPaused = false;
            CurrentState = MediaElementState.Playing;
        }

        public void Pause()
        {
            if (_timer != null) _timer.Stop();
            IsPaused = true;
            CurrentState = MediaElementState.Paused;
        }

        public void Stop()
        {
            Pause();
            Position = VideoInPoint;
            CurrentState = MediaElementState.Stopped;
        }

        public void Seek(TimeSpan position)
        {
            Position = position;
        }
    }
}
