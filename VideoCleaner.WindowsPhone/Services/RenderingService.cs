/*
 * Renders the source video with the edit held in its properties into a new file in the Videos
 * library. StartRendering builds the output format from the preset and the preview frame, then
 * scales the edit to that format. It creates the file, runs the cleaner job and writes progress
 * into the shared ProgressItem. It raises RenderCompleted with the new file on success. On failure
 * or cancel it deletes the output file and raises the event with null and a canceled flag. Set the
 * properties before StartRendering; LOW, MEDIUM and HIGH also read VideoProperties.
 */
using System;
using System.Threading;
using RenderEngine;
using RenderEngine.Media;
using RenderEngine.Styles.Services;
using VideoCleaner.Analytics;
using VideoCleaner.Models;
using Windows.Storage;

namespace VideoCleaner.Services
{
    /// <summary>
    /// Renders the edited video into the Videos library with one of the presets LOW, MEDIUM, HIGH, INSTAGRAM or VINE,
    /// reporting the progress, and raises RenderCompleted with the new file (or with none when it failed or was canceled).
    /// </summary>
    public class RenderingService
    {
        private readonly StorageFile _video;
        private readonly ProgressItem _progress;
        /// <summary>
        /// Cancel signals this token, which was passed to the running job.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public RenderingService(StorageFile video, ProgressItem progress)
        {
            _video = video;
            _progress = progress;
        }

        public event EventHandler<RenderCompletedEvent> RenderCompleted;

        public int VideoSpeed { get; set; }
        public int Contrast { get; set; }
        public int Exposure { get; set; }
        public int Saturation { get; set; }
        public int Volume { get; set; }
        public bool Flip { get; set; }
        public int Rotation { get; set; }
        public bool MirrorHorizontal { get; set; }
        public TimeSpan VideoInPoint { get; set; }
        public TimeSpan VideoOutPoint { get; set; }
        public TimeSpan AudioTrackInPoint { get; set; }
        public int AudioTrackVolume { get; set; }
        public int TranslationX { get; set; }
        public int TranslationY { get; set; }
        public double Scale { get; set; }
        public StorageFile AudioTrack { get; set; }
        public VideoProperties VideoProperties { get; set; }
        public IFilter Filter { get; set; }

        /// <summary>
        /// Starts rendering with the preset; resolution is the frame of the preview, which gives the aspect ratio.
        /// </summary>
        public async void StartRendering(string preset, Size resolution)
        {
            // Declared outside the try so that the catch can delete a partly written file.
            StorageFile outputFile = null;

            try
            {
                // Built first, because CreateSettings needs the output resolution to scale the
                // translation.
                var renderSettings = CreateRenderSettings(preset, resolution);
                var settings = CreateSettings(resolution, renderSettings.Resolution);

                // GenerateUniqueName gives the new file a distinct name instead of overwriting an
                // earlier render.
                outputFile = await KnownFolders.VideosLibrary.CreateFileAsync("VideoTuner.mp4", CreationCollisionOption.GenerateUniqueName);

                var job = CleanerService.CreateCleanerJob(_video, outputFile, settings, renderSettings, new CleanerProgressSettings());

                // The length of the trimmed section, used for the file size estimate and the log.
                var length = VideoOutPoint - VideoInPoint;
                AnalyticsLogic.LogSave(settings, GetAspectRatio(resolution).ToString(), preset,
                    renderSettings.EstimateFileSizeMB(length).ToString("0.0"), length.TotalSeconds.ToString());

                // Progress<T> runs its handler on the synchronization context where it was
                // created. This delivers ProgressValue updates to the thread that called
                // StartRendering.
                var statistics = await job.RenderAsync().AsTask(_cancellation.Token,
                    new Progress<IRenderProgress>(o => _progress.ProgressValue = o.Progress));

                if (statistics.RenderError != eRenderError.NoError)
                {
                    // A render error becomes an exception, so the catch deletes the output and
                    // reports a failure.
                    throw new Exception("Render failed: " + statistics.RenderError);
                }

                OnRenderCompleted(new RenderCompletedEvent(outputFile, false));
            }
            catch (Exception ex)
            {
                // A cancel is not logged as an error. The event's flag lets the listener tell a
                // cancel from a failure.
                var canceled = ex is OperationCanceledException;
                if (!canceled)
                {
                    AnalyticsLogic.LogError("Edit Media", ex);
                }

                // Not awaited: RenderCompleted may be raised before the deletion finishes.
                DeleteOutput(outputFile);
                OnRenderCompleted(new RenderCompletedEvent(null, canceled));
            }
        }

        public void Cancel()
        {
            _cancellation.Cancel();
        }

        /// <summary>
        /// The output format of the preset. LOW, MEDIUM and HIGH keep the aspect ratio of the preview's frame;
        /// INSTAGRAM and VINE are square.
        /// </summary>
        internal CleanerRenderSettings CreateRenderSettings(string preset, Size resolution)
        {
            var renderSettings = new CleanerRenderSettings();
            var aspectRatio = GetAspectRatio(resolution);

            // Any other preset string leaves the settings as they were constructed.
            switch (preset)
            {
                case "LOW":
                    renderSettings.SetLowDefaults(aspectRatio, VideoProperties.FrameRate);
                    break;
                case "MEDIUM":
                    renderSettings.SetMediumDefaults(aspectRatio, VideoProperties.FrameRate);
                    break;
                case "HIGH":
                    renderSettings.SetHighDefaults(aspectRatio, VideoProperties.FrameRate);
                    break;
                case "INSTAGRAM":
                    renderSettings.SetInstagramDefaults();
                    break;
                case "VINE":
                    renderSettings.SetVineDefaults();
                    break;
            }

            return renderSettings;
        }

        /// <summary>
        /// The edit for the cleaner. The preview's translation is in pixels of its frame, so it is scaled to the output.
        /// </summary>
        internal CleanerSettings CreateSettings(Size previewResolution, Size outputResolution)
        {
            // Output width over preview width. Example: a 400-pixel preview and 1280-pixel output
            // give 3.2, so TranslationX 25 becomes 80.
            var factor = (double)outputResolution.Width / previewResolution.Width;

            return new CleanerSettings
            {
                VideoInPoint = VideoInPoint,
                VideoOutPoint = VideoOutPoint,
                VideoSpeed = VideoSpeed,
                Volume = Volume,
                Rotation = Rotation,
                Exposure = Exposure,
                Contrast = Contrast,
                Saturation = Saturation,
                MirrorHorizontal = MirrorHorizontal,
                MirrorVertical = Flip,
                TranslationX = (int)Math.Round(TranslationX * factor),
                TranslationY = (int)Math.Round(TranslationY * factor),
                Scale = Scale,
                Filter = Filter,
                AudioTrack = AudioTrack,
                AudioTrackVolume = AudioTrackVolume,
                AudioTrackInPoint = AudioTrackInPoint
            };
        }

        internal static eCleanerAspectRatio GetAspectRatio(Size resolution)
        {
            // Compares only the two sides: any wider frame counts as landscape 16:9, so 4:3 does
            // too. Any taller frame counts as portrait, and equal sides as square.
            if (resolution.Width > resolution.Height)
            {
                return eCleanerAspectRatio.Landscape_16x9;
            }

            if (resolution.Width < resolution.Height)
            {
                return eCleanerAspectRatio.Portrait_16x9;
            }

            return eCleanerAspectRatio.Square;
        }

        /// <summary>
        /// The caller doesn't wait for this, and a failed delete is ignored.
        /// </summary>
        private static async void DeleteOutput(StorageFile outputFile)
        {
            if (outputFile == null)
            {
                return;
            }

            try
            {
                await outputFile.DeleteAsync();
            }
            catch (Exception)
            {
            }
        }

        private void OnRenderCompleted(RenderCompletedEvent args)
        {
            if (RenderCompleted != null)
            {
                RenderCompleted(this, args);
            }
        }
    }
}
