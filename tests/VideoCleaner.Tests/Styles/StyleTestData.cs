/*
 * Holds a small style template and filter library as XML text with a {0} slot for the minimum open
 * version. It loads them through each type's private static Load(Stream), the same path the
 * file-based loaders take. Invoke calls private static methods by reflection and rethrows the
 * inner exception, so tests can assert on the real exception type and message instead of a
 * TargetInvocationException.
 */
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace VideoCleaner.Tests.Styles
{
    /// <summary>Small style template and filter library, and the loader that the files' LoadAsync(StorageFile) call.</summary>
    internal static class StyleTestData
    {
        // Intro 3 s (0.5 s transition), scene 1 with a 1 s transition and 0.2 s / 0.3 s clip holds, scene 2 plain, outro 4 s (0.8 s transition)
        public const string StyleXml =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<StyleTemplate SavedVersion=""26"" MinOpenVersion=""{0}"" StyleId=""41001"" StyleVersion=""3"" Publisher=""Tests"">
  <LocalizedDisplayName>
    <LocalizedString LanguageCode=""en-US"" DisplayString=""Sunny"" />
    <LocalizedString LanguageCode=""fr-FR"" DisplayString=""Ensoleille"" />
  </LocalizedDisplayName>
  <Moods><Moods>
    <MoodDefinition>
      <LocalizedDisplayName><LocalizedString LanguageCode=""en-US"" DisplayString=""Warm"" /></LocalizedDisplayName>
      <Color1 R=""255"" G=""128"" B=""0"" A=""255"" />
      <ThumbnailPath>warm.png</ThumbnailPath>
      <AudioTrack Path=""warm.mp3"" Protected=""true"" />
    </MoodDefinition>
    <MoodDefinition />
  </Moods></Moods>
  <DecorationSet1 IsOptional=""false""><AssetSets><AssetSet><ThumbnailPath>a1.png</ThumbnailPath></AssetSet></AssetSets></DecorationSet1>
  <DecorationSet2><AssetSets /></DecorationSet2>
  <TitleScene><TitleSet><Title RecommendedLength=""18"" /><SubTitle /></TitleSet></TitleScene>
  <CaptionRules RecommendedCaptionLength=""25"" />
  <FontSet>
    <TitleFont><Fonts>
      <LocalizedFontDefinition LanguageCode=""en-US""><Font CustomFont=""true"" FontFile=""sun.ttf"" FontFamily=""Sun Sans"" SizePixels=""48"" FontWeight=""Bold"" FontStyle=""Italic"" FontStretch=""Condensed"" /></LocalizedFontDefinition>
      <LocalizedFontDefinition LanguageCode=""ja-JP""><Font FontFamily=""Yu Gothic"" SizePixels=""40"" FontWeight=""Regular"" FontStyle=""Normal"" FontStretch=""Normal"" /></LocalizedFontDefinition>
    </Fonts></TitleFont>
  </FontSet>
  <ThumbnailPath>thumb.png</ThumbnailPath>
  <IntroScene Required=""true"">
    <Transition><Duration Duration=""5000000"" /></Transition>
    <SceneLength Duration=""30000000"" />
    <MainTitleSet><Title /><SubTitle /></MainTitleSet>
  </IntroScene>
  <Scenes>
    <SceneDefinition ClipExtendMode=""HoldLastFrame"">
      <Transition><Duration Duration=""10000000"" /></Transition>
      <ClipStartDelay Duration=""2000000"" />
      <SceneEndDelay Duration=""3000000"" />
    </SceneDefinition>
    <SceneDefinition />
  </Scenes>
  <OutroScene>
    <Transition><Duration Duration=""8000000"" /></Transition>
    <SceneLength Duration=""40000000"" />
    <MainTitleSet><Title /><SubTitle /></MainTitleSet>
  </OutroScene>
</StyleTemplate>";

        /// <summary>
        /// Two categories, the second empty; the first has one single-layer filter and one with two
        /// layers, and each FilterBase's xsi:type selects the derived layer class when the
        /// XmlSerializer reads it.
        /// </summary>
        public const string FilterLibraryXml =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<FilterLibrary xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" SavedVersion=""1"" MinOpenVersion=""{0}"">
  <Categories>
    <FilterCategoryDefinition CategoryId=""1"">
      <LocalizedDisplayName><LocalizedString LanguageCode=""en-US"" DisplayString=""Black and white"" /></LocalizedDisplayName>
      <Filters>
        <FilterTemplate FilterId=""101"" FilterVersion=""1"">
          <LocalizedDisplayName><LocalizedString LanguageCode=""en-US"" DisplayString=""Mono"" /></LocalizedDisplayName>
          <Filter><FilterLayers><FilterBase xsi:type=""SaturationFilter"" Saturation=""-100"" /></FilterLayers></Filter>
        </FilterTemplate>
        <FilterTemplate FilterId=""102"" FilterVersion=""1"">
          <Filter><FilterLayers>
            <FilterBase xsi:type=""SaturationFilter"" Saturation=""-100"" />
            <FilterBase xsi:type=""BrightnessContrastFilter"" Brightness=""10"" Contrast=""40"" />
          </FilterLayers></Filter>
        </FilterTemplate>
      </Filters>
    </FilterCategoryDefinition>
    <FilterCategoryDefinition CategoryId=""4"" />
  </Categories>
</FilterLibrary>";

        /// <summary>Runs the private static Load(Stream) of StyleTemplate or FilterLibrary, as their LoadAsync(file) does.</summary>
        public static T Load<T>(string xmlFormat, int minOpenVersion)
        {
            // string.Format puts the version into {0}; both XML strings contain no other braces,
            // which would otherwise break the formatting.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(string.Format(xmlFormat, minOpenVersion)));
            // The MemoryStream is handed to Load and is not disposed here.
            return (T)Invoke(typeof(T), "Load", stream);
        }

        public static object Invoke(System.Type type, string privateStaticMethod, params object[] args)
        {
            try
            {
                // Looks up only non-public static methods by name, so public or instance methods
                // are not found this way.
                return type.GetMethod(privateStaticMethod, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception with its original stack trace, so
                // Assert.Throws<Exception> sees exactly Exception rather than the reflection
                // wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached, since the line above always throws; it only lets the catch block
                // end in a throw.
                throw;
            }
        }
    }
}
