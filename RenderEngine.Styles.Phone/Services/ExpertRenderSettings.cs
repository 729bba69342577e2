using System;
using System.Linq;
using RenderEngine.EDL;
using RenderEngine.Media;
using RenderEngine.Styles.Common;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Contains the extended rendering settings used when generating montages.
    /// </summary>
    public class ExpertRenderSettings : DisposeBase
    {
        /// <summary>
        /// Every property except AudioBitRate reads and writes straight through to these EDL
        /// settings.
        /// </summary>
        private EdlExpertRenderSettings _edlRenderSettings; 
        /// <summary>
        /// This is kept apart from the EDL settings because Default has no EDL equivalent. It is
        /// resolved against the resolution only in GetEdlRenderSettings.
        /// </summary>
        private eAudioBitRate _audioBitRate; 

        #region Properties and Accessors

        /// <summary>
        /// Gets or sets the resolution option.
        /// </summary>
        public eRenderResolution Resolution
        {
            get
            {
                VideoResolution resolutionValue;
                // The stored width and height are mapped back to a named resolution; the setter
                // stores only the size.
                MediaType.ResolutionFromWidthHeight(_edlRenderSettings.Resolution.Width, _edlRenderSettings.Resolution.Height, out resolutionValue);
                return RenderSettings.Convert(resolutionValue);
            }
            set
            {
                RenderEngine.Media.Size size = MediaType.ResolutionToSize(RenderSettings.Convert(value));
                _edlRenderSettings.Resolution = size;
            }
        }

        /// <summary>
        /// Gets or sets the frame rate as an integer approximation.
        /// </summary>
        public int FrameRate
        {
            get
            {
                double frameRateDouble = (double)_edlRenderSettings.FrameRate.Numerator / (double)_edlRenderSettings.FrameRate.Denominator;
                // This rounds half up, e.g. 30000/1001 (29.97) gives 30, and 24000/1001 (23.976)
                // gives 24.
                return (int)(frameRateDouble + 0.5);
            }
            set
            {
                // The setter stores value/1, so a fractional rate such as 30000/1001 can only be
                // set through FrameRateRatio.
                _edlRenderSettings.FrameRate = new RenderEngine.Media.Ratio() { Numerator = (uint)value, Denominator = 1 };
            }
        }

        /// <summary>
        /// Gets or sets the exact frame rate.
        /// </summary>
        public RenderEngine.Media.Ratio FrameRateRatio
        {
            get { return _edlRenderSettings.FrameRate; }
            set { _edlRenderSettings.FrameRate = value; }
        }
        
        /// <summary>
        /// Gets or sets the output encoding bit rate expressed in
        /// megabits per second. See the Encoding bit rates table for
        /// typical values used. Setting this value to 0 causes the system
        /// to estimate an appropriate bit rate.
        /// </summary>
        public double MegaBitPerSecond
        {
            get { return _edlRenderSettings.MegaBitPerSecond; }
            set { _edlRenderSettings.MegaBitPerSecond = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether line anti-aliasing is to be performed when rendering vector assets.
        /// </summary>
        public eAntiAliaMode AntiAliasMode
        {
            get { return Convert(_edlRenderSettings.AntiAliasMode); }
            set { _edlRenderSettings.AntiAliasMode = Convert(value); }
        }

        /// <summary>
        /// Gets or sets the level of interpolation to be performed when scaling a video primitive.
        /// </summary>
        public eInterpolationMode InterpolationMode
        {
            get { return Convert(_edlRenderSettings.InterpolationMode); }
            set { _edlRenderSettings.InterpolationMode = Convert(value); }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether to show an overlay which details rendered scene metadata
        /// uch as the filenames of the rendered clips.
        /// </summary>
        public bool DebugOverlay
        {
            get { return _edlRenderSettings.DebugOverlay; }
            set { _edlRenderSettings.DebugOverlay = value; }
        }

        /// <summary>
        /// Gets or sets the profile of the video encoder.
        /// </summary>
        public eEncoderProfile EncoderProfile
        {
            get { return Convert(_edlRenderSettings.EncoderProfile); }
            set { _edlRenderSettings.EncoderProfile = Convert(value); }
        }

        /// <summary>
        /// Gets or sets the rate control of the video encoder.
        /// </summary>
        public eEncoderRateControl EncoderRateControl
        {
            get { return Convert(_edlRenderSettings.EncoderRateControl); }
            set { _edlRenderSettings.EncoderRateControl = Convert(value); }
        }

        /// <summary>
        /// Gets or sets the quality level of the video encoder. This
        /// property only applies when the encoder's rate control is 
        /// set to <see cref="eEncoderRateControl.Quality"/>."/>
        /// </summary>
        public uint EncoderQuality
        {
            get { return _edlRenderSettings.EncoderQuality; }
            set { _edlRenderSettings.EncoderQuality = value; }
        }

        /// <summary>
        /// Gets or sets the rate at which audio is encoded.
        /// </summary>
        public eAudioBitRate AudioBitRate
        {
            get { return _audioBitRate; }
            set { _audioBitRate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether soft clipping is enabled.
        /// </summary>
        public bool SoftClippingEnabled
        {
            get { return _edlRenderSettings.SoftClippingEnabled; }
            set { _edlRenderSettings.SoftClippingEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the volume threshold before audio is soft-clipped. Volume is specified in decibels.
        /// Has no effect if soft clipping is not enabled.
        /// </summary>
        public float SoftClippingThresholdDb
        {
            get { return _edlRenderSettings.SoftClippingThresholdDb; }
            set { _edlRenderSettings.SoftClippingThresholdDb = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Populates the <see cref="MegaBitPerSecond"/> property with an appropriate value
        /// based on the current configuration.
        /// </summary>
        public void CalculateMegaBitsPerSecond()
        {
            _edlRenderSettings.CalculateMegaBitPerSecond();
        }
        
        /// <summary>
        /// Sets the rendering settings to the preview quality defaults.
        /// </summary>
        public void SetPreviewQualityDefaults()
        {
            // Each preset copies its audio bit rate into the separate field too, because
            // GetEdlRenderSettings overwrites the EDL audio bit rate from that field.
            _edlRenderSettings.SetPreviewQualityDefaults();
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Sets the rendering settings to the low quality defaults.
        /// </summary>
        public void SetLowQualityDefaults()
        {
            _edlRenderSettings.SetLowQualityDefaults();
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Sets the rendering settings to the medium quality defaults.
        /// </summary>
        public void SetMediumQualityDefaults()
        {
            _edlRenderSettings.SetMediumQualityDefaults();
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        /// <summary>
        /// Sets the rendering settings to the high quality defaults.
        /// </summary>
        public void SetHighQualityDefaults()
        {
            _edlRenderSettings.SetHighQualityDefaults();
            AudioBitRate = Convert(_edlRenderSettings.AudioBitRate);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpertRenderSettings"/> class.
        /// </summary>
        public ExpertRenderSettings()
        {
            _edlRenderSettings = new EdlExpertRenderSettings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpertRenderSettings"/> class by copying another.
        /// </summary>
        /// <param name="src">The value to copy.</param>
        public ExpertRenderSettings(ExpertRenderSettings src)
        {
            // New EDL settings are built from src's instead of sharing src's instance.
            _edlRenderSettings = new EdlExpertRenderSettings(src._edlRenderSettings);
            _audioBitRate = src._audioBitRate;
        }

        #endregion

        #region Internal Methods

        internal EdlExpertRenderSettings GetEdlRenderSettings(bool cleaner)
        {            
            // An explicit bit rate is used as is; only Default is derived from the output size.
            eAudioBitRate audioBitRate = _audioBitRate;
            if(audioBitRate == eAudioBitRate.Default)
            {
                // Figure out the default audio bit rate to use depending on the resolution used.
                uint minResolution = Math.Min(_edlRenderSettings.Resolution.Width, _edlRenderSettings.Resolution.Height);

                // These preset objects are only read for their heights and bit rates; the wrapped
                // settings are untouched.
                EdlRenderSettings settingsLow = new EdlRenderSettings();
                settingsLow.SetLowQualityDefaults();
                // Compared against the low preset height, then the medium one; anything larger
                // gets the high preset's audio bit rate.
                if(minResolution <= settingsLow.Resolution.Height)
                {
                    audioBitRate = Convert(settingsLow.AudioBitRate);
                }
                else
                {
                    EdlRenderSettings settingsMedium = new EdlRenderSettings();
                    settingsMedium.SetMediumQualityDefaults();
                    if(minResolution <= settingsMedium.Resolution.Height)
                    {
                        audioBitRate = Convert(settingsMedium.AudioBitRate);
                    }
                    else
                    {
                        EdlRenderSettings settingsHigh = new EdlRenderSettings();
                        settingsHigh.SetHighQualityDefaults();
                        audioBitRate = Convert(settingsHigh.AudioBitRate);
                    }
                }
            }

            RenderEngine.Media.AudioBitRate bitRate;
            // This fails when the resolved value is still Default, i.e. a preset bit rate outside
            // the four AAC rates.
            if(!TryConvert(audioBitRate, out bitRate))
            {
                // Throwing an exception here will break the rendering directly instead of waiting for a false return value.
                throw new InvalidOperationException("Invalid audio bit rate");
            }

            // The wrapped instance itself is returned and altered. _audioBitRate keeps Default, so
            // it is resolved again on every call.
            _edlRenderSettings.AudioBitRate = bitRate;                       
            return _edlRenderSettings;
        }

        internal double EstimateFileSizeMB(TimeSpan duration)
        {
            return _edlRenderSettings.EstimateFileSizeMB(duration);
        }

        #endregion
        #region Implementation
        /// <summary>
        /// Each converter pair maps the enums one to one. Unknown values fall to the last case:
        /// NearestNeighbor, Disabled, High or Quality.
        /// </summary>
        private eInterpolationMode Convert(eEdlInterpolationMode value)
        {
            switch(value)
            {
                case eEdlInterpolationMode.Cubic: return eInterpolationMode.Cubic;
                case eEdlInterpolationMode.HighQualityCubic: return eInterpolationMode.HighQualityCubic;
                case eEdlInterpolationMode.Linear : return eInterpolationMode.Linear;
                case eEdlInterpolationMode.NearestNeighbor: default : return eInterpolationMode.NearestNeighbor;
            }
        }

        private eEdlInterpolationMode Convert(eInterpolationMode value)
        {
            switch (value)
            {
                case eInterpolationMode.Cubic: return eEdlInterpolationMode.Cubic;
                case eInterpolationMode.HighQualityCubic: return eEdlInterpolationMode.HighQualityCubic;
                case eInterpolationMode.Linear: return eEdlInterpolationMode.Linear;
                case eInterpolationMode.NearestNeighbor: default: return eEdlInterpolationMode.NearestNeighbor;
            }
        }

        private eAntiAliaMode Convert(eEdlAntiAliaMode value)
        {
            switch (value)
            {
                case eEdlAntiAliaMode.Enabled: return eAntiAliaMode.Enabled;
                case eEdlAntiAliaMode.Disabled: default: return eAntiAliaMode.Disabled;
            }
        }

        private eEdlAntiAliaMode Convert(eAntiAliaMode value)
        {
            switch (value)
            {
                case eAntiAliaMode.Enabled: return eEdlAntiAliaMode.Enabled;
                case eAntiAliaMode.Disabled: default: return eEdlAntiAliaMode.Disabled;
            }
        }

        private eEdlEncoderProfile Convert(eEncoderProfile value)
        {
            switch (value)
            {
                case eEncoderProfile.Base: return eEdlEncoderProfile.Base;
                case eEncoderProfile.Main: return eEdlEncoderProfile.Main;
                case eEncoderProfile.High: default: return eEdlEncoderProfile.High;
            }
        }

        private eEncoderProfile Convert(eEdlEncoderProfile value)
        {
            switch (value)
            {
                case eEdlEncoderProfile.Base: return eEncoderProfile.Base;
                case eEdlEncoderProfile.Main: return eEncoderProfile.Main;
                case eEdlEncoderProfile.High: default: return eEncoderProfile.High;
            }
        }

        private eEdlEncoderRateControl Convert(eEncoderRateControl value)
        {
            switch (value)
            {
                case eEncoderRateControl.ConstantBitRate: return eEdlEncoderRateControl.ConstantBitRate;
                case eEncoderRateControl.VariableBitRate: return eEdlEncoderRateControl.VariableBitRate;
                case eEncoderRateControl.PeakVariableBitRate: return eEdlEncoderRateControl.PeakVariableBitRate;
                case eEncoderRateControl.Quality: default: return eEdlEncoderRateControl.Quality;
            }
        }
       
        private eEncoderRateControl Convert(eEdlEncoderRateControl value)
        {
            switch (value)
            {
                case eEdlEncoderRateControl.ConstantBitRate: return eEncoderRateControl.ConstantBitRate;
                case eEdlEncoderRateControl.VariableBitRate: return eEncoderRateControl.VariableBitRate;
                case eEdlEncoderRateControl.PeakVariableBitRate: return eEncoderRateControl.PeakVariableBitRate;
                case eEdlEncoderRateControl.Quality: default: return eEncoderRateControl.Quality;
            }
        }
        
        /// <summary>
        /// Any EDL bit rate other than the four AAC rates becomes Default.
        /// </summary>
        private eAudioBitRate Convert(RenderEngine.Media.AudioBitRate value)
        {
            switch (value)
            {
                case RenderEngine.Media.AudioBitRate.AAC_96: return eAudioBitRate.AAC_96;
                case RenderEngine.Media.AudioBitRate.AAC_128: return eAudioBitRate.AAC_128;
                case RenderEngine.Media.AudioBitRate.AAC_160: return eAudioBitRate.AAC_160;
                case RenderEngine.Media.AudioBitRate.AAC_192: return eAudioBitRate.AAC_192;
                default: return eAudioBitRate.Default;
            }
        }

        private bool TryConvert(eAudioBitRate value, out RenderEngine.Media.AudioBitRate bitRate)
        {
            switch (value)
            {
                // Default and any other value fall through to the failure path.
                case eAudioBitRate.AAC_96: bitRate = RenderEngine.Media.AudioBitRate.AAC_96; return true;
                case eAudioBitRate.AAC_128: bitRate = RenderEngine.Media.AudioBitRate.AAC_128; return true;
                case eAudioBitRate.AAC_160: bitRate = RenderEngine.Media.AudioBitRate.AAC_160; return true;
                case eAudioBitRate.AAC_192: bitRate = RenderEngine.Media.AudioBitRate.AAC_192; return true;
            }

            // AAC_192 is assigned only because an out parameter must be set; callers must check
            // the return value and ignore it on false.
            bitRate = RenderEngine.Media.AudioBitRate.AAC_192;
            return false;
        }
        #endregion

    }
}
