using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RenderEngine.Media;
using RenderEngine.Styles.Services;
using RenderEngine.Styles.TemplateData;
using VideoCleaner.Models;
using VideoCleaner.Services;
using VideoCleaner.Tests.Styles;
using Xunit;

namespace VideoCleaner.Tests.App
{
    /// <summary>
    /// The edit screen's services, as far as they run without the Windows Runtime
    /// (the preview service keeps its values while no preview panel is attached).
    /// </summary>
    public class EditTests
    {
        // Undo takes back the last edit first, with the value it had before.
        [Fact]
        public void Undo_RestoresTheLastEditFirst()
        {
            // Three edits are recorded and two are undone, so the speed edit must stay on the
            // stack.
            var undo = new UndoService();
            var restored = new List<string>();
            undo.AddUndo(v => restored.Add("speed " + v), 1, "speed");
            undo.AddUndo(v => restored.Add("exposure " + v), -0.5, "exposure");
            // The name argument is optional; this edit is recorded without one.
            undo.AddUndo(v => restored.Add("audio " + v), -1);

            undo.UndoLast();
            undo.UndoLast();

            Assert.Equal(new[] { "audio -1", "exposure -0.5" }, restored);
            Assert.False(undo.HidePopup());
        }

        // Undoing an edit changes the value again; that change must not become an undo of its own.
        [Fact]
        public void Undo_ChangesMadeWhileUndoingAreNotRecorded()
        {
            var undo = new UndoService();
            var calls = new List<double>();
            undo.AddUndo(v => calls.Add(v), 3);
            // This undo action records a new edit while it runs; the test expects that edit to be
            // dropped, so the third UndoLast finds an empty stack and does nothing.
            undo.AddUndo(v => { calls.Add(v); undo.AddUndo(calls.Add, 99); }, 4);

            undo.UndoLast();
            undo.UndoLast();
            undo.UndoLast();

            Assert.Equal(new double[] { 4, 3 }, calls);
        }

        // Flip and mirror toggle, rotate steps by 90 degrees; each tap commits a pending crop and can be undone.
        [Fact]
        public void Taps_FlipMirrorRotate_AndUndo()
        {
            var undo = new UndoService();
            var aspectDone = 0;
            // The callback counts committed crops; each of the four taps below must call it once.
            var taps = new TapService(new StreamingPreviewService(), undo, () => aspectDone++);

            taps.HandleTap("FLIP");
            taps.HandleTap("MIRROR");
            taps.HandleTap("ROTATE");
            taps.HandleTap("ROTATE");

            Assert.True(taps.Flip && taps.Mirror);
            Assert.Equal(180, taps.Rotation);
            Assert.Equal(4, aspectDone);

            // Four rotations wrap 360 back to 0; mirror is still on, so HasChanges stays true.
            taps.HandleTap("ROTATE");
            taps.HandleTap("ROTATE");
            taps.HandleTap("FLIP");
            Assert.Equal(0, taps.Rotation);
            Assert.False(taps.Flip);
            Assert.True(taps.HasChanges());

            // The first undo takes back the last flip, the second the fourth rotation (0 back to
            // 270).
            undo.UndoLast();
            Assert.True(taps.Flip);
            undo.UndoLast();
            Assert.Equal(270, taps.Rotation);
        }

        // Reset takes back flip, mirror and rotation, and the reset itself can be undone.
        [Fact]
        public void Taps_ResetClearsAllAndCanBeUndone()
        {
            var undo = new UndoService();
            var taps = new TapService(new StreamingPreviewService(), undo, () => { });
            taps.HandleTap("MIRROR");
            taps.HandleTap("ROTATE");

            taps.Reset();
            Assert.False(taps.HasChanges());

            // Two undos are needed to bring back both values that Reset cleared.
            undo.UndoLast();
            undo.UndoLast();
            Assert.True(taps.Mirror);
            Assert.Equal(90, taps.Rotation);
        }

        // LOW/MEDIUM/HIGH keep the aspect of the preview's frame, INSTAGRAM and VINE are square.
        [Theory]
        [InlineData("LOW", 400, 225, 640, 360)]
        [InlineData("MEDIUM", 225, 400, 720, 1280)]
        [InlineData("HIGH", 300, 300, 1080, 1080)]
        [InlineData("INSTAGRAM", 400, 225, 640, 640)]
        [InlineData("VINE", 225, 400, 480, 480)]
        public void Render_PresetFromTagAndPreviewFrame(string tag, uint previewWidth, uint previewHeight, uint width, uint height)
        {
            // The service is built with no first argument, and only the frame rate of the video
            // properties is set.
            var rendering = new RenderingService(null, new ProgressItem())
            {
                VideoProperties = new VideoProperties { FrameRate = new Ratio { Numerator = 30, Denominator = 1 } }
            };

            // The preview size only gives the shape: for LOW, 400x225 (16:9) gives 640x360; for
            // MEDIUM, 225x400 portrait gives 720x1280. INSTAGRAM and VINE ignore it.
            var settings = rendering.CreateRenderSettings(tag, new Size { Width = previewWidth, Height = previewHeight });

            Assert.Equal(new[] { width, height }, new[] { settings.Resolution.Width, settings.Resolution.Height });
        }

        // The shipped filter library loads as CleanerService loads it, one category per filter button,
        // and every filter has its display name (Filter<Id>) in the app's strings.
        [Fact]
        public void FilterLibrary_ShipsTheFourCategoriesWithNames()
        {
            var library = LoadFilterLibrary();
            var categories = library.Categories.Select(o => new FilterCategoryItem(new CleanerFilterCategory(o, "en-US"))).ToArray();
            var keys = XDocument.Load(Path.Combine(AppFolder(), "Strings", "en-US", "Resources.resw"))
                .Root.Elements("data").Select(o => (string)o.Attribute("name")).ToList();

            // One category is expected for each entry of ThumbnailListService.CategoryTags.
            Assert.Equal(ThumbnailListService.CategoryTags.Length, categories.Length);
            Assert.All(categories, c => Assert.NotEmpty(c.Filters));

            var filters = categories.SelectMany(c => c.Filters).Select(f => (CleanerFilter)f.Filter).ToList();
            Assert.Equal(filters.Count, filters.Select(f => f.FilterId).Distinct().Count());
            // The resource key is "Filter" followed by the id, so id 5 needs a "Filter5" entry.
            Assert.All(filters, f => Assert.Contains("Filter" + f.FilterId, keys));
            // Every layer must load as a subclass of FilterBase, never as the base type itself.
            Assert.All(filters, f => Assert.All(f.Filter.Filter.FilterLayers, layer => Assert.NotEqual(typeof(FilterBase), layer.GetType())));
        }

        private static FilterLibrary LoadFilterLibrary()
        {
            using (var stream = File.OpenRead(Path.Combine(AppFolder(), "VideoCleaner.filterLib")))
            {
                return (FilterLibrary)StyleTestData.Invoke(typeof(FilterLibrary), "Load", stream);
            }
        }

        /// <summary>
        /// CallerFilePath gives this source file's path at build time, so the source tree must be
        /// present when the tests run.
        /// </summary>
        private static string AppFolder([CallerFilePath] string path = "")
        {
            // Three levels up from the App folder is the repository root; moving this file to
            // another depth breaks the path.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", "..", "..", "VideoCleaner.WindowsPhone"));
        }
    }
}
