using RenderEngine.Services;
using RenderEngine.Styles;
using RenderEngine.Styles.Common;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    using TIMESPAN = RenderEngine.Styles.TemplateData.TIMESPAN;

    /// <summary>
    /// Concrete implementation of IScenePreviewJob.
    /// </summary>
    internal class ScenePreviewJob : DisposeBase, IScenePreviewJob, IRenderPreviewCallback
    {
        /// <summary>Underlying render preview job.</summary>
        private IRenderPreviewJob _previewJob;

        /// <summary>PROGRESS callback.</summary>
        private IProgress<IScenePreviewProgress> _progressCallback;

        /// <summary>Local copy of style template.</summary>
        private StyleTemplate _template;

        /// <summary>Local copy of mood.</summary>
        private MoodDefinition _mood;

        /// <summary>Local copy of scene definition.</summary>
        private SceneDefinition _scene;

        /// <summary>Local copy of minumum scene duration (meaning depends on scene type).</summary>
        private TIMESPAN? _minSceneDuration;

        /// <summary>Flag indicating whether the scene is a video user clip.</summary>
        private bool _isVideoUserClip;

        /// <summary>Current In-Point (duration from start of clip).</summary>
        private TIMESPAN _inPoint;

        /// <summary>Current Out-Point (duration from start of clip).</summary>
        private TIMESPAN _outPoint;

        /// <summary>Current clip duration.</summary>
        private TIMESPAN _sceneDuration;

        /// <summary>Clip Start Delay.</summary>
        private TIMESPAN _clipStartDelay;

        /// <summary>Current scene end delay.</summary>
        private TIMESPAN _sceneEndDelay;

        /// <summary>Pan and scan information.</summary>
        private PanScanData _panScanData;

        /// <summary>Default text font for this scene.</summary>
        private FontDefinition _defaultTextFont;

        /// <summary>Default sub-text font for this scene.</summary>
        private FontDefinition _defaultSubTextFont;

        /// <summary>Current text font size override.</summary>
        private int? _textFontSizeOverride;

        /// <summary>Current font override for text.</summary>
        private TextFormatOverride _textFormatOverride;

        /// <summary>Current text (color).</summary>
        private COLOR? _textColor = null;

        /// <summary>Current sub-text font size override.</summary>
        private int? _subTextFontSizeOverride;

        /// <summary>Current font override for sub-text.</summary>
        private TextFormatOverride _subTextFormatOverride;

        /// <summary>Current text color override mode.</summary>
        private eColorOverride _textColorOverride;

        /// <summary>Current sub-text (color).</summary>
        private COLOR? _subTextColor;

        /// <summary>Current sub-text color override mode.</summary>
        private eColorOverride _subTextColorOverride;

        /// <summary>
        /// Wraps one native preview job for a single scene of the EDL and forwards every editable
        /// property to it. It also receives the rendered frames as the preview callback.
        /// </summary>
        public ScenePreviewJob(IProgress<IScenePreviewProgress> progressCallback, RenderPreviewSettings settings,
            RenderEngine.EDL.EdlProject edl, UserProjectData userData, int edlSceneIndex, StyleTemplate template, MoodDefinition mood)
        {
            // Intro and outro have no template scene, so their delays stay zero and _scene stays
            // null. This makes trim, pan-scan and image duration no-ops for them.
            _clipStartDelay.Duration = 0;
            _sceneEndDelay.Duration = 0;
            // EDL scene 0 is the intro, the last EDL scene is the outro, and EDL scene n maps to
            // template and user scene n - 1.
            int sceneIndex = edlSceneIndex - 1;
            if ((sceneIndex >= 0) && (sceneIndex < template.Scenes.Count))
            {
                _scene = template.Scenes[sceneIndex];
                _clipStartDelay = _scene.ClipStartDelay;
                _sceneEndDelay = _scene.SceneEndDelay;
            }
            _template = template;
            _mood = mood;
            _progressCallback = progressCallback;
            // The job must exist before the property setters below, because each setter forwards
            // only when _previewJob is non-null.
            _previewJob = RenderEngineService.Instance.CreateRenderPreviewJob(new ManagedApp(), settings, edl, edlSceneIndex);
            // Initial scene length from the job. Trim or ImageDuration later replace it with the
            // constrained value.
            _sceneDuration.Duration = _previewJob.Duration();

            if (edlSceneIndex == 0)
            {
                // Override mode is assigned before the custom color. Each assignment re-applies
                // the color, and the last one uses both values.
                TextColorOverride = userData.IntroTitleColorOverride;
                TextColor = userData.IntroTitleColor;
                SubTextColorOverride = userData.IntroSubTitleColorOverride;
                SubTextColor = userData.IntroSubTitleColor;
                _defaultTextFont = GetFont(template.FontSet.TitleFont);
                _defaultSubTextFont = GetFont(template.FontSet.SubTitleFont);
            }
            else if (edlSceneIndex == edl.NumScenes - 1)
            {
                TextColorOverride = userData.OutroTitleColorOverride;
                TextColor = userData.OutroTitleColor;
                SubTextColorOverride = userData.OutroSubTitleColorOverride;
                SubTextColor = userData.OutroSubTitleColor;
                _defaultTextFont = GetFont(template.FontSet.TitleFont);
                _defaultSubTextFont = GetFont(template.FontSet.SubTitleFont);
            }
            else if ((edlSceneIndex >= 1) && (edlSceneIndex - 1 < userData.SceneData.Count))
            {
                TextColorOverride = userData.SceneData[edlSceneIndex - 1].CaptionColorOverride;
                TextColor = userData.SceneData[edlSceneIndex - 1].CaptionColor;
                SubTextColorOverride = userData.SceneData[edlSceneIndex - 1].SubCaptionColorOverride;
                SubTextColor = userData.SceneData[edlSceneIndex - 1].SubCaptionColor;
                // Pan-scan is applied here with the job's duration. The InPoint and OutPoint
                // assignments below re-apply it with the trimmed duration and delays.
                PanScan = userData.SceneData[edlSceneIndex - 1].PanScan;
                MinimumSceneTimes minSceneTimes = template.CalculateMinimumSceneTimes()[edlSceneIndex - 1];
                switch (userData.SceneData[edlSceneIndex - 1].AssetType)
                {
                    case eSceneAssetType.Video:
                        _isVideoUserClip = true;
                        _minSceneDuration = minSceneTimes.VideoSceneClipLength;
                        // This first trim runs with _outPoint still at its initial value. The
                        // OutPoint assignment right after recomputes the trim with both points.
                        InPoint = userData.SceneData[edlSceneIndex - 1].InPoint;
                        OutPoint = userData.SceneData[edlSceneIndex - 1].OutPoint;
                        break;

                    case eSceneAssetType.Image:
                        _minSceneDuration = minSceneTimes.ImageSceneDuration;
                        break;

                    case eSceneAssetType.Title:
                        _minSceneDuration = minSceneTimes.TitleSceneDuration;
                        break;
                }
                if (userData.SceneData[edlSceneIndex - 1].AssetType == eSceneAssetType.Title)
                {
                    _defaultTextFont = GetFont(template.FontSet.TitleFont);
                    _defaultSubTextFont = GetFont(template.FontSet.SubTitleFont);
                }
                else
                {
                    // Clips with an active mask use the mask font for the main text. Sub-text uses
                    // the sub-caption font either way.
                    if ((template.Scenes[edlSceneIndex - 1].ClipMask != null) && (template.Scenes[edlSceneIndex - 1].ClipMask.MaskType != RenderEngine.Styles.TemplateData.eMaskType.None))
                    {
                        _defaultTextFont = GetFont(template.FontSet.MaskFont);
                        _defaultSubTextFont = GetFont(template.FontSet.SubCaptionFont);
                    }
                    else
                    {
                        _defaultTextFont = GetFont(template.FontSet.CaptionFont);
                        _defaultSubTextFont = GetFont(template.FontSet.SubCaptionFont);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            CloseAsync();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the font definition for the current language out of a localized font list.
        /// </summary>
        /// <param name="fontList">Localized font list</param>
        /// <returns>Font definition or null if not found</returns>
        private FontDefinition GetFont(LocalizedFontList fontList)
        {
            // Returns null for a missing or empty list, and when no entry matches the current UI
            // language. A null default font makes size-only overrides reset instead of apply.
            if ((fontList == null) || (fontList.Fonts.Count == 0))
            {
                return null;
            }
            LocalizedFontDefinition localizedFont = LocalizedFontDefinition.GetLocalizedFont(fontList.Fonts, LocalizationService.LanguageCode);
            if (localizedFont == null)
            {
                return null;
            }
            return localizedFont.Font;
        }

        /// <summary>
        /// Update the pan and scan keyframes for the job.
        /// </summary>
        private void UpdatePanScan()
        {
            // Needs a template scene, so intro and outro never get pan-scan keyframes.
            if ((_previewJob != null) && (_scene != null))
            {
                RenderEngine.EDL.EdlPanAndScanKeyFrames keyFrames = null;
                // Null keyframes are passed on, so clearing PanScan removes pan-scan from the job.
                if (_panScanData != null)
                {
                    keyFrames = TemplateToEdlService.CreatePanAndScanKeyframes(_panScanData,
                        _sceneDuration.Duration, _clipStartDelay.Duration, _sceneEndDelay.Duration, -1);
                }
                _previewJob.SetPanAndScan(keyFrames);
            }
        }

        /// <summary>
        /// Update video trim with constraints.
        /// </summary>
        /// <param name="inPoint"></param>
        /// <param name="outPoint"></param>
        private void UpdateTrim(TIMESPAN inPoint, TIMESPAN outPoint)
        {
            // Only video user clips with a known minimum are trimmed. For other scenes the in and
            // out points are not even stored.
            if ((_previewJob != null) && _isVideoUserClip && (_scene != null) && (_minSceneDuration != null))
            {
                // save new IN/OUT points
                _inPoint = inPoint;
                _outPoint = outPoint;

                // get start and end clip delays
                long clipStartDelay = _scene.ClipStartDelay.Duration;
                long sceneEndDelay = _scene.SceneEndDelay.Duration;

                // get scene duration
                long sceneDuration = _outPoint.Duration - _inPoint.Duration;

                // get total clip length (including optional start and end holds)
                long totalLength = sceneDuration + clipStartDelay + sceneEndDelay;

                // check for padding required
                if (totalLength < _minSceneDuration.Value.Duration)
                {
                    // get padding required
                    long pad = _minSceneDuration.Value.Duration - totalLength;

                    // get clip extension mode
                    eClipExtendMode extendMode = _scene.ClipExtendMode;

                    // extend clip
                    switch (extendMode)
                    {
                        case eClipExtendMode.HoldFirstFrame:
                            clipStartDelay += pad;
                            break;

                        case eClipExtendMode.HoldLastFrame:
                            sceneEndDelay += pad;
                            break;

                        case eClipExtendMode.HoldFirstAndLastFrame:
                            clipStartDelay += pad / 2;  // split hold between first and last frame
                            sceneEndDelay += pad / 2;
                            break;

                        // Loop adds nothing, so the total can stay below the minimum.
                        case eClipExtendMode.Loop:
                            // not supported
                            break;
                    }

                    // get new length of the scene
                    totalLength = sceneDuration + clipStartDelay + sceneEndDelay;
                }

                // set trim
                _previewJob.SetVideoTrim(
                    _inPoint.Duration, _outPoint.Duration, clipStartDelay, totalLength);

                // save clip delays
                _clipStartDelay.Duration = clipStartDelay;
                // The saved padded delays and total feed UpdatePanScan, so keyframes follow the
                // extended timing.
                _sceneEndDelay.Duration = sceneEndDelay;

                // save duration
                _sceneDuration.Duration = totalLength;
            }
        }

        /// <summary>
        /// Gets a color based on the current mood.
        /// </summary>
        /// <param name="colorOverride">Color override</param>
        /// <param name="color">Custom color</param>
        /// <returns>The requested color or null if not found</returns>
        private Windows.UI.Color? GetColor(eColorOverride colorOverride, COLOR? color)
        {
            // Without a mood every mode resolves to null, which reverts to the template color.
            if (_mood == null)
            {
                return null;
            }

            switch (colorOverride)
            {
                // Default, and Custom without a color, fall through to null and revert to the
                // template color.
                case eColorOverride.Default:
                    break;

                case eColorOverride.Custom:
                    if (color != null)
                    {
                        return color.Value.ToColor();
                    }
                    break;

                case eColorOverride.Color1:
                    return _mood.Color1.ToColor();

                case eColorOverride.Color2:
                    return _mood.Color2.ToColor();

                case eColorOverride.Color3:
                    return _mood.Color3.ToColor();
            }

            return null;
        }

        /// <summary>
        /// Update the text color with the current color override.
        /// </summary>
        private void UpdateTextColor()
        {
            if (_previewJob != null)
            {
                Color? textColor = GetColor(_textColorOverride, _textColor);
                // Null means no override, so the job's own color is restored rather than left at
                // the last custom value.
                if (textColor != null)
                {
                    _previewJob.SetTextColor(textColor.Value);
                }
                else
                {
                    _previewJob.RevertTextColor();
                }
            }
        }

        /// <summary>
        /// Update the sub-text color with the current color override.
        /// </summary>
        private void UpdateSubTextColor()
        {
            if (_previewJob != null)
            {
                Color? textColor = GetColor(_subTextColorOverride, _subTextColor);
                if (textColor != null)
                {
                    _previewJob.SetSubTextColor(textColor.Value);
                }
                else
                {
                    _previewJob.RevertSubTextColor();
                }
            }
        }

        /// <summary>
        /// Calculates the format and size of font override.
        /// </summary>
        /// <param name="formatOverride">Font format override (or null if not overridden)</param>
        /// <param name="sizeOverride">Font size override (or null if not overridden)</param>
        /// <param name="defaultFont">Default font format</param>
        /// <param name="format">Output: final font format</param>
        /// <param name="fontSize">Output: final font size</param>
        /// <param name="isCustomFont">Output: true if this is a custom font</param>
        /// <returns>true on success, false on error</returns>
        private bool GetFontOverride(TextFormatOverride formatOverride, int? sizeOverride, FontDefinition defaultFont, out TextFormatOverride format, out int fontSize, out bool isCustomFont)
        {
            // False tells the caller to reset the override. The -1 size and null format are
            // placeholders for the out parameters and are not used.
            if ((formatOverride == null) && (sizeOverride == null))
            {
                format = null;
                fontSize = -1;
                isCustomFont = false;
                return false;
            }

            if (formatOverride != null)
            {
                format = formatOverride;
                isCustomFont = false;
            }
            else if (defaultFont != null)
            {
                format = new TextFormatOverride()
                {
                    FontFamilyName = defaultFont.FontFamily,
                    FontWeight = defaultFont.FontWeight,
                    FontStyle = defaultFont.FontStyle,
                    FontStretch = defaultFont.FontStretch
                };
                isCustomFont = defaultFont.CustomFont;
            }
            else
            {
                format = null;
                fontSize = -1;
                isCustomFont = false;
                return false;
            }

            if (sizeOverride != null)
            {
                fontSize = sizeOverride.Value;
            }
            else if (defaultFont != null)
            {
                fontSize = defaultFont.SizePixels;
            }
            else
            {
                format = null;
                fontSize = -1;
                isCustomFont = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set the current text font size and override info.
        /// </summary>
        /// <param name="textFormatOverride">Font override</param>
        /// <param name="textFontSizeOverride">Font size override</param>
        private void SetTextFormat(TextFormatOverride textFormatOverride, int? textFontSizeOverride)
        {
            _textFormatOverride = textFormatOverride;
            _textFontSizeOverride = textFontSizeOverride;
            if (_previewJob != null)
            {
                TextFormatOverride format;
                int fontSize;
                bool isCustomFont;
                if (GetFontOverride(_textFormatOverride, _textFontSizeOverride, _defaultTextFont, out format, out fontSize, out isCustomFont))
                {
                    // Enum values are passed as integers, and the language lets the job resolve
                    // localized custom fonts.
                    _previewJob.SetTextFontOverride(format.FontFamilyName, isCustomFont, (int)format.FontWeight, (int)format.FontStyle,
                        (float)fontSize, (int)format.FontStretch, LocalizationService.LanguageCode);
                }
                else
                {
                    _previewJob.ResetTextFontOverride();
                }
            }
        }

        /// <summary>
        /// Set the current sub-text font size and override info.
        /// </summary>
        /// <param name="subTextFormatOverride">Font override</param>
        /// <param name="subTextFontSizeOverride">Font size override</param>
        private void SetSubTextFormat(TextFormatOverride subTextFormatOverride, int? subTextFontSizeOverride)
        {
            _subTextFormatOverride = subTextFormatOverride;
            _subTextFontSizeOverride = subTextFontSizeOverride;
            if (_previewJob != null)
            {
                TextFormatOverride format;
                int fontSize;
                bool isCustomFont;
                if (GetFontOverride(_subTextFormatOverride, _subTextFontSizeOverride, _defaultSubTextFont, out format, out fontSize, out isCustomFont))
                {
                    _previewJob.SetSubTextFontOverride(format.FontFamilyName, isCustomFont, (int)format.FontWeight, (int)format.FontStyle,
                        (float)fontSize, (int)format.FontStretch, LocalizationService.LanguageCode);
                }
                else
                {
                    _previewJob.ResetSubTextFontOverride();
                }
            }
        }

        /// <summary>
        /// Callback from service when a new image is available.
        /// </summary>
        /// <param name="newFrame">New image (or null if EOF)</param>
        public void NewImages(IRenderPreviewFrame newFrame)
        {
            // A null frame is still reported, and reads as end of stream in ScenePreviewProgress.
            if (_progressCallback != null)
            {
                _progressCallback.Report(new ScenePreviewProgress(newFrame));
            }
        }

        #region Concrete Classes

        /// <summary>
        /// Progress information for scene preview.
        /// </summary>
        internal class ScenePreviewProgress : IScenePreviewProgress
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="previewFrame">Preview frame (or null if EOF)</param>
            public ScenePreviewProgress(IRenderPreviewFrame previewFrame)
            {
                _previewFrame = previewFrame;
                // A null frame yields zero size and progress and no in/out frames.
                if (previewFrame != null)
                {
                    FrameHeight = _previewFrame.Height;
                    FrameWidth = _previewFrame.Width;
                    Progress = _previewFrame.Progress;
                    FrameSceneTime = TIMESPAN.ToSeconds(_previewFrame.SceneTime);
                    // InOutFrames stays null unless the frame carries trim images.
                    if (previewFrame.HasInOutFrames)
                    {
                        InOutFrames = new ScenePreviewInOutFrames(previewFrame);
                    }
                }
                else
                {
                    FrameHeight = 0;
                    FrameWidth = 0;
                    Progress = 0;
                    FrameSceneTime = 0.0;
                }
            }

            /// <summary>Current frame.</summary>
            private IRenderPreviewFrame _previewFrame;

            /// <summary>Current render height.</summary>
            public int FrameHeight { get; private set; }

            /// <summary>Current render width.</summary>
            public int FrameWidth { get; private set; }

            /// <summary>Current playback progress [0, 255].</summary>
            public int Progress { get; private set; }

            /// <summary>Clip time for current frame.</summary>
            public double FrameSceneTime { get; private set; }

            /// <summary>In/Out points frames (null if n/a).</summary>
            public IScenePreviewInOutFrames InOutFrames { get; private set; }

            /// <summary>
            /// User clip video properties (n/a for other asset types).
            /// </summary>
            public RenderEngine.Media.VideoProperties UserClipVideoProperties
            {
                get
                {
                    return _previewFrame.UserClipVideoProperties;
                }
            }

            /// <summary>
            /// Creates a new frame to be used with CopyFrame.
            /// </summary>
            /// <returns>New frame</returns>
            public WriteableBitmap CreateFrame()
            {
                if (_previewFrame != null)
                {
                    return _previewFrame.CreateFrame();
                }
                return null;
            }

            /// <summary>
            /// Copy a frame from the internal frame to a provided writeable bitmap.
            /// </summary>
            /// <param name="src">Source frame buffer (one is allocated if it is the wrong resolution)</param>
            /// <returns>true on success, false on error</returns>
            public bool CopyFrame(WriteableBitmap src)
            {
                return (_previewFrame != null) ? _previewFrame.CopyFrame(src) : false;
            }
        }

        /// <summary>
        /// Wrapper for the IN/OUT point frames of a preview frame.
        /// </summary>
        internal class ScenePreviewInOutFrames : IScenePreviewInOutFrames
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="frames">Frames</param>
            public ScenePreviewInOutFrames(IRenderPreviewFrame frames)
            {
                _frames = frames;
            }

            /// <summary>Preview frame holding the IN/OUT images.</summary>
            private IRenderPreviewFrame _frames;

            /// <summary>
            /// Get the image for the IN point.
            /// </summary>
            /// <returns>IN point image</returns>
            public WriteableBitmap GetInFrame()
            {
                if (_frames == null)
                {
                    return null;
                }
                return _frames.GetInImage();
            }

            /// <summary>
            /// Get the image for the OUT point.
            /// </summary>
            /// <returns>OUT point image</returns>
            public WriteableBitmap GetOutFrame()
            {
                if (_frames == null)
                {
                    return null;
                }
                return _frames.GetOutImage();
            }
        }

        #endregion
        #region IScenePreviewJob

        /// <summary>
        /// Rotation (90 degrees steps in clockwise order).
        /// </summary>
        public double Rotation
        {
            set
            {
                if (_previewJob != null)
                {
                    // Fractional values are truncated, e.g. 90.7 becomes 90.
                    _previewJob.SetRotation((int)value);
                }
            }
        }

        /// <summary>
        /// Mirror state.
        /// </summary>
        public bool Mirror
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetMirror(value);
                }
            }
        }

        /// <summary>
        /// Flip state.
        /// </summary>
        public bool Flip
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetFlip(value);
                }
            }
        }

        /// <summary>
        /// In point duration offset from the start of the clip (ignored for non-video clips).
        /// </summary>
        public TIMESPAN InPoint
        {
            set
            {
                // Each point keeps the other's last value, so in and out can be set in either
                // order. The final pair decides the trim.
                UpdateTrim(value, _outPoint);
                UpdatePanScan();
            }
        }

        /// <summary>
        /// Out point duration offset from the start of the clip (ignored for non-video clips).
        /// </summary>
        public TIMESPAN OutPoint
        {
            set
            {
                UpdateTrim(_inPoint, value);
                UpdatePanScan();
            }
        }

        /// <summary>
        /// Text element of a caption, title or mask.
        /// </summary>
        public string Text
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetText(value);
                }
            }
        }

        /// <summary>
        /// Sub-Text element of a caption, title or mask.
        /// </summary>
        public string SubText
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetSubText(value);
                }
            }
        }

        /// <summary>
        /// Custom text color.
        /// </summary>
        public COLOR? TextColor
        {
            set
            {
                _textColor = value;
                UpdateTextColor();
            }
        }

        /// <summary>
        /// Text color override.
        /// </summary>
        public eColorOverride TextColorOverride
        {
            set
            {
                _textColorOverride = value;
                UpdateTextColor();
            }
        }

        /// <summary>
        /// Custom sub-text color.
        /// </summary>
        public COLOR? SubTextColor
        {
            set
            {
                _subTextColor = value;
                UpdateSubTextColor();
            }
        }

        /// <summary>
        /// Sub-text color override.
        /// </summary>
        public eColorOverride SubTextColorOverride
        {
            set
            {
                _subTextColorOverride = value;
                UpdateSubTextColor();
            }
        }

        /// <summary>
        /// Duration of an image or title scene.
        /// </summary>
        public TIMESPAN? ImageDuration
        {
            set
            {
                if ((_previewJob != null) && (_scene != null) && (_minSceneDuration != null))
                {
                    // update render
                    if (value != null)
                    {
                        // Durations below the template minimum are raised to it, e.g. 2s with a 3s
                        // minimum renders 3s.
                        if (value.Value.Duration < _minSceneDuration.Value.Duration)
                        {
                            _previewJob.SetImageDuration(_minSceneDuration.Value.Duration);
                            _sceneDuration = _minSceneDuration.Value;
                        }
                        else
                        {
                            _previewJob.SetImageDuration(value.Value.Duration);
                            _sceneDuration = value.Value;
                        }
                    }
                    else
                    {
                        // Clearing the duration uses the template's recommended length, which is
                        // not checked against the minimum.
                        _previewJob.SetImageDuration(_scene.RecommendedClipDuration.Duration);
                        _sceneDuration = _scene.RecommendedClipDuration;
                    }
                    // Pan-scan keyframes span the scene, so they are rebuilt for the new length.
                    UpdatePanScan();
                }
            }
        }

        /// <summary>
        /// Pan and scan data (main clip only).
        /// </summary>
        public PanScanData PanScan
        {
            set
            {
                _panScanData = value;
                UpdatePanScan();
            }
        }

        /// <summary>
        /// Filter to apply to the main clip.
        /// </summary>
        public FilterFactory Filter
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetFilter(value);
                }
            }
        }

        /// <summary>
        /// Text position offset override (takes any RenderEngine.Styles.TemplateData.PointInt32 as input).
        /// </summary>
        public PointInt32 TextOffsetOverride
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetTextPositionOffsetOverride(value.X, value.Y);
                }
            }
        }

        /// <summary>
        /// SubText position offset override (takes any RenderEngine.Styles.TemplateData.PointInt32 as input).
        /// </summary>
        public PointInt32 SubTextOffsetOverride
        {
            set
            {
                if (_previewJob != null)
                {
                    _previewJob.SetSubTextPositionOffsetOverride(value.X, value.Y);
                }
            }
        }

        /// <summary>
        /// Preview render mode.
        /// </summary>
        public ePreviewRenderMode RenderMode
        {
            get
            {
                if (_previewJob != null)
                {
                    // Any other job mode is reported as Normal.
                    switch (_previewJob.PreviewRenderMode)
                    {
                        case ePreviewRenderFrameMode.Normal: return ePreviewRenderMode.Normal;
                        case ePreviewRenderFrameMode.TrimIn: return ePreviewRenderMode.TrimIn;
                        case ePreviewRenderFrameMode.TrimOut: return ePreviewRenderMode.TrimOut;
                    }
                }
                return ePreviewRenderMode.Normal;
            }

            set
            {
                if (_previewJob != null)
                {
                    switch (value)
                    {
                        case ePreviewRenderMode.TrimIn:
                            _previewJob.PreviewRenderMode = ePreviewRenderFrameMode.TrimIn;
                            break;

                        case ePreviewRenderMode.TrimOut:
                            _previewJob.PreviewRenderMode = ePreviewRenderFrameMode.TrimOut;
                            break;

                        default:
                            _previewJob.PreviewRenderMode = ePreviewRenderFrameMode.Normal;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Text font override.
        /// </summary>
        public TextFormatOverride TextFormatOverride
        {
            set
            {
                // Format and size are stored separately, so setting one keeps the other's current
                // override.
                SetTextFormat(value, _textFontSizeOverride);
            }
        }

        /// <summary>
        /// Text font size (in device independent units).
        /// </summary>
        public int? TextFontSizeOverride
        {
            set
            {
                SetTextFormat(_textFormatOverride, value);
            }
        }

        /// <summary>
        /// Sub-Text font override.
        /// </summary>
        public TextFormatOverride SubTextFormatOverride
        {
            set
            {
                SetSubTextFormat(value, _subTextFontSizeOverride);
            }
        }

        /// <summary>
        /// Sub-Text font size (in device independent units).
        /// </summary>
        public int? SubTextFontSizeOverride
        {
            set
            {
                SetSubTextFormat(_subTextFormatOverride, value);
            }
        }

        /// <summary>
        /// Start rendering of the scene.
        /// Pause/Resume/Close must be called from the UI thread.
        /// </summary>
        /// <returns>true on success</returns>
        public bool Start()
        {
            // Passes this object as the callback, so frames arrive through NewImages.
            return (_previewJob != null) ? _previewJob.StartPreview(this) : false;
        }

        /// <summary>
        /// Pause a job (e.g. window lost focus).
        /// Returns: true on success, false on error.
        /// </summary>
        /// <returns>True if success</returns>
        public bool Pause()
        {
            // With no job, Pause reports success while Start and Resume report failure.
            return (_previewJob != null) ? _previewJob.PausePreview() : true;
        }

        /// <summary>
        /// Resume a paused job (e.g. window got focus).
        /// Returns: true on success, false on error.
        /// </summary>
        /// <returns>True if success</returns>
        public bool Resume()
        {
            return (_previewJob != null) ? _previewJob.ResumePreview() : false;
        }

        /// <summary>
        /// Clean up job.
        /// </summary>
        /// <returns>Awaitable task</returns>
        public async Task CloseAsync()
        {
            if (_previewJob != null)
            {
                await _previewJob.ClosePreviewAsync();
                // Nulling the job makes later setters no-ops and a second close returns at once.
                _previewJob = null;
            }
        }

        #endregion
    }
}
