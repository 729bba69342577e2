/*
 * Exposes the frame rate, blur radius, black-and-white flag and opacity of an EDL render progress
 * settings object made in the constructor. Each property reads and writes that object directly, so
 * it holds no state of its own and ProgressSettings reflects every change.
 */
namespace RenderEngine.Styles.Services {
	public class RenderProgressSettings {
		internal RenderEngine.EDL.EdlRenderProgressSettings ProgressSettings { get; private set; }

		public RenderProgressSettings() {
			ProgressSettings = new EDL.EdlRenderProgressSettings();
		}

		public float FramesPerSecond {
			get {
				return ProgressSettings.FramesPerSecond;
			}
			set {
				ProgressSettings.FramesPerSecond = value;
			}
		}
		public float BlurRadius {
			get {
				return ProgressSettings.BlurRadius;
			}
			set {
				ProgressSettings.BlurRadius = value;
			}
		}
		public bool BlackAndWhite {
			get {
				return ProgressSettings.BlackAndWhite;
			}
			set {
				ProgressSettings.BlackAndWhite = value;
			}
		}
		public int Opacity {
			get {
				return ProgressSettings.Opacity;
			}
			set {
				ProgressSettings.Opacity = value;
			}
		}
	}
}
