/*
 * Models the moods of a style. A MoodSet lists the moods together with filter, mask and asset
 * nicknames. Each MoodDefinition carries localized names, three colours, a thumbnail and video
 * preview files, a list of filters, asset and mask lists, and an audio track.
 */
using System.Collections.Generic;

namespace RenderEngine.Styles.TemplateData
{
    public class MoodSet
    {
        public List<MoodDefinition> Moods { get; set; }
        public List<string> FilterNickNames { get; set; }
        public List<AssetNickname> MaskNickNames { get; set; }
        public List<AssetNickname> AssetNickNames { get; set; }
    }

    public class MoodDefinition
    {
        public List<LocalizedString> LocalizedDisplayName { get; set; }

        public COLOR Color1 { get; set; }
        public COLOR Color2 { get; set; }
        public COLOR Color3 { get; set; }

        public string ThumbnailPath { get; set; }
        public string SmallVideoPreviewFileName { get; set; }
        public string LargeVideoPreviewFileName { get; set; }

        public List<FilterDefinition> Filters { get; set; }

        public AssetList Assets { get; set; }
        public AssetList Masks { get; set; }

        public AudioTrack AudioTrack { get; set; }
    }
}
