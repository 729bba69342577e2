/*
 * Checks how a style template loaded from test XML behaves across the style layer. It covers
 * turning the template into an installed style and round-tripping it through the XML style cache,
 * and working out minimum scene times and movie duration. It also covers scene preview, version
 * checks, localized fallback, UI-language fonts and batch-render settings. Each test loads a fresh
 * template through StyleTestData, and private members are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using RenderEngine.Styles;
using RenderEngine.Styles.Services;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using RenderEngine.Styles.ViewModels;
using Xunit;

namespace VideoCleaner.Tests.Styles
{
    public class StyleTemplateTests
    {
        /// <summary>
        /// Passes the template's own current file version as the minimum open version, so the
        /// version check always accepts the XML and only the content is tested.
        /// </summary>
        private static StyleTemplate Template()
        {
            return StyleTestData.Load<StyleTemplate>(StyleTestData.StyleXml, StyleTemplate.CurrentFileVersion);
        }

        [Fact]
        public void Template_BecomesInstalledStyle_AndSurvivesTheStyleCache()
        {
            StyleTemplate template = Template();
            // The folder name carries the style id and version that the installed style's paths
            // are built from.
            string path = Path.Combine("styles", "41001.003", "style.xml");

            // The French name is expected for fr-CA even though the XML lists only en-US and fr-FR
            // names.
            Style style = new Style(template, path, "fr-CA", false);

            Assert.Equal(41001u, style.Id);
            Assert.Equal("Ensoleille", style.DisplayName);
            Assert.Equal(18, style.RecommendedTitleLength);
            Assert.Equal(25, style.RecommendedCaptionLength);
            // The second MoodDefinition is empty in the XML, so it has no localized name and shows
            // "2".
            Assert.Equal(new[] { "Warm", "2" }, style.Moods.Select(o => o.DisplayName));
            // The mood's relative audio file name is resolved against the folder of the style.xml
            // path given above.
            Assert.Equal(Path.Combine("styles", "41001.003", "warm.mp3"), style.Moods[0].AudioTrackPath);
            Assert.True(style.Moods[0].AudioTrackProtected);
            Assert.Single(style.DecorationSet1.Options);
            Assert.Equal(2, style.Scenes.Length);
            Assert.Equal("Sun Sans", style.FontSet.TitleFont.FontFamilyName);
            // The XML defines only a TitleFont, so the caption font stays null.
            Assert.Null(style.FontSet.CaptionFont);

            // the style list is cached as XML in installedStylesCache4.xml
            InstalledStyles cache = new InstalledStyles() { LanguageCode = "fr-CA" };
            cache.PreInstalledStyles.Add(new InstalledStyle() { FolderPath = "styles", Style = style });
            // Serializes and deserializes the whole cache in memory, so every asserted value must
            // come back through the XmlSerializer mapping of the installed style.
            XmlSerializer serializer = new XmlSerializer(typeof(InstalledStyles));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, cache);
            InstalledStyles loaded = (InstalledStyles)serializer.Deserialize(new StringReader(writer.ToString()));

            IStyle cached = loaded.PreInstalledStyles.Single().Style;
            IStyleFont font = cached.FontSet.TitleFont;
            Assert.Equal("Ensoleille", cached.DisplayName);
            // The intro's SceneLength of 30000000 ticks comes back as 3 s.
            Assert.Equal(TimeSpan.FromSeconds(3), cached.IntroDuration);
            Assert.True(font.IsCustomFont);
            Assert.Equal(48, font.SizeInPixels);
            Assert.Equal(eFontWeight.Bold, font.FontWeight);
            Assert.Equal(eFontStyle.Italic, font.FontStyle);
            Assert.Equal(eFontStretch.Condensed, font.FontStretch);
            // Scene times are computed values, so the cached copy must carry the same numbers as
            // the live style.
            Assert.Equal(style.Scenes[1].MinimumSceneTimes.VideoSceneClipLength, cached.Scenes[1].MinimumSceneTimes.VideoSceneClipLength);
        }

        [Fact]
        public void MinimumSceneTimes_CoverTransitionsInAndOut_LessTheClipHolds()
        {
            MinimumSceneTimes[] times = Template().CalculateMinimumSceneTimes();

            // scene 1: intro transition 0.5 s in, own 1 s out (longer than the outro's 0.8 s), plus one frame of 1/60 s
            Assert.Equal(15166666, times[0].ImageSceneDuration.Duration);
            Assert.Equal(15166666, times[0].TitleSceneDuration.Duration);
            // The video clip length leaves out the 0.2 s start hold and 0.3 s end hold, 5000000
            // ticks together.
            Assert.Equal(15166666 - 5000000, times[0].VideoSceneClipLength.Duration);
            // scene 2: scene 1's transition in, the outro's default transition out
            Assert.Equal(18166666, times[1].VideoSceneClipLength.Duration);

            // a percentage frame that no length can place after an absolute one sets no minimum
            Assert.Equal(5000000, Animation(eKeyFrameTimeUnit.Percentage, 100, eKeyFrameTimeUnit.AbsoluteFromEnd, 5000000));
            // Here the absolute frame comes first at 0.2 s and the percentage frame at 0 % adds
            // nothing, so 2000000 ticks is the minimum.
            Assert.Equal(2000000, Animation(eKeyFrameTimeUnit.AbsoluteFromStart, 2000000, eKeyFrameTimeUnit.Percentage, 0));
        }

        /// <summary>
        /// Builds a two-frame fade and returns the shortest length that fits both key frames, in
        /// ticks.
        /// </summary>
        private static long Animation(eKeyFrameTimeUnit unit1, long time1, eKeyFrameTimeUnit unit2, long time2)
        {
            return new Animation() { KeyFrames = new List<KeyFrame>
            {
                new KeyFrame() { TimeUnit = unit1, Time = time1, Opacity = 0 },
                new KeyFrame() { TimeUnit = unit2, Time = time2, Opacity = 100 },
            } }.CalculateMinimumAnimationTime();
        }

        [Fact]
        public void MovieDuration_ExtendsShortScenes_AndOverlapsTransitions()
        {
            UserProjectData project = new UserProjectData();
            project.SceneData.Add(new UserSceneData() { AssetType = eSceneAssetType.Image, ImageDuration = TIMESPAN.FromSeconds(5) });
            project.SceneData.Add(UserSceneData.CreateTitle("Title", "Sub"));

            // CalculateMovieDuration is private static, so it is called through
            // StyleTestData.Invoke, which rethrows the real exception.
            TIMESPAN duration = (TIMESPAN)StyleTestData.Invoke(typeof(FileSizeEstimateService), "CalculateMovieDuration", project, Template());

            // intro 3 - 0.5 | image 5 + 0.2 + 0.3 holds - 1 | title at its minimum 1.8166666 - 0.8 | outro 4
            Assert.Equal(25000000 + 45000000 + 10166666 + 40000000, duration.Duration);
        }

        [Fact]
        public async System.Threading.Tasks.Task ScenePreview_PlaysTheTrimmedClipWithItsHolds()
        {
            UserProjectData project = new UserProjectData();
            // The project's trimmed clip runs from 0.4 s to 1.2 s before the preview moves the out
            // point.
            project.SceneData.Add(new UserSceneData() { AssetType = eSceneAssetType.Video, InPoint = TIMESPAN.FromSeconds(0.4), OutPoint = TIMESPAN.FromSeconds(1.2) });
            RenderEngine.EDL.EdlProject edl = new RenderEngine.EDL.EdlProject();
            for (int i = 0; i < 3; i++) edl.AddScene(new RenderEngine.EDL.EdlScene(0, 0, 30000000, true));
            PreviewFrames frames = new PreviewFrames();
            // Ten frames per second makes the frame times steps of 0.1 s; the preview is for the
            // scene at index 1 of the three EDL scenes.
            ScenePreviewJob job = new ScenePreviewJob(frames, new RenderEngine.RenderPreviewSettings() { FramesPerSecond = 10 }, edl, project, 1, Template(), null);

            // the out point moves before any in point is set: the project's in point is kept
            job.OutPoint = TIMESPAN.FromSeconds(1.0);
            // Start returns true once the job is running; the frames arrive through the progress
            // callback until the empty end frame completes End.
            Assert.True(job.Start());
            await frames.End.Task;

            // 0.2 s hold, the clip from 0.4 s to 1.0 s, 0.3 s hold: the last frame at 1.1 s
            Assert.Equal(1.1, frames.Times.Last(), 6);
        }

        /// <summary>
        /// Collects each previewed frame's scene time and signals completion when the preview
        /// reports its last, empty frame.
        /// </summary>
        private class PreviewFrames : IProgress<IScenePreviewProgress>
        {
            public readonly List<double> Times = new List<double>();
            public readonly System.Threading.Tasks.TaskCompletionSource<bool> End = new System.Threading.Tasks.TaskCompletionSource<bool>();

            // the end of the scene comes as an empty frame
            public void Report(IScenePreviewProgress value)
            {
                // SetResult throws if called twice, so a second empty frame would fail the test.
                if (value.FrameWidth == 0) End.SetResult(true); else Times.Add(value.FrameSceneTime);
            }
        }

        [Fact]
        public void Loaders_RejectFilesMadeForNewerVersions()
        {
            // 27 is written as MinOpenVersion and the template version passed in the helper above
            // is accepted, so the loader is expected to throw a plain Exception.
            Exception e = Assert.Throws<Exception>(() => StyleTestData.Load<StyleTemplate>(StyleTestData.StyleXml, 27));
            Assert.Contains("not compatible", e.Message);
            // The filter library gets the same check with a minimum open version of 2.
            Exception f = Assert.Throws<Exception>(() => StyleTestData.Load<FilterLibrary>(StyleTestData.FilterLibraryXml, 2));
            Assert.Contains("not compatible", f.Message);
        }

        [Theory]
        [InlineData("fr-FR", "Soleil FR")]
        [InlineData("fr-BE", "Soleil")]
        [InlineData("de-DE", "Sunny")]
        [InlineData("", "Sunny")]
        public void LocalizedStrings_FallBackToLanguageThenEnglish(string languageCode, string expected)
        {
            List<LocalizedString> strings = new List<LocalizedString>()
            {
                new LocalizedString() { LanguageCode = "fr", DisplayString = "Soleil" },
                new LocalizedString() { LanguageCode = "fr-FR", DisplayString = "Soleil FR" },
                new LocalizedString() { LanguageCode = "en-US", DisplayString = "Sunny" },
            };

            // fr-FR matches exactly, fr-BE falls back to the bare "fr" entry, and de-DE or an
            // empty code falls back to en-US.
            Assert.Equal(expected, LocalizedString.GetLocalizedString(strings, languageCode, "<<style>>"));
            // With only a "fr" entry and no English one, de-DE gets the supplied default text.
            Assert.Equal("<<style>>", LocalizedString.GetLocalizedString(strings.Take(1).ToList(), "de-DE", "<<style>>"));
        }

        [Fact]
        public void Fonts_FollowTheUiLanguage()
        {
            // The UI culture is process state seen by other tests on this thread, so it is saved
            // here and restored in the finally block.
            CultureInfo previous = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
                // The template's title font has a ja-JP entry that is not a custom font, so it
                // should win over the en-US custom font.
                StyleFontSet fonts = new StyleFontSet(Template().FontSet, LocalizationService.LanguageCode);
                Assert.Equal("Yu Gothic", fonts.TitleFont.FontFamilyName);
                Assert.False(fonts.TitleFont.IsCustomFont);
            }
            finally
            {
                CultureInfo.CurrentUICulture = previous;
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task BatchRender_RefusesAnEmptySelection()
        {
            // An empty Styles list is the only fault in these settings; the low render mode is
            // incidental.
            BatchRenderSettings settings = new BatchRenderSettings() { RenderMode = eBatchRenderMode.Low, Styles = new List<BatchStyle>() };

            // Awaiting the task lets the test see the ArgumentException whether the service throws
            // at once or from the task.
            ArgumentException e = await Assert.ThrowsAsync<ArgumentException>(() =>
                BatchRenderService.RunBatchJobAsync(new UserProjectData(), settings, null, null, CancellationToken.None));
            Assert.Contains("No styles", e.Message);
        }

        [Fact]
        public void BatchRenderSettings_MoodOptionKeepsDeselectedStylesOut()
        {
            // the option toggled before the styles have loaded
            BatchRenderSettingsViewModel model = new BatchRenderSettingsViewModel() { Settings = new BatchRenderSettings() };
            model.ExportMultipleMoods = false;

            Style style = new Style(Template(), Path.Combine("styles", "style.xml"), "en-US", false);
            BatchStyleViewModel first = new BatchStyleViewModel(style, 0), second = new BatchStyleViewModel(style, 1);
            // Fills the view model's private style lists directly, as loading would, so no style
            // service is needed; first appears in both lists and second only in the all-moods
            // list.
            typeof(BatchRenderSettingsViewModel).GetField("_stylesAllMoods", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new List<BatchStyleViewModel> { first, second });
            typeof(BatchRenderSettingsViewModel).GetField("_stylesFirstMoodOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new List<BatchStyleViewModel> { first });
            // Replaces the settings object after the lists are set, so the check below sees a
            // fresh style list.
            model.Settings = new BatchRenderSettings();
            // Deselecting the second mood must keep it out when the all-moods list is used.
            second.Selected = false;

            model.ExportMultipleMoods = true;
            // Only the selected first mood, index 0, should end up in the settings.
            Assert.Equal(new[] { 0 }, model.Settings.Styles.Select(o => o.MoodIndex));
        }
    }
}
