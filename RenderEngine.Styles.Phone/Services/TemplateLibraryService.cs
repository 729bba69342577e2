using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RenderEngine.Media;
using RenderEngine.Styles.Common;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using Windows.ApplicationModel;
using Windows.Storage;
using Exception = System.Exception;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Maintains library of templates and filters, completely independent of the user projects
    /// </summary>
    public class TemplateLibraryService
    {
        #region Private data members

        /// <summary>
        /// store the saving task in a static data member so that users of this class can wait until the save is completed
        /// </summary>
        private static Task _saveCacheTask;
        /// <summary>
        /// True only after a save in this process has reported success. Until then,
        /// GetInstalledStylesAsync rescans the folders instead of trusting the cache file, so the
        /// first load after every start rescans.
        /// </summary>
        private static bool _cacheSaved = false;

        #endregion

        /// <summary>
        /// Only static members, so no instances.
        /// </summary>
        private TemplateLibraryService()
        {
        }

        #region Properties

        public static IRules Rules
        {
            get { return RenderEngine.Styles.Services.Rules.Instance; }
        }

        #endregion

        #region File size estimates

        /// <summary>
        /// Get estimated size in megabytes of the compiled EDL for the given template, figured out using the tool provided
        /// </summary>
        /// <returns></returns>
        public static async Task<double> EstimateFileSizeMBAsync(UserProjectData userData, IStyle style, RenderSettings renderSettings)
        {
            return await FileSizeEstimateService.EstimateFileSizeMBAsync(userData, style, renderSettings);
        }

        /// <summary>
        /// Get estimated size in megabytes of the compiled EDL for the given template, figured out using the tool provided
        /// </summary>
        /// <returns></returns>
        public static async Task<double> EstimateFileSizeMBAsync(UserProjectData userData, IStyle style, ExpertRenderSettings renderSettings)
        {
            return await FileSizeEstimateService.EstimateFileSizeMBAsync(userData, style, renderSettings);
        }

        #endregion

        #region Intro scene preview

        /// <summary>
        /// Create a job to generate the "Intro Scene" preview for the given style
        /// </summary>
        public static async Task<IScenePreviewJob> CreateIntroScenePreviewJobAsync(UserProjectData userData, IStyle style, IProgress<IScenePreviewProgress> progress)
        {
            return await CreateIntroScenePreviewJobAsync(userData, style, progress, new RenderPreviewSettings());
        }

        /// <summary>
        /// Create a job to generate the "Intro Scene" preview for the given style
        /// </summary>
        public static async Task<IScenePreviewJob> CreateIntroScenePreviewJobAsync(
            UserProjectData userData,
            IStyle style,
            IProgress<IScenePreviewProgress> progress,
            RenderPreviewSettings settings)
        {
            // Scene 0 of the job is the intro. The user's clip filter override is left as is here,
            // unlike in CreateScenePreviewJobAsync.
            TemplateToEdlService.TemplateToEdlResults templateToEdlResults = await TemplateToEdlService.TemplateToEdlAsync(
                true,
                userData,
                settings.FramesPerSecond,
                style.Path);

            return new ScenePreviewJob(
                progress,
                settings,
                templateToEdlResults.Edl,
                userData,
                0,
                templateToEdlResults.StyleTemplate,
                templateToEdlResults.SelectedMood);
        }

        #endregion

        #region Outro scene preview

        /// <summary>
        /// Create a job to generate the "Outro Scene" preview for the given style
        /// </summary>
        public static async Task<IScenePreviewJob> CreateOutroScenePreviewJobAsync(UserProjectData userData, IStyle style, IProgress<IScenePreviewProgress> progress)
        {
            return await CreateOutroScenePreviewJobAsync(userData, style, progress, new RenderPreviewSettings());
        }

        /// <summary>
        /// Create a job to generate the "Outro Scene" preview for the given style
        /// </summary>
        public static async Task<IScenePreviewJob> CreateOutroScenePreviewJobAsync(
            UserProjectData userData,
            IStyle style,
            IProgress<IScenePreviewProgress> progress,
            RenderPreviewSettings settings)
        {
            TemplateToEdlService.TemplateToEdlResults templateToEdlResults = await TemplateToEdlService.TemplateToEdlAsync(
                true,
                userData,
                settings.FramesPerSecond,
                style.Path);

            return new ScenePreviewJob(
                progress,
                settings,
                templateToEdlResults.Edl,
                userData,
                templateToEdlResults.Edl.NumScenes - 1, // Outro is always the last scene
                templateToEdlResults.StyleTemplate,
                templateToEdlResults.SelectedMood);
        }

        #endregion

        #region Scene preview

        /// <summary>
        /// Create a job to generate preview for the given template and progress for observing render progress
        /// </summary>
        /// <param name="userData">the project to generate the preview for</param>
        /// <param name="style">the style to used for the preview</param>
        /// <param name="sceneIndex">the zero based index of the scene to generate the preview for</param>
        /// <param name="progress">object to notify the parties interested about the rendering progress</param>
        /// <returns></returns>
        public static async Task<IScenePreviewJob> CreateScenePreviewJobAsync(
            UserProjectData userData,
            IStyle style,
            int sceneIndex,
            IProgress<IScenePreviewProgress> progress)
        {
            return await CreateScenePreviewJobAsync(userData, style, sceneIndex, progress, new RenderPreviewSettings());
        }

        /// <summary>
        /// Create a job to generate preview for the given template and progress for observing render progress
        /// </summary>
        /// <param name="userData">the project to generate the preview for</param>
        /// <param name="style">the style to used for the preview</param>
        /// <param name="sceneIndex">the zero based index of the scene to generate the preview for</param>
        /// <param name="progress">object to notify the parties interested about the rendering progress</param>
        /// <param name="settings">the settings object to configure certain aspects of the preview</param>
        /// <returns></returns>
        public static async Task<IScenePreviewJob> CreateScenePreviewJobAsync(
            UserProjectData userData,
            IStyle style,
            int sceneIndex,
            IProgress<IScenePreviewProgress> progress,
            RenderPreviewSettings settings)
        {
            // store template info and override info so that we can revert back to it later
            uint? oldClipFilterOverride = userData.SceneData[sceneIndex].UserClipFilterIdOverride;

            // clear all overrides first so that user's selections are not used
            userData.SceneData[sceneIndex].UserClipFilterIdOverride = null;

            // The override is restored in the finally, so the project is left unchanged even when
            // compiling throws. SceneData must contain sceneIndex, otherwise the first access
            // throws.
            TemplateToEdlService.TemplateToEdlResults templateToEdlResults;
            try
            {
                templateToEdlResults = await TemplateToEdlService.TemplateToEdlAsync(
                    true,
                    userData,
                    settings.FramesPerSecond,
                    style.Path);
            }
            finally
            {
                // restore original values so that UI is displayed in the correct state
                userData.SceneData[sceneIndex].UserClipFilterIdOverride = oldClipFilterOverride;
            }

            // scene index passed in is zero based, need to add 1 because our UI shows scenes 1 based
            int offsetIndex = sceneIndex + 1;

            // The job numbers scenes with the intro as 0, so project scene 0 is job scene 1.
            // Example: sceneIndex 2 becomes 3.
            var job = new ScenePreviewJob(
                progress,
                settings,
                templateToEdlResults.Edl,
                userData,
                offsetIndex,
                templateToEdlResults.StyleTemplate,
                templateToEdlResults.SelectedMood);

            // The user's filter was kept out of the compiled EDL and is set on the job instead.
            // When the filter cannot be found or loaded, the preview runs without it.
            if (oldClipFilterOverride.HasValue)
            {
                IFilter filter = await LoadFilterAsync(oldClipFilterOverride.Value);
                if (filter != null)
                {
                    job.Filter = filter.CreateFilter();
                }
            }

            return job;
        }

        #endregion

        #region Preview render job

        /// <summary>
        /// Create a render job for the given project using the template, with lowest quality settings for taking a preview.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        public static async Task<IRenderJob> CreatePreviewRenderJobAsync(UserProjectData userData, IStyle style, StorageFile outputFile)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, RenderSettings.CreatePreviewSettings());
        }

        /// <summary>
        /// Create a render job for the given project using the template, with lowest quality settings for taking a preview.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        public static async Task<IRenderJob> CreatePreviewRenderJobAsync(
            UserProjectData userData,
            IStyle style,
            StorageFile outputFile,
            RenderProgressSettings progressSettings)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, RenderSettings.CreatePreviewSettings(), progressSettings);
        }

        #endregion

        #region Render job

        /// <summary>
        /// Create a render job for the given project using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of render quality</param>
        public static async Task<IRenderJob> CreateRenderJobAsync(UserProjectData userData, IStyle style, StorageFile outputFile, RenderSettings settings)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, settings, new RenderProgressSettings());
        }

        /// <summary>
        /// Create a render job for the given project using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of the render quality</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        public static async Task<IRenderJob> CreateRenderJobAsync(
            UserProjectData userData,
            IStyle style,
            StorageFile outputFile,
            RenderSettings settings,
            RenderProgressSettings progressSettings)
        {
            // A null userData is rejected before any compiling starts.
            if (userData == null)
            {
                throw new ArgumentException("userData cannot be null", "userData");
            }

            // Frames per second as a ratio. Example: 30000/1001 gives about 29.97. In double
            // arithmetic a zero denominator gives Infinity or NaN, not an exception.
            double fps = ((double)settings.FrameRateRatio.Numerator / (double)settings.FrameRateRatio.Denominator);
            TemplateToEdlService.TemplateToEdlResults compilerResults = await TemplateToEdlService.TemplateToEdlAsync(
                false /*showDraftImage*/, 
                userData, 
                fps,
                style.Path);

            return RenderEngineService.Instance.CreateRenderJob(
                new ManagedApp(), 
                outputFile, 
                compilerResults.Edl, 
                settings.GetEdlRenderSettings(false),
                progressSettings != null ? progressSettings.ProgressSettings : null);
        }

        /// <summary>
        /// Create a render job for the given project using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of the render quality</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        /// <returns></returns>
        public static async Task<IRenderJob> CreateRenderJobAsync(
            UserProjectData userData,
            IStyle style,
            StorageFile outputFile,
            ExpertRenderSettings settings,
            RenderProgressSettings progressSettings)
        {
            if (userData == null)
            {
                throw new ArgumentException("userData cannot be null", "userData");
            }

            double fps = ((double)settings.FrameRateRatio.Numerator / (double)settings.FrameRateRatio.Denominator);
            TemplateToEdlService.TemplateToEdlResults compilerResults = await TemplateToEdlService.TemplateToEdlAsync(
                false /*showDraftImage*/,
                userData,
                fps,
                style.Path);

            return RenderEngineService.Instance.CreateRenderJob(
                new ManagedApp(),
                outputFile,
                compilerResults.Edl,
                settings.GetEdlRenderSettings(true),
                progressSettings != null ? progressSettings.ProgressSettings : null);
        }

        /// <summary>
        /// Create a render job for the given project's intro scene using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of the render quality</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        public static async Task<IRenderJob> CreateIntroSceneRenderJobAsync(
            UserProjectData userData,
            IStyle style,
            StorageFile outputFile,
            RenderSettings settings,
            RenderProgressSettings progressSettings)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, settings, progressSettings);
        }

        /// <summary>
        /// Create a render job for the given project's outro scene using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of the render quality</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        public static async Task<IRenderJob> CreateOutroSceneRenderJobAsync(
            UserProjectData userData,
            IStyle style,
            StorageFile outputFile,
            RenderSettings settings,
            RenderProgressSettings progressSettings)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, settings, progressSettings);
        }

        /// <summary>
        /// Create a render job for the given project and scene using the template.
        /// Caller should call Initialize on returned job.
        /// </summary>
        /// <param name="userData">User project data</param>
        /// <param name="style">the style used to compile the project into an EDL file.</param>
        /// <param name="sceneIndex">the project scene</param>
        /// <param name="outputFile">The render output file</param>
        /// <param name="settings">Settings for different aspects of the render quality</param>
        /// <param name="progressSettings">Settings for render progress callback from app native to managed code</param>
        public static async Task<IRenderJob> CreateSceneRenderJobAsync(
            UserProjectData userData,
            int sceneIndex,
            IStyle style,
            StorageFile outputFile,
            RenderSettings settings,
            RenderProgressSettings progressSettings)
        {
            return await CreateRenderJobAsync(userData, style, outputFile, settings, progressSettings);
        }

        #endregion

        #region Available Styles

        public static async Task<IStyle[]> GetAvailableStylesAsync()
        {
            List<Style> available = new List<Style>();

            // autoSave true starts a cache save in the background, which is not awaited here.
            InstalledStyles installed = await GetInstalledStylesAsync(/* autoSave */ true);

            // Where several lists hold the same style id, side-loaded beats downloaded and
            // downloaded beats preinstalled. Example: id 7 preinstalled and downloaded appears
            // once, as the downloaded style.
            available.AddRange(from s in installed.PreInstalledStyles
                               where !installed.DownloadedStyles.Any(t => t.Style.Id == s.Style.Id) &&
                                     !installed.SideLoadedStyles.Any(t => t.Style.Id == s.Style.Id)
                               select s.Style);

            available.AddRange(from s in installed.DownloadedStyles
                               where !installed.SideLoadedStyles.Any(t => t.Style.Id == s.Style.Id)
                               select s.Style);

            // Side-loaded styles are never filtered, so duplicate ids among them all appear.
            available.AddRange(from o in installed.SideLoadedStyles
                               select o.Style);

            // Sorted by Id, then Version, then DisplayName.
            SortStyles(available);
            return available.ToArray();
        }

        #endregion

        #region Uninstall styles

        /// <summary>
        /// Delete the folder containing the template and remove it from cache.
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public static async Task UninstallStyleAsync(IStyle style)
        {
            await UninstallStyleAsync(style.Id);
        }

        /// <summary>
        /// Delete the folder containing the template and remove it from cache.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static async Task UninstallStyleAsync(uint id)
        {
            // Checked before the cache is loaded, so nothing is changed.
            if (id == 41000)
            {
                throw new Exception("The 'No-Theme' style cannot be uninstalled");
            }

            // autoSave false because this method saves the cache itself after changing it, which
            // avoids a second save.
            InstalledStyles styles = await GetInstalledStylesAsync(/* autoSave */ false);

            // Downloaded styles are searched first, and preinstalled ones only when no downloaded
            // match exists. Side-loaded styles are never uninstalled here. An unknown id changes
            // nothing and saves nothing.
            InstalledStyle foundStyle = styles.DownloadedStyles.FirstOrDefault((InstalledStyle o) => { return o.Style.Id == id; });
            List<InstalledStyle> list = styles.DownloadedStyles;

            if (foundStyle == null)
            {
                foundStyle = styles.PreInstalledStyles.FirstOrDefault((InstalledStyle o) => { return o.Style.Id == id; });
                list = styles.PreInstalledStyles;
            }

            if (foundStyle != null)
            {
                // The folder is deleted before the entry leaves the cache. If the delete throws,
                // the entry stays.
                StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(foundStyle.FolderPath);
                await folder.DeleteAsync();
                list.Remove(foundStyle);

                // Stored so that concurrent GetInstalledStylesAsync calls wait for this save
                // before reading the file.
                _saveCacheTask = SaveStylesAsync(styles);
                await _saveCacheTask;
            }
        }

        private static async Task SaveStylesAsync(InstalledStyles styles)
        {
            // A save that returns false clears the flag, which forces the next load to rescan the
            // folders.
            _cacheSaved = await styles.SaveAsync();
        }

        #endregion

        #region Read cached style definition

        /// <summary>
        /// Get the recommended render settings based on the resolution of the project's images and videos
        /// </summary>
        public static eRenderSettingDefault GetRecommendedRenderSettings(UserProjectData userData)
        {
            // The thresholds are the pixel counts of the Low and Medium default resolutions. Each
            // image or video scene counts toward the smallest level its pixel count fits in.
            RenderSettings ls = new RenderSettings();
            ls.SetDefaults(eRenderSettingDefault.Low);
            ResolutionDetails lrl = new ResolutionDetails(ls.Resolution);
            uint lowRes = lrl.Width * lrl.Height;

            RenderSettings ms = new RenderSettings();
            ms.SetDefaults(eRenderSettingDefault.Medium);
            ResolutionDetails mrl = new ResolutionDetails(ms.Resolution);
            uint medRes = mrl.Width * mrl.Height;

            int lowCount = 0;
            int medCount = 0;
            int highCount = 0;

            foreach (UserSceneData data in userData.SceneData)
            {
                if (data.AssetType == eSceneAssetType.Image || data.AssetType == eSceneAssetType.Video)
                {
                    uint res = (uint) (data.Resolution.Width * data.Resolution.Height);

                    // A zero resolution is treated as unknown and does not vote.
                    if (res == 0)
                    {
                        continue;
                    }

                    if (res <= lowRes)
                    {
                        ++lowCount;
                    }
                    else if (res <= medRes)
                    {
                        ++medCount;
                    }
                    else
                    {
                        ++highCount;
                    }
                }
            }

            // Ties favour the higher level. Equal counts, including a project without media
            // (0/0/0), give High. Example: low 2, medium 2, high 1 gives Medium.
            if(lowCount == medCount && medCount == highCount)
            {
                return eRenderSettingDefault.High;
            }
            if(highCount >= medCount && highCount >= lowCount)
            {
                return eRenderSettingDefault.High;
            }
            if(medCount >= highCount && medCount >= lowCount)
            {
                return eRenderSettingDefault.Medium;
            }

            return eRenderSettingDefault.Low;
        }

        #endregion

        #region Download style catalog

        /// <summary>
        /// Downloads style catalog from the given server.
        /// The provider may download from cache instead of the server if permissible.
        /// </summary>
        /// <param name="serverUri"></param>
        /// <returns></returns>
        public static async Task<IStyleCatalog> DownloadStyleCatalogAsync(string serverUri)
        {
            return await StyleDownloaderService.DownloadStyleCatalogAsync(serverUri);
        }

        /// <summary>
        /// Resumes style downloads that were interrupted earlier
        /// </summary>
        /// <returns></returns>
        public static async Task<Task<IStyle>[]> ResumeDownloadsAsync()
        {
            return await StyleDownloaderService.ResumeDownloadsAsync();
        }

        #endregion

        #region Filters

        public static async Task<IFilterCategory[]> GetAvailableFiltersAsync()
        {
            return await CleanerService.GetFilterCategoriesAsync();
        }

        /// <summary>
        /// Optimization for loading a filter that was selected in Project Editor instead of having to load all
        /// filters for every project
        /// </summary>
        /// <param name="filterId"></param>
        /// <returns></returns>
        private static async Task<IFilter> LoadFilterAsync(uint filterId)
        {
            // Any failure while loading filters returns null, the same as an unknown id. Across
            // categories the first filter with the id wins.
            try
            {
                IFilterCategory[] categories = await GetAvailableFiltersAsync();
                foreach (IFilterCategory cat in categories)
                {
                    foreach (IFilter filter in cat.Filters)
                    {
                        if (filter.FilterId == filterId)
                        {
                            return filter;
                        }
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        #endregion

        #region Installed styles

        /// <summary>
        /// Gets styles that are already installed, installs styles that are not installed.
        /// </summary>
        /// <returns></returns>
        internal static async Task<InstalledStyles> GetInstalledStylesAsync()
        {
            return await GetInstalledStylesAsync(/* autoSave */ true);
        }

        /// <summary>
        /// Gets styles that are already installed, installs styles that are not installed.
        /// </summary>
        /// <returns></returns>
        private static async Task<InstalledStyles> GetInstalledStylesAsync(bool autoSave)
        {
            // wait for downloader to complete any work it has to do
            // loading operations may result in wrong values for style catalogs and downloader service functionality
            await StyleDownloaderService.WaitForResumeDownloadsToComplete();

            // allow the save operation to complete first if it is still in progress
            if (_saveCacheTask != null)
            {
                // Waiting here keeps the cache file from being read while it is still being
                // written. A save that threw rethrows here.
                await _saveCacheTask;
            }

            // load the cache from a file
            InstalledStyles installedCache = await InstalledStyles.LoadAsync();

            // Cache the language for future loads
            string languageCode = LocalizationService.LanguageCode;

            // check whether the cache contains all the styles
            // initially we were also checking whether the cache contained sufficient number of styles
            // but that ended up in an infinite loop under certain conditions
            if (_cacheSaved &&
                installedCache != null &&
                installedCache.LanguageCode == languageCode)
            {
                // Each Style is built with the language code, so a cache from another language is
                // discarded and rebuilt from scratch.
                return installedCache;
            }

            // create empty cache
            if (installedCache == null || installedCache.LanguageCode != languageCode)
            {
                installedCache = new InstalledStyles();
                installedCache.LanguageCode = languageCode;
            }

            #region Merge templates from all folders

            // ----- installed templates folder ------
            string installedPath = Path.Combine(Package.Current.InstalledLocation.Path, "Templates");
            // Styles shipped in the app package become the preinstalled list.
            StyleTemplatesFolder styleFilesInApp = await FileHelper.GetStylesFileInfoAsync(installedPath);
            await MergeStyleListsAsync(
                installedCache.PreInstalledStyles,
                styleFilesInApp, languageCode,
                false/* downloaded */,
                false/* sideloaded */);

            // ------- default folder content -----------
            string defaultFolder = Path.Combine(ApplicationData.Current.LocalFolder.Path, "Templates");
            StyleTemplatesFolder defaultTemplates = await FileHelper.GetStylesFileInfoAsync(defaultFolder);
            // The LocalFolder Templates folder holds both unpacked downloads and styles copied by
            // InstallStyle.
            await MergeStyleListsAsync(
                installedCache.DownloadedStyles, 
                defaultTemplates,
                languageCode,
                true /* downloaded */,
                true /* sideloaded */);

            // ------- camera roll folder content ---------
            try
            {
                // Any failure here, such as the camera roll being inaccessible, is ignored. The
                // side-loaded list then keeps whatever the cache file had.
                string cameraRollFolder = Path.Combine(KnownFolders.CameraRoll.Path, "Templates");
                StyleTemplatesFolder templates = await FileHelper.GetStylesFileInfoAsync(cameraRollFolder);
                await MergeStyleListsAsync(
                    installedCache.SideLoadedStyles,
                    templates,
                    languageCode,
                    true /*downloaded*/,
                    true /*sideloaded*/);
            }
            catch
            {
            }

            #endregion

            // The save is deliberately not awaited; the next GetInstalledStylesAsync call waits
            // for it.
            if (autoSave)
            {
                _saveCacheTask = SaveStylesAsync(installedCache);
                // DO NOT await on it here. Caller can await on TemplateLibraryService._saveCacheTask if it is interested.
            }
            return installedCache;
        }

        /// <summary>
        /// Cache entries and disc folders are matched by folder path, ignoring case. Cached entries
        /// whose folder is gone are dropped, and new folders are loaded. A kept entry is not
        /// reloaded, so edits to its xml show up only after the cache is rebuilt.
        /// </summary>
        private static async Task MergeStyleListsAsync(
            List<InstalledStyle> stylesInCache,
            StyleTemplatesFolder stylesOnDisc,
            string languageCode,
            bool downloadedStyle,
            bool installedStyle)
        {
            // ------- discover new templates -----------
            List<StyleFileInfo> cachedTemplateList = new List<StyleFileInfo>();
            // With no folder info or an empty folder, every cached entry of this list is removed.
            if (stylesOnDisc != null && stylesOnDisc.Styles != null)
            {
                // NOTE: we avoid repeated enumerations of the array by pulling it out explicitly
                StyleFileInfo[] discStyleFileInfo = stylesOnDisc.Styles;

                if (discStyleFileInfo.Length > 0)
                {
                    cachedTemplateList.AddRange(discStyleFileInfo);
                }
            }

            // First merge - start with the names in cache, match up actual file names
            // This handles the case where the app was updated with a style that we already downloaded
            // app style takes up the same folder as the style we downloaded & installed from 3rd party
            // so we want to remove the style that we downloaded, since it's no longer side loaded
            for (int index = 0; index < stylesInCache.Count;)
            {
                // The index advances only when an entry is kept, because RemoveAt moves the next
                // entry into the same slot.
                StyleFileInfo sfi = cachedTemplateList.FirstOrDefault((StyleFileInfo o) => { return string.Equals(o.FolderPath, stylesInCache[index].FolderPath, StringComparison.OrdinalIgnoreCase); });
                if (sfi == null)
                {
                    // style not available on the disc. remove it from the cache because it might not be there on the disc
                    stylesInCache.RemoveAt(index);
                    continue;
                }

                // style file is available also on the disc, remove it from the list of potential new styles
                cachedTemplateList.Remove(sfi);

                // move on to next template
                index++;
            }

            if (cachedTemplateList.Count > 0)
            {
                // there are new style files available on the disc, load the style files
                foreach (StyleFileInfo styleFileInfo in cachedTemplateList)
                {
                    InstalledStyle newStyle = await LoadStyleTemplateAsync(styleFileInfo, languageCode, downloadedStyle, installedStyle);
                    if (newStyle != null)
                    {
                        // Style files that fail to load are skipped, so a bad xml never reaches
                        // the cache.
                        stylesInCache.Add(newStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Called by style downloader when a new style has been installed
        /// </summary>
        internal static async Task NewStyleInstalledAsync(Style newStyle)
        {
            // Remove style info from cache
            string folder = Path.GetDirectoryName(newStyle.Path);

            // The rescan may already contain the freshly unpacked folder under this id. Removing
            // every match below and adding the new entry once keeps a single entry. autoSave is
            // false because the cache is saved below.
            InstalledStyles installedStyles = await GetInstalledStylesAsync(false);
            

            // Pass 0 is the downloaded list and pass 1 the preinstalled list. Only the first match
            // in each list is removed.
            for (int a = 0; a < 2; ++a)
            {
                var list = a == 0 ? installedStyles.DownloadedStyles : installedStyles.PreInstalledStyles;
                var foundStyle = list.FirstOrDefault(o => o.Style.Id == newStyle.Id);
                if (foundStyle != null)
                {
                    list.Remove(foundStyle);
                    // Only older downloaded folders are deleted, and never the new folder itself,
                    // which the rescan may have listed. Preinstalled entries are only dropped from
                    // the cache.
                    if (a == 0 && !string.Equals(foundStyle.FolderPath, folder, StringComparison.OrdinalIgnoreCase))
                    {
                        // Delete old style
                        var srcFolder = await StorageFolder.GetFolderFromPathAsync(foundStyle.FolderPath);
                        await srcFolder.DeleteAsync();
                    }
                }
            }

            var dwnldStyle = new InstalledStyle();
            dwnldStyle.FolderPath = folder;
            dwnldStyle.Style = newStyle;
            installedStyles.DownloadedStyles.Add(dwnldStyle);

            // save the updated cache
            _saveCacheTask = SaveStylesAsync(installedStyles);

            await _saveCacheTask;
        }

        /// <summary>
        /// Called to move all new templates to the local app data (from the app installed folder, camera roll, etc.)
        /// </summary>
        /// <param name="styleFolder"></param>
        /// <returns>The installed style.  If called to upgrade, will be the new style, which is why it returns it</returns>
        public static async Task<IStyle> InstallStyle(StorageFolder styleFolder)
        {
            string languageCode = LocalizationService.LanguageCode;
            IEnumerable<StorageFile> xmlFiles = await styleFolder.QueryFilesAsync(".xml");
            // Exactly one xml file is required. These errors are thrown before the wrapping below.
            if (xmlFiles.Count() == 0)
            {
                throw new Exception("The folder does not contain an xml file.");
            }
            if (xmlFiles.Count() > 1)
            {
                throw new Exception("Style folder can contain only 1 xml file");
            }

            string xmlFileName = xmlFiles.ElementAt(0).Name;
            // The template is loaded first to learn the id and version that decide what is
            // replaced and where the files go.
            StyleTemplate style = await StyleTemplate.LoadAsync(xmlFiles.ElementAt(0));

            // if a possibly older version of the style is being overwritten by a newer one, kill off the old one, first
            try
            {
                // Uninstall failures are ignored, including the refusal for id 41000 and folder
                // delete errors. The new copy is installed anyway.
                await UninstallStyleAsync(style.StyleId);
            }
            catch
            {
            }

            try
            {
                StorageFolder defaultFolder = await ApplicationData.Current.LocalFolder.CreateFolderAsync("Templates", CreationCollisionOption.OpenIfExists);

                // Example: StyleId 1234, version 5 gives the folder "00001234.005". OpenIfExists
                // reuses a folder of the same version. Files are overwritten, but files that are
                // no longer in the source stay.
                StorageFolder destFolder = await defaultFolder.CreateFolderAsync(string.Format("{0:D08}.{1:D03}", style.StyleId, style.StyleVersion), CreationCollisionOption.OpenIfExists);

                // copy all files from source folder to destination folder
                IReadOnlyList<StorageFile> files = await styleFolder.GetFilesAsync();
                // Only files directly in the source folder are copied; subfolders are not.
                foreach (StorageFile sourceFile in files)
                {
                    await sourceFile.CopyAsync(destFolder, sourceFile.Name, NameCollisionOption.ReplaceExisting);
                }

                StyleFileInfo info = new StyleFileInfo();
                info.FolderPath = destFolder.Path;
                info.XmlFileName = xmlFileName;

                // Same flags as the LocalFolder merge, so this entry matches what a later rescan
                // would produce.
                InstalledStyle infoNewStyle = await LoadStyleTemplateAsync(info, languageCode, true, true);
                if (infoNewStyle == null)
                {
                    throw new Exception("The style xml could not be loaded.");
                }

                InstalledStyles installedStyles = await GetInstalledStylesAsync(false);
                // RemoveAll also covers the rescan having already picked up this folder under the
                // same id.
                installedStyles.DownloadedStyles.RemoveAll(o => o.Style.Id == infoNewStyle.Style.Id);
                installedStyles.DownloadedStyles.Add(infoNewStyle);

                _saveCacheTask = SaveStylesAsync(installedStyles);

                await _saveCacheTask;

                return infoNewStyle.Style;
            }
            catch (Exception e)
            {
                // Every failure here, including the load failure above, is wrapped. The original
                // exception is kept as the inner exception.
                throw new Exception("Failed to install project: " + e.Message, e);
            }
        }

        private static void SortStyles(List<Style> styles)
        {
            if (styles != null)
            {
                styles.Sort(
                    (a, b) =>
                    a.Id == b.Id
                        ? (a.Version == b.Version ? a.DisplayName.CompareTo(b.DisplayName) : a.Version.CompareTo(b.Version))
                        : a.Id.CompareTo(b.Id));
            }
        }

        private static async Task<InstalledStyle> LoadStyleTemplateAsync(StyleFileInfo style, string languageCode, bool downloadedStyle, bool installedStyle)
        {
            // Any failure, whether a missing file or an invalid template, returns null. Callers
            // skip the style instead of failing the whole load.
            try
            {
                string xmlFile = System.IO.Path.Combine(style.FolderPath, style.XmlFileName);
                StorageFile file = await StorageFile.GetFileFromPathAsync(xmlFile);

                StyleTemplate template = await StyleTemplate.LoadAsync(file);
                InstalledStyle istyle = new InstalledStyle();
                istyle.FolderPath = style.FolderPath;
                istyle.Style = new Style(template, xmlFile, languageCode, installedStyle);
                return istyle;
            }
            catch
            {
                // don't allow a bad template file to crash everything
            }

            return null;
        }


        #endregion
    }
}
