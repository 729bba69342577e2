/*
 * Describes one scene of a project: the video, image or title it shows, its trim points, speed
 * ranges and volume, caption and subcaption overrides, pan and scale motion, and user clip
 * settings. PanScanData holds the start and end translation and scale for a scene's motion. The
 * factory methods build a scene from a video file, an image file or title text; the parameterless
 * constructor sets the defaults first, and each factory then fills in what its source supplies.
 * The copy constructor duplicates a scene and rebuilds its nested pan, format and speed range
 * objects, and the project data copies its scenes through it.
 */
using RenderEngine.Media;
using RenderEngine.Styles.TemplateData;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Windows.Storage;
using Windows.Storage.Streams;
using System.Threading.Tasks;

namespace RenderEngine.Styles.UserData
{
    public class PanScanData
    {
        public PointInt32 StartTranslation { get; set; }
        public double StartScale { get; set; }

        public PointInt32 EndTranslation { get; set; }
        public double EndScale { get; set; }

        /// <summary>
        /// Starts with no translation and a scale of 1.0 at both ends, so the start and end are the
        /// same and nothing changes between them.
        /// </summary>
        public PanScanData()
        {
            this.StartTranslation = new PointInt32(0, 0);
            this.StartScale = 1.0;
            this.EndTranslation = new PointInt32(0, 0);
            this.EndScale = 1.0;
        }

        public PanScanData(PanScanData src)
        {
            this.StartTranslation = src.StartTranslation;
            this.StartScale = src.StartScale;
            this.EndTranslation = src.EndTranslation;
            this.EndScale = src.EndScale;
        }
    }

    public class UserSceneData
    {
        [XmlAttribute]
        public eSceneAssetType AssetType { get; set; }

        [XmlAttribute]
        public string FilePath { get; set; }

        /// <summary>
        /// XmlSerializer skips this property, so after loading only FilePath is set and File is
        /// null.
        /// </summary>
        [XmlIgnore]
        public StorageFile File { get; set; }

        public SizeInt32 Resolution { get; set; }

        [XmlAttribute]
        public double Rotation { get; set; }

        public TIMESPAN Length { get; set; }

        public TIMESPAN InPoint { get; set; }

        public TIMESPAN OutPoint { get; set; }

        public int Volume { get; set; }

        public List<SPEEDTIMERANGE> SpeedRanges { get; set; }

        [XmlAttribute]
        public string Caption { get; set; }

        [XmlAttribute]
        public string SubCaption { get; set; }

        public COLOR? CaptionColor { get; set; }

        public eColorOverride CaptionColorOverride { get; set; }

        public TextFormatOverride CaptionTextFormatOverride { get; set; }

        public int? CaptionFontSizeOverride { get; set; }

        public PointInt32? CaptionPositionOffsetPixels { get; set; }

        public COLOR? SubCaptionColor { get; set; }

        public eColorOverride SubCaptionColorOverride { get; set; }

        public TextFormatOverride SubCaptionTextFormatOverride { get; set; }

        public int? SubCaptionFontSizeOverride { get; set; }

        public PointInt32? SubCaptionPositionOffsetPixels { get; set; }

        /// <summary>
        /// Stays null from the constructor and from all three factory methods; the copy constructor
        /// passes it on unchanged.
        /// </summary>
        public TIMESPAN? ImageDuration { get; set; }

        public PanScanData PanScan { get; set; }

        public int AudioTrackVolume { get; set; }

        public uint? UserClipFilterIdOverride { get; set; }

        public double UserClipSpeed { get; set; }

        public bool FlipUserClip { get; set; }

        public bool MirrorUserClip { get; set; }

        /// <summary>
        /// Used by XmlSerializer and by each factory method, whose object initializers run after
        /// it, so members they don't set, such as PanScan, ImageDuration and UserClipSpeed, keep
        /// the values given here.
        /// </summary>
        public UserSceneData()
        {
            this.AssetType = eSceneAssetType.None;
            this.InPoint = new TIMESPAN() { Duration = 0 };
            this.OutPoint = new TIMESPAN() { Duration = 0 };
            this.Length = new TIMESPAN() { Duration = 0 };
            this.Volume = 100;
            this.AudioTrackVolume = 100;
            this.PanScan = null;
            this.ImageDuration = null;

            this.CaptionColor = null;
            this.CaptionColorOverride = eColorOverride.Default;
            this.SubCaptionColor = null;
            this.SubCaptionColorOverride = eColorOverride.Default;

            this.MirrorUserClip = false;
            this.FlipUserClip = false;
            this.UserClipFilterIdOverride = null;
            this.UserClipSpeed = 1.0;
            // An empty list rather than null, so image and title scenes have no speed ranges,
            // while the video factory replaces this list with its own.
            this.SpeedRanges = new List<SPEEDTIMERANGE>();
        }

        /// <summary>
        /// Copies src member by member. File is shared, so both scenes refer to the same
        /// StorageFile object.
        /// </summary>
        public UserSceneData(UserSceneData src)
        {
            this.AssetType = src.AssetType;
            this.FilePath = src.FilePath;
            this.File = src.File;
            this.Resolution = src.Resolution;
            this.Rotation = src.Rotation;

            this.Length = src.Length;
            this.InPoint = src.InPoint;
            this.OutPoint = src.OutPoint;
            this.Volume = src.Volume;

            this.Caption = src.Caption;
            this.SubCaption = src.SubCaption;
            this.CaptionColor = src.CaptionColor;
            this.CaptionColorOverride = src.CaptionColorOverride;

            this.SubCaptionColor = src.SubCaptionColor;
            this.SubCaptionColorOverride = src.SubCaptionColorOverride;

            this.ImageDuration = src.ImageDuration;

            this.AudioTrackVolume = src.AudioTrackVolume;

            this.UserClipFilterIdOverride = src.UserClipFilterIdOverride;
            this.UserClipSpeed = src.UserClipSpeed;
            this.FlipUserClip = src.FlipUserClip;
            this.MirrorUserClip = src.MirrorUserClip;

            this.CaptionPositionOffsetPixels = src.CaptionPositionOffsetPixels;
            this.SubCaptionPositionOffsetPixels = src.SubCaptionPositionOffsetPixels;

            this.CaptionFontSizeOverride = src.CaptionFontSizeOverride;
            this.SubCaptionFontSizeOverride = src.SubCaptionFontSizeOverride;

            // Null overrides, pan data and speed range lists stay null in the copy, because the
            // parameterless constructor's defaults are not applied here.
            if (src.CaptionTextFormatOverride != null) { this.CaptionTextFormatOverride = new TextFormatOverride(src.CaptionTextFormatOverride); };
            if (src.SubCaptionTextFormatOverride != null) { this.SubCaptionTextFormatOverride = new TextFormatOverride(src.SubCaptionTextFormatOverride); };

            if(src.PanScan != null) { this.PanScan = new PanScanData(src.PanScan); }
            // The new list holds the same SPEEDTIMERANGE elements in the same order, so adding or
            // removing ranges in the copy leaves src's list unchanged.
            if (src.SpeedRanges != null) { this.SpeedRanges = new List<SPEEDTIMERANGE>(src.SpeedRanges); };
        }

        /// <summary>
        /// Reads the video's size and duration, then builds a scene trimmed to the whole clip:
        /// InPoint 0, OutPoint and Length equal to the duration, volume 100 and empty caption text.
        /// </summary>
        public static async Task<UserSceneData> CreateFromVideoFileAsync(StorageFile videoFile)
        {
            VideoProperties videoProperties = await MediaHelper.GetVideoPropertiesAsync(videoFile);
            UserSceneData userSceneData = new UserSceneData()
            {
                AssetType = eSceneAssetType.Video,
                FilePath = videoFile.Path,
                File = videoFile,
                Resolution = new SizeInt32(videoProperties.Width, videoProperties.Height),
                Rotation = 0f,

                Length = new TIMESPAN() { Duration = videoProperties.Duration },
                InPoint = new TIMESPAN() { Duration = 0 },
                OutPoint = new TIMESPAN() { Duration = videoProperties.Duration },

                Volume = 100,
                Caption = "",
                SubCaption = ""
            };
            // Set after the initializer because an object initializer cannot read members of the
            // object it is building. The result is one range from InPoint to OutPoint at speed
            // 1.0; for example, a clip of duration D gives the single range 0 to D.
            userSceneData.SpeedRanges = new List<SPEEDTIMERANGE>() { new SPEEDTIMERANGE( userSceneData.InPoint, userSceneData.OutPoint, 1.0 ) };

            return (userSceneData);
        }

        /// <summary>
        /// Builds an image scene sized from the oriented pixel width and height. Its length and
        /// trim points are all zero, its volume is 0, and it keeps the empty speed range list.
        /// </summary>
        public static async Task<UserSceneData> CreateFromImageFileAsync(StorageFile imageFile)
        {
            ImageProperties imageProperties = await MediaHelper.GetImagePropertiesAsync(imageFile);
            return new UserSceneData()
            {
                AssetType = eSceneAssetType.Image,
                FilePath = imageFile.Path,
                File = imageFile,
                Resolution = new SizeInt32(imageProperties.OrientedPixelWidth, imageProperties.OrientedPixelHeight),
                Rotation = 0f,

                Length = new TIMESPAN() { Duration = 0 },
                InPoint = new TIMESPAN() { Duration = 0 },
                OutPoint = new TIMESPAN() { Duration = 0 },

                Volume = 0,
                Caption = "",
                SubCaption = ""
            };
        }

        /// <summary>
        /// Builds a title scene with no file, a zero size, zero timings and zero volume, and stores
        /// title and subtitle as its caption and subcaption.
        /// </summary>
        public static UserSceneData CreateTitle( string title, string subtitle )
        {
            return new UserSceneData()
            {
                AssetType = eSceneAssetType.Title,
                FilePath = string.Empty,
                File = null,
                Resolution = new SizeInt32( 0, 0 ), 
                Rotation = 0f,

                Length = new TIMESPAN() { Duration = 0 },
                InPoint = new TIMESPAN() { Duration = 0 },
                OutPoint = new TIMESPAN() { Duration = 0 },

                Volume = 0,
                Caption = title,
                SubCaption = subtitle
            };
        }
    }
}
