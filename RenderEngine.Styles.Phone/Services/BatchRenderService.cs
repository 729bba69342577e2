using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using RenderEngine.Styles.UserData;
using RenderEngine.Styles.TemplateData;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.System;
using Windows.Security.ExchangeActiveSyncProvisioning;

namespace RenderEngine.Styles.Services
{

    /// <summary>
    /// class for the implementation of the batch job mode for STM.  launch one of these effectively
    /// takes over the app for repeated renders.  do not launch one of these if your intention is to 
    /// test one specific style only
    /// 
    /// PLEASE NOTE: i hacked this in at the last minute for version 2.4.0.0 and is a hack job, but it works
    /// as expected (although it is quite buggy still) - so if you use it or want to expand on its functionality,
    /// just be aware that probably needs more work before it is suitable for general use (production)
    /// </summary>
    public class BatchRenderService
    {
        #region debug class
        class LogFile
        {
            string _deviceInfo;
            string _deviceName;
            StorageFolder _outputFolder;
            StorageFile _logFile;

            // folder which log file is in, as well as any mp4s made from a failed attempt
            public StorageFolder OutputFolder { get { return _outputFolder; } }

            // don't publicly allow instance creation until the factory static method 
            private LogFile()
            {
                // The device name becomes a filename prefix that ends in "_". It stays empty if
                // the device information can't be read. Exceptions are swallowed so logging never
                // blocks a batch, which can leave _deviceInfo null and the first header line
                // blank.
                _deviceName = string.Empty;
                try
                {
                    var deviceInfo = new EasClientDeviceInformation();
                    if (!string.IsNullOrWhiteSpace(deviceInfo.FriendlyName)) _deviceName = deviceInfo.FriendlyName + "_";
                    if (!string.IsNullOrWhiteSpace(deviceInfo.SystemProductName)) _deviceName = _deviceName + deviceInfo.SystemProductName + "_";

                    _deviceInfo = string.Format("{0}  {1}  {2}",
                        deviceInfo.SystemManufacturer,
                        deviceInfo.SystemProductName,
                        deviceInfo.SystemFirmwareVersion);
                }
                catch 
                {
                }
            }

            /// <summary>
            /// create a log file for the batch render, dump settings etc to it
            /// we will call into here before we touch a folder (such as clearing one) 
            /// with contents that need to be preserved
            /// </summary>
            public static async Task<LogFile> CreateLogFileAsync(UserProjectData userData, BatchRenderSettings settings)
            {
                var logFile = new LogFile();

                // create output folder
                var picsFolder = KnownFolders.PicturesLibrary;
                var parentOutFolder = await picsFolder.CreateFolderAsync("RenderEngineOutput", CreationCollisionOption.OpenIfExists );

                var now = DateTime.Now;
                // The escaped dots and underscore are literal, so the stamp is
                // year.month.day_hourminutesecond, with one-second resolution.
                var timeStamp = now.ToString("yyyy\\.MM\\.dd\\_HHmmss");
                try
                {
                    var folderName = string.Format("{0}StylesOutput_{1}", logFile._deviceName, timeStamp);
                    // FailIfExists makes a second batch started in the same second, with the same
                    // device prefix, throw here instead of writing into the first batch's folder.
                    logFile._outputFolder = await parentOutFolder.CreateFolderAsync(folderName, CreationCollisionOption.FailIfExists);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to create debug output folder", ex);
                }

                // create log file
                var logFileName = string.Format("{0}LOG_{1}.csv", logFile._deviceName, timeStamp);
                logFile._logFile = await logFile._outputFolder.CreateFileAsync(logFileName, CreationCollisionOption.ReplaceExisting);

                // cursor to open the file
                using (var stream = await logFile._logFile.OpenStreamForWriteAsync())
                using (var writer = new StreamWriter(stream))
                {
                    // settings
                    var header = new StringBuilder();
                    header.AppendLine(logFile._deviceInfo);
                    header.AppendLine(string.Format("Add Filters, {0}", (settings.AddFiltersAndEffects) ? "YES" : "NO"));
                    header.AppendLine(string.Format("Auto Fill Text, {0}", (settings.AutoFillAllText) ? "YES" : "NO"));
                    header.AppendLine(string.Format("Set Scene Length, {0}", (!settings.SetSceneLengths) ? "NO" : string.Format( "{0:F02} seconds", settings.SceneLengthSeconds )));
                    header.AppendLine(string.Format("Set video scenes to max length, {0}", (settings.SetVideoScenesToMaxLength) ? "YES" : "NO"));
                    header.AppendLine(string.Format("Image Feedback disabled, {0}", (settings.DisableImageFeedback) ? "YES" : "NO"));
                    header.AppendLine(string.Format("Notes, {0}", settings.Notes));
                    // AppMemoryUsageLimit is in bytes, so this converts it to MB.
                    header.AppendFormat("Application Memory Available, {0:F02}", MemoryManager.AppMemoryUsageLimit / 1048576d);
                    header.AppendLine();
                    header.AppendLine();

                    // scenes
                    for (var i = 0; i < userData.SceneData.Count; i++)
                    {
                        var scene = userData.SceneData[i];
                        var sceneName = string.Empty;
                        switch (userData.SceneData[i].AssetType)
                        {
                            case eSceneAssetType.Image:
                                sceneName = string.Format("{0}  ({1} x {2})  {3:F02} seconds", Path.GetFileName(scene.FilePath), scene.Resolution.Width, scene.Resolution.Height, scene.Length.TotalSeconds);
                                break;
                            case eSceneAssetType.Video:
                                // For video, the logged length is the trimmed span, OutPoint minus
                                // InPoint, not the full clip length.
                                sceneName = string.Format("{0}  ({1} x {2})  {3:F02} seconds", Path.GetFileName(scene.FilePath), scene.Resolution.Width, scene.Resolution.Height, scene.OutPoint.TotalSeconds - scene.InPoint.TotalSeconds);
                                break;
                            case eSceneAssetType.Title:
                                sceneName = string.Format("Title  {0:F02} seconds", scene.Length.TotalSeconds);
                                break;
                        }
                        // The scene description is quoted so commas inside file names stay in one
                        // CSV field.
                        header.AppendFormat("SCENE {0}, \"{1}\"", i + 1, sceneName);
                        header.AppendLine();
                    }

                    header.AppendLine();
                    header.AppendLine();
                    header.AppendLine();

                    // header row for results
                    header.Append("File Name, Style, id, Version, Mood Index, Mood, Width, Height, FPS, Audio Bit Rate, Soft Clipping Threshold, Success (attempts), Render Rate, App Memory(MB), Estimated Render Engine Memory (MB), File Size (MB), Video Length (s), Render Time (s), Battery Level at Start, Battery Level at End, Max Buffer Count");
                    // The header reserves SceneData.Count + 2 scene columns, numbered from 0, with
                    // a "cache a, cache b, trans" triple after every one but the last. For
                    // example, 3 scenes give SCENE 0 to SCENE 4 and four triples, 17 columns in
                    // all. RenderFinishedAsync fills these from SceneMemoryUsage, so the rows only
                    // line up when that array has this length.
                    var maxScene = userData.SceneData.Count + 2;
                    for (var s = 0; s < maxScene; s++)
                    {
                        header.AppendFormat(", SCENE {0}", s);
                        if ((s + 1) < maxScene) header.AppendFormat(", cache a, cache b, trans", s);
                    }
                    header.Append(", Failed Attempt MB, Failed Render Time, Failed Scene Index");

                    // write
                    writer.WriteLine(header.ToString());
                    writer.Flush();
                    writer.Dispose();
                    stream.Dispose();
                }

                return logFile;
            }

            // write the line that starts the reporting for a style render
            public async Task RenderStartAsync(IStyle style, int moodIndex, string fileName)
            {
                // cursor to open the file
                using (var stream = await _logFile.OpenStreamForWriteAsync())
                using (var writer = new StreamWriter(stream))
                {
                    // OpenStreamForWriteAsync opens at position 0 without truncating, so without
                    // this seek the row would be written over the CSV header at the start of the
                    // file. Each row is appended this way by reopening the file.
                    stream.Seek(0, SeekOrigin.End);                                                                                     // we originally did truncate (param of true to OpenStreamForWriteAsync) because 
                    // CreationCollisionOption.ReplaceExisting on CreateFileAsync doesn't fucking work.  But now it seems that actually it's fine and overwriting does 
                    // work, I dunno.  We do however now need to seek to the end so we don't overwrite what we are about to write
                
                    var results = new StringBuilder();
                    // This writes the first six fields with no line ending. RenderFinishedAsync
                    // appends the rest of the same row, starting with ", ", and ends it with
                    // WriteLine, so the two calls must stay paired and in this order for each
                    // style. Callers keep moodIndex inside style.Moods.
                    results.AppendFormat("{0}, {1}, {2}, {3}, {4}, {5}", fileName, style.DisplayName, style.Id, style.Version, moodIndex, style.Moods[moodIndex].DisplayName);

                    // write
                    writer.Write(results.ToString());
                    writer.Flush();
                    writer.Dispose();
                    stream.Dispose();
                }
            }

            /// <summary>
            /// write the results of a render to log file
            /// </summary>
            /// <param name="ex"></param>
            public async Task<IBatchRenderResult> RenderFinishedAsync(UserProjectData userData, IStyle style, IRenderStatistics results, StorageFile outputFile, RenderSettings settings, ExpertRenderSettings expertSettings, Exception ex )
            {
                // log results
                using (var stream = await _logFile.OpenStreamForWriteAsync())
                using (var writer = new StreamWriter(stream))
                {
                    // NOTE: see comment in RenderStartAsync regarding why this is required now
                    stream.Seek(0, SeekOrigin.End);

                    var resultLine = new StringBuilder();
                    // A result object is returned even when the render produced no statistics, so
                    // callers must check RenderStatistics for null.
                    var res = new BatchRenderResult() { RenderStatistics = results };

                    // i could samt this whole thing by mapping estimate size with power of 2 for resolution, but hey ho it'll do
                    if ( expertSettings != null )
                    {
                        res.FrameRate = expertSettings.FrameRate;
                        res.Resolution = expertSettings.Resolution;

                        // The estimate is in MB and comes from whichever settings object is used
                        // for the render.
                        res.EstimatedFileSize = await TemplateLibraryService.EstimateFileSizeMBAsync(userData, style, expertSettings);
                    }
                    else if ( settings != null )
                    {
                        res.FrameRate = settings.FrameRate;
                        res.Resolution = settings.Resolution;

                        res.EstimatedFileSize = await TemplateLibraryService.EstimateFileSizeMBAsync(userData, style, settings);
                    }

                    if (outputFile != null)
                    {
                        res.Uri = new Uri(outputFile.Path);
                    }

                    if (results != null)
                    {
                        var fileMB = 0d;

                        try
                        {
                            // A null or unreadable outputFile throws into the empty catch, leaving
                            // FileSize and the MB column at 0.
                            var fileProperties = await outputFile.GetBasicPropertiesAsync();
                            res.FileSize = fileProperties.Size;
                            // 1048576 is 1024 * 1024, so 5242880 bytes gives 5.00.
                            fileMB = fileProperties.Size / 1048576d;            // to make MB
                        }
                        catch { }
                                

                        // Example: "NoError-HW(1)". "(2)" marks a run that has a
                        // FailedRenderAttempt recorded, meaning the result came from a second
                        // attempt.
                        var success = string.Format("{0}-{1}({2})",
                            results.RenderError,
                            (results.UsedHWEncoder) ? "HW" : "SW",
                            (results.FailedRenderAttempt == null) ? "1" : "2");

                        var renderRate = 0d;
                        // Both values are in ticks, so the ratio has no unit: a 60 s render of a
                        // 30 s video gives 2.00. A zero duration leaves 0 instead of dividing to
                        // infinity or NaN.
                        if (results.VideoDuration > 0) renderRate = results.TotalTime / (double)results.VideoDuration;

                        // resolution output
                        var resolutionDetails = new ResolutionDetails((expertSettings != null) ? expertSettings.Resolution : settings.Resolution);
                        resultLine.AppendFormat(
                            ", {0}, {1}, {2:F02}, {3}, {4}, {5}, {6:F03}, {7:F02}, {8:F02}, {9:F02}, {10}, {11}, {12}, {13}, {14}",
                            resolutionDetails.Width,
                            resolutionDetails.Height,
                            (expertSettings != null) ? ((double)expertSettings.FrameRateRatio.Numerator / expertSettings.FrameRateRatio.Denominator) : ((double)settings.FrameRateRatio.Numerator / settings.FrameRateRatio.Denominator),
                            (expertSettings != null) ? expertSettings.AudioBitRate : settings.AudioBitRate,
                            (expertSettings == null) ? ((!settings.SoftClippingEnabled) ? "Disabled" : settings.SoftClippingThresholdDb.ToString("F02")) : ((!expertSettings.SoftClippingEnabled) ? "Disabled" : expertSettings.SoftClippingThresholdDb.ToString("F02")),
                            success,
                            renderRate,                                                 // in horrible csv to excel ready structure, things with certain symbols in as text within the field gets converted to the date format
                            results.MaxAppMemoryUsage,                                  // which it shouldn't really - the error reports get it right, so it is something to do with how excel parses csv
                            results.MaxEstimatedMemoryUsage,
                            fileMB,
                            System.TimeSpan.FromTicks(results.VideoDuration).ToString(@"hh\:mm\:ss\:ffff"),            // conversion to TimeSpan formats as hours, minutes seconds in a format that excel knows how to import as a timespan, which works horribly with the timespan colon notation
                            System.TimeSpan.FromTicks(results.TotalTime).ToString(@"hh\:mm\:ss\:ffff"),
                            results.BatteryLevelAtStart,
                            results.BatteryLevelAtEnd,
                            results.MaxCpuBufferCount
                            );

                        // scene break down lines
                        if (results.SceneMemoryUsage != null)
                        {
                            // The column layout must match the header: one scene cell, then three
                            // transition cells after every scene except the last. A null usage
                            // still writes an empty cell so later columns keep their position.
                            for (var scene = 0; scene < results.SceneMemoryUsage.Length; scene++)
                            {
                                var sceneData = results.SceneMemoryUsage[scene];

                                var ru = sceneData.SceneUsage;
                                if (ru != null)
                                {
                                    resultLine.AppendFormat(", {0} ({1}/{2})", (int)ru.MaxMemoryUsageMB, ru.BufferUsage, ru.CpuBufferUsage);
                                }
                                else resultLine.AppendFormat(", ");

                                if ((scene + 1) < results.SceneMemoryUsage.Length)
                                {
                                    for (var trans = 0; trans < 3; trans++)
                                    {
                                        ru = (trans == 0) ? sceneData.TransitionCacheAUsage :
                                             (trans == 1) ? sceneData.TransitionCacheBUsage :
                                             sceneData.TransitionUsage;
                                        if (ru != null)
                                        {
                                            resultLine.AppendFormat(", {0} ({1}/{2})", (int)ru.MaxMemoryUsageMB, ru.BufferUsage, ru.CpuBufferUsage);
                                        }
                                        else resultLine.AppendFormat(", ");
                                    }
                                }
                            }
                        }

                        // failed second attempt?
                        if (results.FailedRenderAttempt != null)
                        {
                            resultLine.AppendFormat(", {0}, {1}, {2}",
                                results.FailedRenderAttempt.MaxAppMemoryUsage,
                                System.TimeSpan.FromTicks(results.FailedRenderAttempt.TotalTime).ToString(@"hh\:mm\:ss\:ffff"),
                                results.FailedRenderAttempt.FailedSceneIndex);
                        }
                        else
                        {
                            // Empty placeholders keep the row at the same column count as the
                            // header when there was no failed attempt.
                            resultLine.Append(", , , ");
                        }
                    }
                    else
                    {
                        // With no statistics, the row ends after the six start fields with a
                        // single FAILED cell. The message is empty when no exception was given.
                        resultLine.AppendFormat(", " + "FAILED: {0}", (ex != null) ? ex.Message : string.Empty);
                    }

                    // write
                    writer.WriteLine(resultLine.ToString());
                    writer.Flush();
                    writer.Dispose();
                    stream.Dispose();

                    return res;
                }
            }

            private async Task DumpRenderStatsAsync(IRenderStatistics results, string fileName)
            {
                if (results != null)
                {
                    try
                    {
                        // dump to split apart file
                        var splitFile = await _outputFolder.CreateFileAsync(fileName);
                        using (var stream = await splitFile.OpenStreamForWriteAsync())
                        using (var writer = new StreamWriter(stream))
                        {
                            // scenes
                            writer.WriteLine("SCENES");
                            writer.WriteLine("#, MB (Gpu Buffers/Cpu Buffers)");
                            for (var i = 0; i < results.SceneMemoryUsage.Length; i++)
                            {
                                var sceneData = results.SceneMemoryUsage[i];

                                var ru = sceneData.SceneUsage;
                                if (ru != null)
                                {
                                    writer.WriteLine(string.Format("{0}, {1:F02} ({2}/{3})", i, ru.MaxMemoryUsageMB, ru.BufferUsage, ru.CpuBufferUsage));
                                }
                            }

                            writer.WriteLine();
                            writer.WriteLine("TRANSITIONS");
                            writer.WriteLine("#, Cache A, Cache B, Transition");
                            for (var i = 0; i < results.SceneMemoryUsage.Length; i++)
                            {
                                var sceneData = results.SceneMemoryUsage[i];

                                var ru = sceneData.TransitionUsage;
                                // The index is written only when the transition has usage.
                                // Otherwise the row starts directly with ", ".
                                if (ru != null)
                                    writer.Write(string.Format("{0}", i));

                                for (var trans = 0; trans < 3; trans++)
                                {
                                    ru = (trans == 0) ? sceneData.TransitionCacheAUsage :
                                         (trans == 1) ? sceneData.TransitionCacheBUsage :
                                         sceneData.TransitionUsage;

                                    if (ru != null)
                                    {
                                        writer.Write(string.Format(", {0:F02} ({1}/{2})", ru.MaxMemoryUsageMB, ru.BufferUsage, ru.CpuBufferUsage));
                                    }
                                    else writer.Write(", ");
                                }

                                writer.WriteLine();
                            }

                            writer.Flush();
                            writer.Dispose();
                            stream.Dispose();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion


        private BatchRenderService()
        {
        }


        /// <summary>
        /// overload if you don't need to pass advanced custom settings because you are either using the pre-defined modes, or you are loading
        /// custom settings from your own source
        /// </summary>
        public static async Task<IBatchResults> RunBatchJobAsync(UserProjectData data, BatchRenderSettings settings, IBatchProgress progress, IProgress<IRenderProgress> renderProgress, CancellationToken ct)
        {
            // The preset modes build their own settings, so Custom is rejected here: this overload
            // has no settings to supply.
            if (settings.RenderMode == eBatchRenderMode.Custom) throw new ArgumentException("this constructor cannot be used for RenderMode == Advanced", "renderSettings");

            return await RunBatchJobAsync(data, null, null, settings, progress, renderProgress, ct);
        }

        /// <summary>
        /// overload that always sets expertSettings to null
        /// this is just decoration - if you don't set up or override something in settings.RenderMode, then custom settings are picked up
        /// from renderSettings
        /// </summary>
        public static async Task<IBatchResults> RunBatchJobAsync(UserProjectData data, RenderSettings renderSettings, BatchRenderSettings settings, IBatchProgress progress, IProgress<IRenderProgress> renderProgress, CancellationToken ct)
        {
            if (settings.RenderMode == eBatchRenderMode.Custom && renderSettings == null) throw new ArgumentException("if RenderMode == Advanced, render settings cannot be null", "renderSettings");

            return await RunBatchJobAsync(data, renderSettings, null, settings, progress, renderProgress, ct);
        }

        /// <summary>
        /// overload that always sets regularSettings to null
        /// this is just decoration - if you don't set up or override something in settings.RenderMode, then custom settings are picked up
        /// from expertSettings
        /// </summary>
        public static async Task<IBatchResults> RunBatchJobAsync(UserProjectData data, ExpertRenderSettings expertSettings, BatchRenderSettings settings, IBatchProgress progress, IProgress<IRenderProgress> renderProgress, CancellationToken ct)
        {
            if (settings.RenderMode == eBatchRenderMode.Custom && expertSettings == null) throw new ArgumentException("if RenderMode == Advanced, render settings cannot be null", "renderSettings");

            return await RunBatchJobAsync(data, null, expertSettings, settings, progress, renderProgress, ct);
        }

        /// <summary>
        /// Runs a load of different render styles back to back for debug and performance checking
        /// there is pause functionality built into this, but it isn't UI functionality, because when this is running 
        /// the app is locked in a modal mode
        /// </summary>
        /// <returns>a list of results from the render in the same order as settings.RenderStyles</returns>
        private async static Task<IBatchResults> RunBatchJobAsync(UserProjectData data, RenderSettings renderSettings, ExpertRenderSettings expertSettings, BatchRenderSettings settings, IBatchProgress progress, IProgress<IRenderProgress> renderProgress, CancellationToken ct) 
        {
            // ----------------------------------> PREREQUISITES
            if (settings == null)
            {
                throw new ArgumentException("settings cannot be null", "settings");
            }
            if (data == null)
            {
                throw new ArgumentException("data cannot be null", "data");
            }

            // ------------------> if no styles in the collection, what is the point in life?
            if (settings.Styles == null || settings.Styles.Count == 0)
            {
                throw new ArgumentException("No styles have been selected");
            }

            // apply desired settings
            switch (settings.RenderMode)
            {
                case eBatchRenderMode.Low:
                    // The preset modes discard whatever settings the caller passed in and use the
                    // matching defaults.
                    expertSettings = null;
                    renderSettings = new RenderSettings();
                    renderSettings.SetDefaults(eRenderSettingDefault.Low);
                    break;
                case eBatchRenderMode.Medium:
                    expertSettings = null;
                    renderSettings = new RenderSettings();
                    renderSettings.SetDefaults(eRenderSettingDefault.Medium);
                    break;
                case eBatchRenderMode.High:
                    expertSettings = null;
                    renderSettings = new RenderSettings();
                    renderSettings.SetDefaults(eRenderSettingDefault.High);
                    break;

                case eBatchRenderMode.Custom:           // in this case do nothing, as renderSettings and expertSettings should have been passed in
                    break;
            }

            // apply project
            var renderData = new UserProjectData(data);


            // ------------------------------> if we need to duplicate up to 25 scenes, do that now
            if (settings.DuplicateScenesToMake25)
            {
                var startAt = 0;
                // This needs at least one scene, or SceneData[0] throws. Because the list grows
                // while it is read, copies are themselves copied later. For example, 10 scenes get
                // copies of indices 0 to 14 appended, where 10 to 14 are copies of 0 to 4, for 25
                // in all. Projects with 25 or more scenes are left unchanged.
                while (renderData.SceneData.Count < 25)
                {
                    renderData.SceneData.Add(new UserSceneData(renderData.SceneData[startAt]));
                    startAt++;
                }
            }

            // ------------------> timing adjustments

            if (settings.AutoFillAllText)
            {
                renderData.IntroTitle = "Intro scene title";
                renderData.IntroSubtitle = "Intro scene sub-title";
                renderData.OutroTitle = "Outro scene title";
                renderData.OutroSubtitle = "Outro scene sub-title";

                for (var i = 0; i < renderData.SceneData.Count; i++)
                {
                    renderData.SceneData[i].Caption = string.Format("Scene {0} caption", i + 1);
                    renderData.SceneData[i].SubCaption = string.Format("Scene {0} subcaption", i + 1);
                }
            }

            if (settings.SetVideoScenesToMaxLength || (settings.SetSceneLengths && settings.SceneLengthSeconds > 0))
            {
                foreach (var scene in renderData.SceneData)
                {
                    switch (scene.AssetType)
                    {
                        case eSceneAssetType.Video:
                            // Max length takes precedence over SetSceneLengths for video scenes.
                            if (settings.SetVideoScenesToMaxLength)
                            {
                                scene.InPoint = new TIMESPAN(0);
                                scene.OutPoint = scene.Length;
                            }
                            else
                            {
                                // just for safety
                                if (scene.InPoint.Duration < 0 || scene.InPoint.Duration >= scene.Length.Duration) scene.InPoint = new TIMESPAN(0);

                                // OutPoint is InPoint plus the requested length, clamped to the
                                // clip. For example, in 2 s plus 5 s on a 6 s clip gives 6 s, not
                                // 7 s.
                                scene.OutPoint = TIMESPAN.FromSeconds(scene.InPoint.TotalSeconds + settings.SceneLengthSeconds);
                                if (scene.OutPoint.Duration > scene.Length.Duration) scene.OutPoint = scene.Length;
                            }
                            break;

                        case eSceneAssetType.Title:
                        case eSceneAssetType.Image:
                            if (settings.SetSceneLengths && settings.SceneLengthSeconds > 0)
                            {
                                // Title and image scenes change only through SetSceneLengths, and
                                // only when the length is positive.
                                scene.ImageDuration = TIMESPAN.FromSeconds(settings.SceneLengthSeconds);
                            }
                            break;
                    }
                }
            }

            // ------------------> add filters to relevant scenes
            if ( settings.AddFiltersAndEffects )
            {
                // apply in round-robin loop over available filters
                var filterCats = await TemplateLibraryService.GetAvailableFiltersAsync();
                IFilter[] filters = null;
                if (filterCats != null)
                {
                    var temp = new List<IFilter>();
                    foreach (var fc in filterCats) temp.AddRange(fc.Filters);
                    filters = temp.ToArray();
                }

                if (filters != null && filters.Length > 0)
                {
                    var filterPos = 0;
                    foreach (var scene in renderData.SceneData)
                    {
                        // is the scene expecting user footage?
                        switch (scene.AssetType)
                        {
                            case eSceneAssetType.Video:
                            case eSceneAssetType.Image:
                                scene.MirrorUserClip = true;
                                // The position advances only for video and image scenes, so titles
                                // don't use up a filter. For example, with 3 filters, the scenes
                                // video, title, image, video get filters 0, none, 1, 2.
                                scene.UserClipFilterIdOverride = filters[filterPos].FilterId;

                                filterPos++;
                                if (filterPos >= filters.Length) filterPos = 0;
                                break;
                        }
                    }
                }
            }

            // ------------------> run render for all relevant styles

            // dump log file to describe test case
            var logFile = await LogFile.CreateLogFileAsync(renderData, settings);
            var results = new BatchResults() { TestsFailed = 0, TestsRun = 0 };
            results.Results = new IBatchRenderResult[settings.Styles.Count];

            // sort the styles so they are done grouped by theme, and in mood id in order
            settings.Styles.Sort((a, b) =>
            {
                if (a.StyleId == b.StyleId) return a.MoodIndex.CompareTo(b.MoodIndex);
                return a.StyleId.CompareTo(b.StyleId);
            });

            for (var i = 0; i < settings.Styles.Count; i++)
            {
                // a tad inefficient, but clear memory (and eventually we should get some low memory alerts to kick this off),
                // also if we have settings to do it (pretend it is much shorter than it is, so we can see results in a reasonable time)
                ManagedApp.CallGCCollect();
                if (i > 0 && settings.PauseBetweenRendersSeconds > 0)
                {
                    var iWait = (int)settings.PauseBetweenRendersSeconds;
                    // The count runs from N down to 0 inclusive, so a pause of 3 reports 3, 2, 1,
                    // 0 and waits about 4 seconds. Fractional seconds are cut off by the int cast.
                    // Cancelling during the pause throws from Task.Delay and leaves the method
                    // without returning results.
                    while (iWait >= 0)
                    {
                        progress.PausingBetweenRenders(iWait, i + 1, settings.Styles.Count, results.TestsFailed);
                        await Task.Delay(1000, ct);
                        --iWait;
                    }
                }

                // only run if we can get a suitable style ( it will be possible to run nothing )
                var allStyles = await TemplateLibraryService.GetAvailableStylesAsync();
                var style = allStyles.FirstOrDefault(o => o.Id == settings.Styles[i].StyleId);
                allStyles = null;

                // A style that can't be found, or a mood index out of range, is skipped silently.
                // TestsRun is not counted, no log row is written, and Results[i] stays null.
                if (style != null && 
                    settings.Styles[i].MoodIndex >= 0 && 
                    settings.Styles[i].MoodIndex < style.Moods.Length )
                {
                    // This overwrites the intro text set by AutoFillAllText, so each video shows
                    // which style and mood it is.
                    renderData.IntroTitle = "Theme: " + style.DisplayName;
                    renderData.IntroSubtitle = "Mood: " + style.Moods[settings.Styles[i].MoodIndex].DisplayName;
                    renderData.SelectedMoodIndex = settings.Styles[i].MoodIndex;

                    // Mandatory decoration sets with options get their first option. Optional or
                    // empty ones get -1.
                    if (style.DecorationSet1 != null && !style.DecorationSet1.IsOptional && style.DecorationSet1.Options.Length > 0)
                    {
                        renderData.SelectedDecorationSet1Index = 0;
                    }
                    else
                    {
                        renderData.SelectedDecorationSet1Index = -1;
                    }
                    if (style.DecorationSet2 != null && !style.DecorationSet2.IsOptional && style.DecorationSet2.Options.Length > 0)
                    {
                        renderData.SelectedDecorationSet2Index = 0;
                    }
                    else
                    {
                        renderData.SelectedDecorationSet2Index = -1;
                    }

                    // audio to use
                    renderData.AudioTrack = data.AudioTrack;
                    renderData.AudioTrackVolume = data.AudioTrackVolume;
                    renderData.UserAudioTrack = data.UserAudioTrack;

                    // indicate start of render
                    progress.StartingNextRender(style.DisplayName, style.Moods[renderData.SelectedMoodIndex].DisplayName, i + 1, settings.Styles.Count, results.TestsFailed);

                    // process
                    IRenderJob renderJob = null;
                    StorageFile outputFile = null;
                    IRenderStatistics renderResults = null;
                    Exception ex = null;
                    try
                    {
                        // get a filename for output
                        var resolutionDetails = new ResolutionDetails((expertSettings != null) ? expertSettings.Resolution : renderSettings.Resolution);
                        // Example: style id 42, mood index 0, at 1280x720 gives
                        // "00000042_1_<style>_<mood>_1280x720.mp4". The id is zero-padded to 8
                        // digits and the mood is 1-based.
                        var outputFileName = string.Format("{0:D08}_{1}_{2}_{3}_{4}x{5}.mp4", style.Id, renderData.SelectedMoodIndex + 1, style.DisplayName, style.Moods[renderData.SelectedMoodIndex].DisplayName, resolutionDetails.Width, resolutionDetails.Height );
                        await logFile.RenderStartAsync(style, renderData.SelectedMoodIndex, outputFileName);
                        // ReplaceExisting means the same style and mood listed twice overwrites
                        // the earlier video.
                        outputFile = await logFile.OutputFolder.CreateFileAsync(outputFileName, CreationCollisionOption.ReplaceExisting);

                        // render progress settings
                        var rpSettings = new RenderProgressSettings();

                        // on low config hardware image feedback every frame can cause problems, but on high config hardware it is fine
                        // if we are disabling it, set it to 0
                        if (settings.DisableImageFeedback) rpSettings.FramesPerSecond = 0;

                        // get render job
                        if (expertSettings != null)
                        {
                            renderJob = await TemplateLibraryService.CreateRenderJobAsync(renderData, style, outputFile, expertSettings, rpSettings);
                        }
                        else
                        {
                            renderJob = await TemplateLibraryService.CreateRenderJobAsync(renderData, style, outputFile, renderSettings, rpSettings);
                        }

                        // run render
                        renderResults = await renderJob.RenderAsync().AsTask(ct, renderProgress);

                        //  if render error is reported, it is still classified as a rendering failure
                    }
                    catch (Exception exception)
                    {
                        // Partial statistics from the job are kept so a failed render still logs
                        // memory usage.
                        if (renderJob != null) renderResults = renderJob.RenderStats;

                        ex = exception;
                    }

                    // log results
                    results.TestsRun++;
                    results.Results[i] = await logFile.RenderFinishedAsync(renderData, style, renderResults, outputFile, renderSettings, expertSettings, ex);
                    // A render that finished but reported an error counts as failed, as does one
                    // with no statistics.
                    if (renderResults == null || renderResults.RenderError != eRenderError.NoError)
                    {
                        results.TestsFailed++;
                    }

                    // delete the file, if desired
                    if (settings.DeleteVideoFileAfterRender && outputFile != null)
                    {
                        try
                        {
                            // Deletion errors are ignored, so a failed delete doesn't stop the
                            // batch.
                            await outputFile.DeleteAsync();
                        }
                        catch { }
                    }
                }

                // a cancelled run stops once the style that was rendering is logged
                ct.ThrowIfCancellationRequested();
            }

            return results;
        }


        class BatchResults : IBatchResults
        {
            public int TestsRun { get; set; }
            public int TestsFailed { get; set; }
            public IBatchRenderResult[] Results { get; set; }
        }

        public class BatchRenderResult : IBatchRenderResult
        {
            public IRenderStatistics RenderStatistics { get; set; }
            public Uri Uri { get; set; }
            /// <summary>
            /// FileSize is in bytes, while EstimatedFileSize is in MB.
            /// </summary>
            public ulong FileSize { get; set; }
            public eRenderResolution Resolution { get; set; }
            public double FrameRate { get; set; }
            public double EstimatedFileSize { get; set; }
        }
    }
}
