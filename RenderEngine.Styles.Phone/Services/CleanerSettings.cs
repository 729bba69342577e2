using System;
using Windows.Storage;
using Windows.UI;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Stores the settings for the clean job
    /// </summary>
    public class CleanerSettings
    {
        /// <summary>
        /// Video start point
        /// </summary>
        public TimeSpan VideoInPoint { get; set; }

        /// <summary>
        /// Video end point
        /// </summary>
        public TimeSpan VideoOutPoint { get; set; }

        /// <summary>
        /// Video speed
        /// </summary>
        public int VideoSpeed { get; set; }

        /// <summary>
        /// Video sound volume during playback
        /// </summary>
        public int Volume { get; set; }

        /// <summary>
        /// Amount of video rotation
        /// </summary>
        public int Rotation { get; set; }

        /// <summary>
        /// Exposure range
        /// </summary>
        public int Exposure { get; set; }

        /// <summary>
        /// Contrast filter amount
        /// </summary>
        public int Contrast { get; set; }

        /// <summary>
        /// Saturation filter amount
        /// </summary>
        public int Saturation { get; set; }

        /// <summary>
        /// Mirror the video horizontally
        /// </summary>
        public bool MirrorHorizontal { get; set; }

        /// <summary>
        /// Mirror the video veritcally
        /// </summary>
        public bool MirrorVertical { get; set; }

        /// <summary>
        /// Horizontal translation value
        /// </summary>
        public int TranslationX { get; set; }

        /// <summary>
        /// Vertical translation value
        /// </summary>
        public int TranslationY { get; set; }

        /// <summary>
        /// Scale value
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// The pad color (used as back ground when video doesn't fill the resolution)
        /// </summary>
        public Color PaddingColor { get; set; }

        /// <summary>
        /// The cleaner filter
        /// </summary>
        public IFilter Filter { get; set; }

        /// <summary>
        /// The file of the audio track
        /// </summary>
        public StorageFile AudioTrack { get; set; }

        /// <summary>
        /// Audio track volume
        /// </summary>
        public int AudioTrackVolume { get; set; }

        /// <summary>
        /// The start point of the audio track
        /// </summary>
        public TimeSpan AudioTrackInPoint { get; set; }

        /// <summary>
        /// Whether to loop the audio track
        /// </summary>
        public bool AudioTrackLoop { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CleanerSettings()
        {
            // Black fills whatever the video does not cover in the output resolution.
            PaddingColor = Colors.Black;

            // Initial values as passed by Cleaner UX

            // Video
            VideoInPoint = TimeSpan.FromTicks(0);
            // Both points start at zero ticks.
            VideoOutPoint = TimeSpan.FromTicks(0);
            // Speed 1 and volume 100 are the starting values passed to the job.
            VideoSpeed = 1;
            Volume = 100;
            Rotation = 0;
            MirrorHorizontal = false;
            MirrorVertical = false;

            // Filters
            Exposure = CleanerService.ExposureRange.DefaultValue;
            // Taking these from the service ranges keeps the starting values in step with the
            // slider defaults.
            Contrast = CleanerService.ContrastRange.DefaultValue;
            Saturation = CleanerService.SaturationRange.DefaultValue;

            // Pan / Zoom
            TranslationX = 0;
            TranslationY = 0;
            // Scale 1 with zero translation means no pan or zoom.
            Scale = 1;

            // Music track
            AudioTrackVolume = 100;
            AudioTrackInPoint = TimeSpan.FromTicks(0);
            // Music loops by default, starts at its beginning and plays at volume 100.
            AudioTrackLoop = true;
        }

        /// <summary>
        /// Creates the underlying cleaner settings
        /// </summary>
        internal CleanerJobSettings CreateSettings()
        {
            // Only a CleanerFilter can build a filter factory. A null Filter, or any other
            // IFilter, gives the job no filter.
            var cleanerFilter = this.Filter as CleanerFilter;

            // Each call builds new job settings and, when a filter is set, a new filter factory,
            // so the settings can be changed between jobs.
            return new CleanerJobSettings()
            {
                // Video settings
                PaddingColor = PaddingColor,
                Rotation = Rotation,
                VideoInPoint = VideoInPoint,
                VideoOutPoint = VideoOutPoint,
                Speed = VideoSpeed,
                Volume = Volume,
                MirrorHorizontal = MirrorHorizontal,
                MirrorVertical = MirrorVertical,
                Contrast = Contrast,
                Saturation = Saturation,
                Exposure = Exposure,
                TranslationX = TranslationX,
                TranslationY = TranslationY,
                Scale = Scale,
                Filter = (cleanerFilter != null) ? cleanerFilter.CreateFilter() : null,

                // Audio track
                AudioTrack = AudioTrack,
                AudioTrackInPoint = AudioTrackInPoint,
                AudioTrackLoop = AudioTrackLoop,
                AudioTrackVolume = AudioTrackVolume,
            };
        }
    }
}
