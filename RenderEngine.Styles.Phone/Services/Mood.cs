/*
 * Holds one mood of a style for display: name, index, thumbnail, audio track, protection flag,
 * three colors and preview video paths. The parameterless constructor leaves every path null and
 * the protection flag false. The other constructor copies a mood definition and turns its relative
 * file names into paths under the given style folder.
 */
using System.IO;
using Windows.Storage;
using Windows.Storage.Streams;

namespace RenderEngine.Styles.Services {
	public class Mood : IMood {
		public string DisplayName { get; set; }
		public int Index { get; set; }
		public string ThumbnailPath { get; set; }
		public string AudioTrackPath { get; set; }
		public bool AudioTrackProtected { get; set; }
		public RenderEngine.Styles.TemplateData.COLOR Color1 { get; set; }
		public RenderEngine.Styles.TemplateData.COLOR Color2 { get; set; }
		public RenderEngine.Styles.TemplateData.COLOR Color3 { get; set; }
		public string SmallVideoPreviewPath { get; set; }
		public string LargeVideoPreviewPath { get; set; }

		public Mood() {
			AudioTrackProtected = false;
		}
		public Mood(RenderEngine.Styles.TemplateData.MoodDefinition src, int index, string languageCode, string styleFolder) {
			// The third argument is the one-based position as text, so index 0 passes "1".
			this.DisplayName= Helper.GetLocalizedString( src.LocalizedDisplayName, languageCode, (index + 1).ToString());
			this.Index = index;
			// Each path is set only when the source names a file; a blank or missing name leaves
			// the property null rather than the bare style folder.
			if (!string.IsNullOrWhiteSpace(src.ThumbnailPath)) {
				this.ThumbnailPath = Path.Combine(styleFolder, src.ThumbnailPath);
			}
			if (src.AudioTrack != null && !string.IsNullOrWhiteSpace(src.AudioTrack.Path)) {
				this.AudioTrackPath = Path.Combine(styleFolder, src.AudioTrack.Path);
			}
			if (!string.IsNullOrWhiteSpace(src.SmallVideoPreviewFileName)) {
				this.SmallVideoPreviewPath = Path.Combine(styleFolder, src.SmallVideoPreviewFileName);
			}
			if (!string.IsNullOrWhiteSpace(src.LargeVideoPreviewFileName)) {
				this.LargeVideoPreviewPath = Path.Combine(styleFolder, src.LargeVideoPreviewFileName);
			}

			// A mood with no audio track counts as unprotected.
			this.AudioTrackProtected = src.AudioTrack != null ? src.AudioTrack.Protected : false;

			this.Color1 = src.Color1;
			this.Color2 = src.Color2;
			this.Color3 = src.Color3;
		}
	}
}
