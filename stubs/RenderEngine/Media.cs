// Stands in for the maker's native RenderEngine SDK, namespace RenderEngine.Media: sizes, rates, resolutions,
// and the media properties, which MediaHelper reads from the file through Windows.Storage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Globalization.Fonts;
using Windows.Storage;
using Windows.Storage.FileProperties;

namespace RenderEngine.Media
{
    public struct Size
    {
        public uint Width { get; set; }
        public uint Height { get; set; }
    }

    public struct Ratio
    {
        public uint Numerator { get; set; }
        public uint Denominator { get; set; }
    }

    public enum AudioBitRate { AAC_96, AAC_128, AAC_160, AAC_192 }

    public enum VideoResolution
    {
        _128x72, _256x144, _384x216, _512x288, _640x360, _768x432, _832x468, _896x504, _960x540, _1024x576, _1152x648,
        _1280x720, _1408x792, _1536x864, _1664x936, _1792x1008, _1920x1080, _2560x1440, _3840x2160, _7680x4320
    }

    public static class MediaType
    {
        public static Size ResolutionToSize(VideoResolution resolution)
        {
            var wh = resolution.ToString().TrimStart('_').Split('x');
            return new Size { Width = uint.Parse(wh[0]), Height = uint.Parse(wh[1]) };
        }

        public static bool ResolutionFromWidthHeight(uint width, uint height, out VideoResolution resolution)
        {
            return Enum.TryParse("_" + width + "x" + height, out resolution);
        }
    }

    public class VideoProperties
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public long Duration { get; set; }
        public Ratio FrameRate { get; set; }
    }

    public class ImageProperties
    {
        public int OrientedPixelWidth { get; set; }
        public int OrientedPixelHeight { get; set; }
    }

    public class AudioProperties
    {
        public long Duration { get; set; }
    }

    public static class MediaHelper
    {
        private const string FrameRateProperty = "System.Video.FrameRate";  // frames per 1000 seconds

        public static async Task<VideoProperties> GetVideoPropertiesAsync(StorageFile file)
        {
            var video = await file.Properties.GetVideoPropertiesAsync();
            var extra = await file.Properties.RetrievePropertiesAsync(new[] { FrameRateProperty });
            object frameRate;
            extra.TryGetValue(FrameRateProperty, out frameRate);
            return new VideoProperties
            {
                Width = (int)video.Width,
                Height = (int)video.Height,
                Duration = video.Duration.Ticks,
                FrameRate = (frameRate is uint && (uint)frameRate > 0) ? new Ratio { Numerator = (uint)frameRate, Denominator = 1000 } : new Ratio { Numerator = 30, Denominator = 1 }
            };
        }

        public static async Task<ImageProperties> GetImagePropertiesAsync(StorageFile file)
        {
            var image = await file.Properties.GetImagePropertiesAsync();
            bool turned = image.Orientation == PhotoOrientation.Rotate90 || image.Orientation == PhotoOrientation.Rotate270 ||
                          image.Orientation == PhotoOrientation.Transpose || image.Orientation == PhotoOrientation.Transverse;
            return new ImageProperties
            {
                OrientedPixelWidth = (int)(turned ? image.Height : image.Width),
                OrientedPixelHeight = (int)(turned ? image.Width : image.Height)
            };
        }

        public static async Task<AudioProperties> GetAudioPropertiesAsync(StorageFile file)
        {
            var music = await file.Properties.GetMusicPropertiesAsync();
            return new AudioProperties { Duration = music.Duration.Ticks };
        }
    }

    public class FontConfiguration
    {
        public int FontWeight { get; set; }   // DirectWrite values
        public int FontStyle { get; set; }
        public int FontStretch { get; set; }
    }

    public class FontFamilyInfo
    {
        public string FontFamilyName { get; set; }
        public IEnumerable<FontConfiguration> Configurations { get; set; }
    }

    public static class FontEnumerator
    {
        // the fonts that the system recommends for the language
        public static IEnumerable<FontFamilyInfo> EnumerateSystemFonts(string languageCode)
        {
            var group = new LanguageFontGroup(languageCode);
            var fonts = new[]
            {
                group.UITextFont, group.UIHeadingFont, group.UITitleFont, group.UICaptionFont, group.UINotificationHeadingFont,
                group.TraditionalDocumentFont, group.ModernDocumentFont, group.DocumentHeadingFont, group.FixedWidthTextFont,
                group.DocumentAlternate1Font, group.DocumentAlternate2Font
            };
            return fonts.Where(o => o != null).GroupBy(o => o.FontFamily).Select(o => new FontFamilyInfo
            {
                FontFamilyName = o.Key,
                Configurations = o.Select(c => new FontConfiguration { FontWeight = c.FontWeight.Weight, FontStyle = (int)c.FontStyle, FontStretch = (int)c.FontStretch }).ToList()
            }).ToList();
        }
    }
}
