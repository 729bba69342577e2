/*
 * Tests the downloadable style catalog. It covers parsing a sample catalog, building the catalog
 * model with URIs resolved against the catalog's own address, and install and update state taken
 * from the installed lists. It also covers which package size is picked for given flags, and
 * extracting a zip package into a style folder. Every test shares CatalogXml. ReadCatalog parses
 * it directly, while the first test fetches it from a loopback HTTP listener to exercise
 * LoadCatalogAsync. Installed builds an installed-style list holding one entry.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RenderEngine.Styles;
using RenderEngine.Styles.Services;
using RenderEngine.Styles.TemplateData.Downloadable;
using Xunit;

namespace VideoCleaner.Tests.Styles
{
    public class DownloadTests
    {
        /// <summary>
        /// Style 7 is fully described and has three packages of 100, 200 and 300 bytes, while style
        /// 8 has only an id and a version. The category lists ids 8, 99 and 7, and no style has id
        /// 99.
        /// </summary>
        private const string CatalogXml =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<DownloadableStyleCatalog2>
  <Styles>
    <DownloadableStyle StyleId=""7"" StyleVersion=""3"" ThumbnailPath=""thumbs/7.png"" Publisher=""Brirobex"" _styleState=""Hidden"">
      <LocalizedDisplayName><LocalizedString LanguageCode=""en-US"" DisplayString=""Road Trip"" /></LocalizedDisplayName>
      <Moods><DownloadableStyleMood ThumbnailPath=""moods/7a.png"" SmallVideoPreviewPath=""http://cdn.example/7a.mp4"" /></Moods>
      <AvailablePackages>
        <StylePackage PackageFlags=""DownloadStylePreview"" TotalBytes=""100"" Path=""packages/7.zip"" />
        <StylePackage PackageFlags=""DownloadSmallMoodPreview"" TotalBytes=""200"" Path=""packages/7s.zip"" />
        <StylePackage PackageFlags=""DownloadStylePreview DownloadLargeMoodPreview"" TotalBytes=""300"" Path=""packages/7l.zip"" />
      </AvailablePackages>
    </DownloadableStyle>
    <DownloadableStyle StyleId=""8"" StyleVersion=""1"" />
  </Styles>
  <Categories>
    <StyleCategory Editable=""true"">
      <LocalizedDisplayName><LocalizedString LanguageCode=""en-US"" DisplayString=""Travel"" /></LocalizedDisplayName>
      <Styles><unsignedInt>8</unsignedInt><unsignedInt>99</unsignedInt><unsignedInt>7</unsignedInt></Styles>
    </StyleCategory>
  </Categories>
</DownloadableStyleCatalog2>";

        /// <summary>
        /// Puts one style with the given id and version into the list named by list. Any name other
        /// than Downloaded or PreInstalled goes to SideLoadedStyles.
        /// </summary>
        private static InstalledStyles Installed(string list, uint id, uint version)
        {
            InstalledStyles installed = new InstalledStyles();
            InstalledStyle style = new InstalledStyle() { FolderPath = "x", Style = new Style() { Id = id, Version = version } };
            (list == "Downloaded" ? installed.DownloadedStyles : list == "PreInstalled" ? installed.PreInstalledStyles : installed.SideLoadedStyles).Add(style);
            return installed;
        }

        private static DownloadableStyleCatalog2 ReadCatalog()
        {
            return (DownloadableStyleCatalog2)new System.Xml.Serialization.XmlSerializer(typeof(DownloadableStyleCatalog2)).Deserialize(new StringReader(CatalogXml));
        }

        [Fact]
        public async Task DownloadedCatalog_GivesStylesAndCategoriesWithUrisAgainstTheCatalog()
        {
            // Finds a free loopback port the same way UploadServer does: bind to port 0, read the
            // port, release it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task serve = listener.GetContextAsync().ContinueWith(t =>
                {
                    byte[] body = Encoding.UTF8.GetBytes(t.Result.Request.Url.AbsolutePath == "/styles/catalog.xml" ? CatalogXml : "");
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });

                Uri uri = new Uri("http://127.0.0.1:" + port + "/styles/catalog.xml");
                DownloadableStyleCatalog2 data = await StyleDownloaderService.LoadCatalogAsync(uri);
                await serve;
                // Style 7 installed at version 2, against catalog version 3, makes it installed
                // with an update available.
                IStyleCatalog catalog = StyleDownloaderService.CreateCatalog(data, uri, Installed("Downloaded", 7, 2));

                Assert.Equal(new uint[] { 7, 8 }, catalog.AllStyles.Select(o => o.StyleId));
                IDownloadableStyle style = catalog.AllStyles[0];
                Assert.Equal("Road Trip", style.DisplayName);
                Assert.Equal(eStyleState.Hidden, style.StyleState);
                // Relative paths resolve against the catalog URI, so thumbs/7.png under
                // /styles/catalog.xml becomes /styles/thumbs/7.png. Absolute URLs such as the
                // mood's video preview are kept as they are.
                Assert.Equal("http://127.0.0.1:" + port + "/styles/thumbs/7.png", style.ThumbnailUri);
                // Style 7 has no VideoPreviewPath attribute, so its preview URI is null.
                Assert.Null(style.VideoPreviewUri);
                Assert.Equal("http://127.0.0.1:" + port + "/styles/moods/7a.png", style.Moods.Single().ThumbnailUri);
                Assert.Equal("http://cdn.example/7a.mp4", style.Moods.Single().SmallVideoPreviewUri);
                Assert.True(style.Installed && style.UpdateAvailable && style.CanUninstall);
                Assert.False(style.Downloading);
                // No download has started, so there is no progress to report.
                Assert.Null(style.GetProgress());

                IStyleCategory category = catalog.Categories.Single();
                Assert.Equal("Travel", category.DisplayName);
                // ids missing from the catalog are left out, the order of the category is kept
                Assert.Equal(new[] { catalog.AllStyles[1], catalog.AllStyles[0] }, category.Styles);
            }
        }

        [Theory]
        [InlineData("Downloaded", 7u, 3u, true, false, true)]
        [InlineData("Downloaded", 8u, 1u, false, false, false)]
        [InlineData("PreInstalled", 7u, 2u, true, true, false)]
        [InlineData("SideLoaded", 7u, 4u, true, false, false)]
        public void InstalledState_ComesFromTheInstalledStyles(string list, uint id, uint version, bool installed, bool update, bool canUninstall)
        {
            // Every row checks style 7, whose catalog version is 3. Downloaded at 3 gives
            // installed, no update, can uninstall. Installing style 8 leaves style 7 uninstalled.
            // PreInstalled at 2 gives an update but no uninstall. SideLoaded at 4, newer than the
            // catalog, gives neither.
            IDownloadableStyle style = StyleDownloaderService.CreateCatalog(ReadCatalog(), new Uri("http://127.0.0.1/c.xml"), Installed(list, id, version)).AllStyles[0];

            Assert.Equal(installed, style.Installed);
            Assert.Equal(update, style.UpdateAvailable);
            Assert.Equal(canUninstall, style.CanUninstall);
        }

        [Fact]
        public void NoThemeStyle_CannotBeUninstalled()
        {
            DownloadableStyleCatalog2 data = ReadCatalog();
            // Id 41000 is installed at version 1, below the catalog's 3, so an update exists, yet
            // uninstall is refused for this id.
            data.Styles[0].StyleId = 41000;

            IDownloadableStyle style = StyleDownloaderService.CreateCatalog(data, new Uri("http://127.0.0.1/c.xml"), Installed("Downloaded", 41000, 1)).AllStyles[0];

            Assert.True(style.UpdateAvailable);
            Assert.False(style.CanUninstall);
        }

        [Theory]
        [InlineData(eStyleDownloadFlags.DownloadStylePreview | eStyleDownloadFlags.DownloadLargeMoodPreview, 300)]
        [InlineData(eStyleDownloadFlags.DownloadStylePreview | eStyleDownloadFlags.DownloadSmallMoodPreview, 200)]
        [InlineData(eStyleDownloadFlags.DownloadSmallMoodPreview | eStyleDownloadFlags.DownloadLargeMoodPreview, 100)]
        public async Task DownloadSize_IsThatOfThePackagePickedForTheFlags(eStyleDownloadFlags flags, long size)
        {
            // No installed styles are given, so install state plays no part in the sizes.
            IStyleCatalog catalog = StyleDownloaderService.CreateCatalog(ReadCatalog(), new Uri("http://127.0.0.1/c.xml"), new InstalledStyles());

            Assert.Equal(size, catalog.AllStyles[0].GetDownloadSize(flags));
            // Style 8 has no packages, so its size is 0 for any flags and downloading it throws
            // InvalidOperationException.
            Assert.Equal(0, catalog.AllStyles[1].GetDownloadSize(flags));
            await Assert.ThrowsAsync<InvalidOperationException>(() => catalog.AllStyles[1].DownloadAndInstallAsync(flags));
        }

        [Fact]
        public async Task Package_IsUnpackedIntoTheStyleFolder()
        {
            DownloadableStyle style = ReadCatalog().Styles[0];
            // The folder is named by GetDownloadPackageName inside a fresh random temp directory,
            // and the finally block deletes that directory as a whole.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), style.GetDownloadPackageName());
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                using (StreamWriter w = new StreamWriter(archive.CreateEntry("RoadTrip.xml").Open())) w.Write("<StyleTemplate />");
                // An entry name ending in a slash is a directory entry with no content, so the
                // archive holds three entries.
                archive.CreateEntry("Assets/");
                using (StreamWriter w = new StreamWriter(archive.CreateEntry("Assets/frame.png").Open())) w.Write("png");
            }
            // The archive was created with leaveOpen true, so the MemoryStream stays usable;
            // rewinding it lets extraction read from the start.
            zip.Position = 0;

            var progress = new System.Collections.Generic.List<int>();
            // progress.Add collects every percentage reported during extraction.
            await StyleDownloaderService.ExtractPackageAsync(zip, folder, progress.Add);

            try
            {
                Assert.Equal("<StyleTemplate />", File.ReadAllText(Path.Combine(folder, "RoadTrip.xml")));
                Assert.Equal("png", File.ReadAllText(Path.Combine(folder, "Assets", "frame.png")));
                Assert.Single(Directory.GetFiles(folder, "*.xml"));
                // Three reports for three entries, directory entry included, matching 1/3, 2/3 and
                // 3/3 of 100 with the fractions dropped.
                Assert.Equal(new[] { 33, 66, 100 }, progress);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(folder), true);
            }
        }
    }
}
