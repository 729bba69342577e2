using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenderEngine.EDL;
using RenderEngine.Media;

namespace RenderEngine.Styles.Services {
	/// <summary>
	/// Describes resolution, by giving width and height of video, for a given resolution enumeration.
	/// </summary>
	public class ResolutionDetails {
		public eRenderResolution Resolution { get; private set; }
		public uint Width { get; private set; }
		public uint Height { get; private set; }

		public ResolutionDetails(eRenderResolution resolution) {
			this.Resolution = resolution;
			var size = MediaType.ResolutionToSize(RenderSettings.Convert(resolution));
			this.Width = size.Width;
			this.Height = size.Height;
		}

		/// <summary>
		/// Gets all resolutions that are part of platform (y resolution less or equal to the height of the high quality default resolution) 
		/// </summary>
		/// <returns>Sorted array of ResolutionDetails</returns>
		public static ResolutionDetails[] GetAvailableResolutions() {
			List<ResolutionDetails> availableRes = new List<ResolutionDetails>();
			var defaults = new RenderEngine.EDL.EdlRenderSettings();
			defaults.SetHighQualityDefaults();
			foreach (eRenderResolution res in Enum.GetValues(typeof(eRenderResolution))) {
				var resDetail = new ResolutionDetails(res);
				// Enum.GetValues lists a value once per name, so aliased values repeat and this
				// check keeps only the first. Heights above the high-quality default's height are
				// left out.
				if (availableRes.FirstOrDefault(o => o.Resolution == res) == null && resDetail.Height <= defaults.Resolution.Height) {
					availableRes.Add(resDetail);
				}
			}
			//sort the resolutions by height
			availableRes.Sort(delegate(ResolutionDetails a, ResolutionDetails b) {
				// Ascending by height. List.Sort is unstable, so resolutions of equal height may
				// come out in any order.
				return a.Height < b.Height ? -1 : a.Height == b.Height ? 0 : 1;
			});
			return availableRes.ToArray();
		}

		public override string ToString() {
			return this.Resolution.ToString();
		}
	}
}
