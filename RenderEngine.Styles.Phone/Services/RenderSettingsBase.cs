/*
 * Holds render settings shared by the cleaner presets, mostly as pass-through properties over one
 * EdlRenderSettings instance, plus an audio bit rate stored separately. GetEdlRenderSettings
 * merges that bit rate into the EDL settings at hand-off. When the bit rate is Default, it picks
 * one from the quality tier that the resolution fits. The Convert and TryConvert helpers map
 * between the public enums and the engine enums.
 */
using RenderEngine.EDL;
using RenderEngine.Media;
using RenderEngine.Styles.Common;
using System;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Base rendersettings
    /// </summary>
    public abstract class RenderSettingsBase : DisposeBase
    {
        /// <summary>
        /// Subclass presets write into this instance, and GetEdlRenderSettings returns this same
        /// reference.
        /// </summary>
        protected EdlRenderSettings _edlRenderSettings = new EdlRenderSettings();
        /// <summary>
        /// This value is kept apart from the EDL settings and only written into them by
        /// GetEdlRenderSettings.
        /// </summary>
        private eAudioBitRate _audioBitRate;

        /// <summary>
        /// Constructor
        /// </summary>
        protected RenderSettingsBase()
        {
        }

        /// <summary>
        /// The video frame rate
        /// </summary>
        public Ratio FrameRateRatio
        {
            get { return _edlRenderSettings.FrameRate; }
            set { _edlRenderSettings.FrameRate = value; }
        }

        /// <summary>
        /// Influence qualaity and speed
        /// </summary>
        public eRenderMode RenderMode
        {
            get { return Convert(_edlRenderSettings.RenderMode); }
            // Unrecognized render modes map to HighQualityRender in both directions, so such
            // values do not survive a round trip.
            set { _edlRenderSettings.RenderMode = Convert(value); }
        }

        /// <summary>
        /// The audio bit rate
        /// </summary>
        public eAudioBitRate AudioBitRate 
        { 
            get { return _audioBitRate; } 
            set { _audioBitRate = value; } 
        }

        /// <summary>
        /// Enable soft-clipping of audio
        /// </summary>
        public bool SoftClippingEnabled 
        { 
            get { return _edlRenderSettings.SoftClippingEnabled; } 
            set { _edlRenderSettings.SoftClippingEnabled = value; } 
        }

        /// <summary>
        /// Adjust the audio soft-clipping threshold
        /// </summary>
        public float SoftClippingThresholdDb 
        { 
            get { return _edlRenderSettings.SoftClippingThresholdDb; } 
            set { _edlRenderSettings.SoftClippingThresholdDb = value; } 
        }

        /// <summary>
        /// Gets the edl rendersettings for the underlying cleaner
        /// </summary>
        internal EdlRenderSettings GetEdlRenderSettings(bool cleaner)
        {
            // A local copy is used so that Default stays in the field and the choice is derived
            // again from the resolution on every call.
            eAudioBitRate audioBitRate = _audioBitRate;

            if (audioBitRate == eAudioBitRate.Default)
            {
                // Get the smallest dimension
                uint smallestDim = Math.Min(_edlRenderSettings.Resolution.Width, _edlRenderSettings.Resolution.Height);
                var tempSettings = new EdlRenderSettings();
                tempSettings.SetLowQualityDefaults();

                // Tiers are tried from low to high, comparing the smaller output dimension with
                // each tier's height. For a 640x640 output the value 640 is compared with the low
                // tier first, then the medium tier. If it fits neither, the high tier's bit rate
                // is used.
                if (smallestDim <= tempSettings.Resolution.Height)
                {
                    audioBitRate = Convert(tempSettings.AudioBitRate);
                }
                else
                {
                    tempSettings.SetMediumQualityDefaults();
                    if (smallestDim <= tempSettings.Resolution.Height)
                    {
                        audioBitRate = Convert(tempSettings.AudioBitRate);
                    }
                    else
                    {
                        tempSettings.SetHighQualityDefaults();
                        audioBitRate = Convert(tempSettings.AudioBitRate);
                    }
                }
            }

            global::RenderEngine.Media.AudioBitRate bitRate;
            // This fails only if audioBitRate is still Default or unlisted, which happens when the
            // tier's engine bit rate has no public mapping.
            if (!TryConvert(audioBitRate, out bitRate))
            {
                throw new InvalidOperationException("Invalid audio bit rate");
            }
            
            // The chosen rate overwrites whatever the last preset stored in the EDL settings.
            _edlRenderSettings.AudioBitRate = bitRate;
            return _edlRenderSettings;
        }

        /// <summary>
        /// Estimates the size of the video file in megabytes
        /// </summary>
        internal double EstimateFileSizeMB(TimeSpan duration)
        {
            // The estimate uses the EDL audio bit rate, which comes from the last preset or the
            // last GetEdlRenderSettings call, not necessarily the AudioBitRate property.
            return _edlRenderSettings.EstimateFileSizeMB(duration);
        }

        internal eRenderMode Convert(eEdlRenderMode value)
        {
            switch (value)
            {
                case eEdlRenderMode.Preview: return eRenderMode.Preview;
                case eEdlRenderMode.QuickRender: return eRenderMode.QuickRender;
                case eEdlRenderMode.HighQualityRender:
                default: return eRenderMode.HighQualityRender;
            }
        }

        internal eEdlRenderMode Convert(eRenderMode value)
        {
            switch (value)
            {
                case eRenderMode.Preview: return eEdlRenderMode.Preview;
                case eRenderMode.QuickRender: return eEdlRenderMode.QuickRender;
                case eRenderMode.HighQualityRender:
                default: return eEdlRenderMode.HighQualityRender;
            }
        }

        /// <summary>
        /// Engine bit rates not listed here map to Default, which GetEdlRenderSettings then
        /// resolves from the resolution.
        /// </summary>
        protected eAudioBitRate Convert(global::RenderEngine.Media.AudioBitRate value)
        {
            switch (value)
            {
                case global::RenderEngine.Media.AudioBitRate.AAC_96: return eAudioBitRate.AAC_96;
                case global::RenderEngine.Media.AudioBitRate.AAC_128: return eAudioBitRate.AAC_128;
                case global::RenderEngine.Media.AudioBitRate.AAC_160: return eAudioBitRate.AAC_160;
                case global::RenderEngine.Media.AudioBitRate.AAC_192: return eAudioBitRate.AAC_192;
                default: return eAudioBitRate.Default;
            }
        }

        private bool TryConvert(eAudioBitRate value, out global::RenderEngine.Media.AudioBitRate bitRate)
        {
            switch (value)
            {
                case eAudioBitRate.AAC_96:
                    bitRate = global::RenderEngine.Media.AudioBitRate.AAC_96;
                    return true;

                case eAudioBitRate.AAC_128:
                    bitRate = global::RenderEngine.Media.AudioBitRate.AAC_128;
                    return true;

                case eAudioBitRate.AAC_160:
                    bitRate = global::RenderEngine.Media.AudioBitRate.AAC_160;
                    return true;

                case eAudioBitRate.AAC_192:
                    bitRate = global::RenderEngine.Media.AudioBitRate.AAC_192;
                    return true;

                default:
                    // The out parameter must be assigned on every path, so the default branch sets
                    // AAC 192 but still reports failure.
                    bitRate = global::RenderEngine.Media.AudioBitRate.AAC_192;
                    return false;
            }
        }
    }
}
