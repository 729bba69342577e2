/*
 * Checks the render presets. CleanerRenderSettings gets low, medium, high, Instagram and Vine
 * defaults for resolution, frame rate and audio. RenderSettings presets are checked, along with
 * how a Default audio bit rate is resolved when EDL settings are built. The remaining tests cover
 * the sorted list of available resolutions, the quality recommended from a project's scene media,
 * and filter categories built from test filter data. The CleanerPresets tests reuse one settings
 * object across preset calls, so each call must replace the fields the call before it set.
 */
using System;
using System.Linq;
using RenderEngine.Media;
using RenderEngine.Styles.Services;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using Xunit;

namespace VideoCleaner.Tests.Styles
{
    public class RenderSettingsTests
    {
        /// <summary>
        /// A source at 60/1 is above the 30 fps limit that the medium preset brings down, while
        /// 25/1 is below it.
        /// </summary>
        private static readonly Ratio Fps60 = new Ratio { Numerator = 60, Denominator = 1 };
        private static readonly Ratio Fps25 = new Ratio { Numerator = 25, Denominator = 1 };

        [Theory]
        [InlineData(eCleanerAspectRatio.Landscape_16x9, 640, 360, 1280, 720, 1920, 1080)]
        [InlineData(eCleanerAspectRatio.Portrait_16x9, 360, 640, 720, 1280, 1080, 1920)]
        [InlineData(eCleanerAspectRatio.Square, 360, 360, 720, 720, 1080, 1080)]
        public void CleanerPresets_SizePerAspect(eCleanerAspectRatio aspect, int lw, int lh, int mw, int mh, int hw, int hh)
        {
            CleanerRenderSettings settings = new CleanerRenderSettings();

            // Each preset call on the same object replaces the resolution set by the call before
            // it. Low, medium and high give 360, 720 and 1080 on the short side, and portrait
            // swaps width and height.
            settings.SetLowDefaults(aspect, Fps60);
            Assert.Equal(new[] { (uint)lw, (uint)lh }, new[] { settings.Resolution.Width, settings.Resolution.Height });
            settings.SetMediumDefaults(aspect, Fps60);
            Assert.Equal(new[] { (uint)mw, (uint)mh }, new[] { settings.Resolution.Width, settings.Resolution.Height });
            settings.SetHighDefaults(aspect, Fps60);
            Assert.Equal(new[] { (uint)hw, (uint)hh }, new[] { settings.Resolution.Width, settings.Resolution.Height });
        }

        [Fact]
        public void CleanerPresets_FrameRateAndAudio()
        {
            CleanerRenderSettings settings = new CleanerRenderSettings();

            settings.SetLowDefaults(eCleanerAspectRatio.Square, Fps60);
            // Low is expected to use 20 fps even from a 60 fps source.
            Assert.Equal(20u, settings.FrameRateRatio.Numerator);
            Assert.Equal(eAudioBitRate.AAC_128, settings.AudioBitRate);
            settings.SetMediumDefaults(eCleanerAspectRatio.Square, Fps60);
            Assert.Equal(24u, settings.FrameRateRatio.Numerator); // sources faster than 30 fps are brought down to 24
            settings.SetMediumDefaults(eCleanerAspectRatio.Square, Fps25);
            Assert.Equal(25u, settings.FrameRateRatio.Numerator);
            Assert.Equal(eAudioBitRate.AAC_160, settings.AudioBitRate);
            settings.SetHighDefaults(eCleanerAspectRatio.Square, Fps60);
            // High keeps the 60 fps of the source.
            Assert.Equal(60u, settings.FrameRateRatio.Numerator);
            Assert.Equal(eAudioBitRate.AAC_192, settings.AudioBitRate);
        }

        [Theory]
        [InlineData(true, 640u)]
        [InlineData(false, 480u)]
        public void CleanerPresets_InstagramAndVine(bool instagram, uint side)
        {
            CleanerRenderSettings settings = new CleanerRenderSettings();
            if (instagram) settings.SetInstagramDefaults(); else settings.SetVineDefaults();

            Assert.Equal(side, settings.Resolution.Width);
            Assert.Equal(side, settings.Resolution.Height);
            // 2997/100 is 29.97 fps for both presets.
            Assert.Equal(2997u, settings.FrameRateRatio.Numerator);
            Assert.Equal(100u, settings.FrameRateRatio.Denominator);
            Assert.Equal(eAudioBitRate.AAC_96, settings.AudioBitRate);
            // The settings' AAC_96 turns into the engine's AudioBitRate.AAC_96 in the EDL
            // settings.
            Assert.Equal(RenderEngine.Media.AudioBitRate.AAC_96, settings.GetEdlRenderSettings(true).AudioBitRate);
        }

        [Theory]
        [InlineData(eRenderSettingDefault.Low, eRenderResolution.Res_640x360, RenderEngine.Media.AudioBitRate.AAC_128)]
        [InlineData(eRenderSettingDefault.Medium, eRenderResolution.Res_1280x720, RenderEngine.Media.AudioBitRate.AAC_160)]
        [InlineData(eRenderSettingDefault.High, eRenderResolution.Res_1920x1080, RenderEngine.Media.AudioBitRate.AAC_192)]
        public void RenderSettings_PresetsAndAudioChosenByResolution(eRenderSettingDefault preset, eRenderResolution resolution, AudioBitRate audio)
        {
            RenderSettings settings = RenderSettings.CreateSettings(preset);
            Assert.Equal(resolution, settings.Resolution);

            // a resolution set by hand with the default audio bit rate gets the audio of the preset it fits in
            RenderSettings custom = new RenderSettings() { Resolution = resolution, AudioBitRate = eAudioBitRate.Default };
            // For example, Res_1280x720 with Default audio resolves to AAC_160, the audio of the
            // medium preset.
            Assert.Equal(audio, custom.GetEdlRenderSettings(false).AudioBitRate);

            // a copy keeps an audio bit rate set by hand
            ExpertRenderSettings expert = new ExpertRenderSettings() { AudioBitRate = eAudioBitRate.AAC_96 };
            // The copy constructor carries AAC_96 over instead of going back to Default.
            Assert.Equal(RenderEngine.Media.AudioBitRate.AAC_96, new ExpertRenderSettings(expert).GetEdlRenderSettings(false).AudioBitRate);

            Assert.Equal(eRenderMode.Preview, RenderSettings.CreatePreviewSettings().RenderMode);
        }

        [Fact]
        public void AvailableResolutions_AreSortedUpToTheHighPreset()
        {
            // The smallest resolution is 128x72 and the largest is 1920x1080, and heights never
            // decrease along the array.
            ResolutionDetails[] resolutions = ResolutionDetails.GetAvailableResolutions();

            Assert.Equal(eRenderResolution.Res_128x72, resolutions.First().Resolution);
            Assert.Equal(eRenderResolution.Res_1920x1080, resolutions.Last().Resolution);
            Assert.Equal(resolutions.OrderBy(o => o.Height).Select(o => o.Height), resolutions.Select(o => o.Height));
            Assert.Equal(17, resolutions.Length); // the aliases Res360P/720P/1080P are listed once
        }

        [Theory]
        [InlineData(640, 360, 640, 360, 1920, 1080, eRenderSettingDefault.Low)]
        [InlineData(1280, 720, 1280, 720, 640, 360, eRenderSettingDefault.Medium)]
        [InlineData(3840, 2160, 1920, 1080, 640, 360, eRenderSettingDefault.High)]
        [InlineData(0, 0, 0, 0, 0, 0, eRenderSettingDefault.High)]
        public void RecommendedQuality_FollowsMostOfTheProjectsMedia(int w1, int h1, int w2, int h2, int w3, int h3, eRenderSettingDefault expected)
        {
            // One video and two images are added, plus a title that is not counted. Mostly 640x360
            // gives Low, mostly 1280x720 gives Medium, a 4K video with a 1080p image gives High,
            // and zero sizes also give High.
            UserProjectData project = new UserProjectData();
            project.SceneData.Add(new UserSceneData() { AssetType = eSceneAssetType.Video, Resolution = new SizeInt32(w1, h1) });
            project.SceneData.Add(new UserSceneData() { AssetType = eSceneAssetType.Image, Resolution = new SizeInt32(w2, h2) });
            project.SceneData.Add(new UserSceneData() { AssetType = eSceneAssetType.Image, Resolution = new SizeInt32(w3, h3) });
            // The title scene shows that scenes that are not media do not change the result.
            project.SceneData.Add(UserSceneData.CreateTitle("not counted", null));

            Assert.Equal(expected, TemplateLibraryService.GetRecommendedRenderSettings(project));
        }

        [Fact]
        public void FilterLibrary_BuildsCategoriesAndFilters()
        {
            FilterLibrary library = StyleTestData.Load<FilterLibrary>(StyleTestData.FilterLibraryXml, 1);

            // Wraps each category with the en-GB language code, which selects the names checked
            // below.
            IFilterCategory[] categories = library.Categories.Select(o => new CleanerFilterCategory(o, "en-GB")).ToArray();

            Assert.Equal(new[] { "Black and white", "Filters" }, categories.Select(o => o.Name));
            Assert.Equal(new uint[] { 101, 102 }, categories[0].Filters.Select(o => o.FilterId));
            Assert.Equal(new[] { "Mono", "Filter" }, categories[0].Filters.Select(o => o.Name));
            // The second category holds no filters.
            Assert.Empty(categories[1].Filters);
            // The second filter's underlying definition has two layers, reached through the
            // wrapper's Filter property.
            Assert.Equal(2, ((CleanerFilter)categories[0].Filters[1]).Filter.Filter.FilterLayers.Count);
            // CreateFilter must return an object for a filter loaded from the library.
            Assert.NotNull(categories[0].Filters[1].CreateFilter());
        }
    }
}
