/*
 * Drives the logging library end to end with the fakes. Logger writes events through a
 * StreamAppender into an in-memory folder, and FileUploader posts those files to a loopback
 * server; the settings parser, the session start event and exception info are also checked. The
 * static constructor runs before any test here. It replaces the library's network adapter and
 * injects known device data for file headers. Upload tests check for file deletion by polling with
 * WaitUntil rather than asserting it once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Brirobex.Inuit.Suite.Portable;
using Brirobex.Inuit.Suite.Portable.Appenders;
using Brirobex.Inuit.Suite.Portable.Contracts;
using Brirobex.Inuit.Suite.Portable.Contracts.Log;
using Brirobex.Inuit.Suite.Portable.InfoProviders;
using Brirobex.Inuit.Suite.Portable.IO;
using Brirobex.Inuit.Suite.Portable.Triggers;
using Brirobex.Inuit.Suite.Portable.Tumivut;
using Brirobex.Inuit.Suite.Portable.Uploader;
using Xunit;

namespace VideoCleaner.Tests.Inuit
{
    public class InuitTests
    {
        /// <summary>
        /// Runs once, before the first test of this class touches its members.
        /// </summary>
        static InuitTests()
        {
            // The triggers subscribe to the network adapter; the file header comes from WinRT device data.
            InternetAvailableTrigger.NetworkInformation = new FakeNetworkAdapter();
            // Sets the private static field by reflection so that file headers carry the known
            // DeviceId device-1, which the upload test looks for in the body. If the field name
            // does not match, GetField returns null and the static constructor throws.
            typeof(SessionManager).GetField("_basicDeviceData", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new RequestData { DeviceId = "device-1", SessionId = SessionManager.SessionId }.Serialize());
        }

        // Built as LogManager.CreateUploader builds it, with the settings pointing at the loopback listener.
        private static FileUploader CreateUploader(string url, InternetAvailableTrigger internet, TimeSpan interval)
        {
            // Only the service URL and the timer interval are supplied; the uploader uses BaseUrl
            // and TimedInterval from the parsed result.
            var settings = UploaderSettings.Parse(new Dictionary<string, object> { { "service.url", url }, { "uploader.time.interval", interval } });
            // The trigger list holds only a TimeIntervalTrigger. Tests that must not be disturbed
            // by the timer pass a ten-minute interval.
            return new FileUploader(new RawContentProvider(), new HttpUploader(settings.BaseUrl, "app-key"), internet,
                new List<IUploadTrigger> { new TimeIntervalTrigger(settings.TimedInterval) });
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, then asserts once more so that a
        /// condition still false fails the test.
        /// </summary>
        private static async Task WaitUntil(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++) await Task.Delay(50);
            Assert.True(condition());
        }

        [Fact]
        public async Task LoggedEventsGoToTheFileWhichIsUploadedWhenFullAndThenDeleted()
        {
            using var server = new UploadServer();
            var folder = new FakeFolder();
            // Uses the default appender settings. The 6000-character error below is larger than
            // the 5120 default file size checked in MissingSettingKeysKeepTheirDefaults, so it
            // fills the file.
            var appender = new StreamAppender(folder, StreamAppenderSettings.Default, new FakeWriterFactory());
            var logger = new Logger(new List<IAppender> { appender }, "Main",
                CreateUploader(server.Url, new TestInternetTrigger(true), TimeSpan.FromMinutes(10)));

            logger.LogInfoFormat("hello {0}", 42);
            // After the first event the appender has created exactly one file and holds it as its
            // current file.
            Assert.Same(folder.Files.Single(), appender.CurrentFile);

            // The listener starts waiting before the error is logged, so it is ready when the full
            // file is posted.
            var request = server.NextAsync(200);
            logger.LogError(new string('x', 6000));
            var (path, contentType, body) = await request;

            // The upload goes to BaseUrl plus log, with the app key passed as a query parameter.
            Assert.Equal("/api/log?key=app-key", path);
            Assert.Equal("application/json", contentType);
            Assert.Contains("device-1", body);
            // Both the info event and the error event appear in the body, so the whole file was
            // sent and not just the last record.
            Assert.Contains("\"message\":\"hello 42\",\"severity\":1", body);
            Assert.Contains("xxxxx\",\"severity\":3", body);
            // The full file has been detached from the appender; a new file is created only when
            // the next event arrives.
            Assert.Null(appender.CurrentFile);
            await WaitUntil(() => folder.Files.Count == 0);
        }

        [Fact]
        public void LoggerBuildsOneEventPerCallWithItsSeverity()
        {
            // Uses a recording appender and no uploader, so each call's serialized EventItem is
            // captured without any files or network.
            var appender = new RecordingAppender();
            var logger = new Logger(new List<IAppender> { appender }, "Calc", null);
            var custom = new EventItem { Name = "custom", Type = EventType.Receptor, Time = "t" };

            logger.LogDebug("d");
            logger.LogDebugFormat("d{0}", 1);
            logger.LogInfo("i");
            logger.LogInfoFormat("i{0}", 2);
            logger.LogWarn("w");
            logger.LogWarnFormat("w{0}", 3);
            logger.LogError("e");
            logger.LogErrorFormat("e{0}", 4);
            logger.Log(custom);

            var items = appender.Records.Select(Deserialize).ToList();
            // Each format call yields its formatted message. For example, "d{0}" with 1 gives
            // "d1".
            Assert.Equal(new[] { "d", "d1", "i", "i2", "w", "w3", "e", "e4" }, items.Take(8).Select(i => i.Log.Message));
            // Indexes 0, 2, 4 and 6 are the plain calls, so they show the severity of each Log
            // method in order. The format variants at odd indexes are not checked here.
            Assert.Equal(new[] { LogSeverity.Debug, LogSeverity.Info, LogSeverity.Warning, LogSeverity.Error },
                items.Take(8).Where((_, n) => n % 2 == 0).Select(i => i.Log.Severity));
            // Events from the Log methods take the logger name Calc, the type Log and a time that
            // is set.
            Assert.All(items.Take(8), i => Assert.True(i.Name == "Calc" && i.Type == EventType.Log && i.Time != null));
            // Log(custom) passes the given item through with its own name and type, not the
            // logger's.
            Assert.Equal("custom", items[8].Name);
            Assert.Equal(EventType.Receptor, items[8].Type);
        }

        [Fact]
        public async Task QueuedFilesWaitForInternetThenGoWhenTheIntervalTriggerFires()
        {
            using var server = new UploadServer();
            var internet = new TestInternetTrigger(false);
            var uploader = CreateUploader(server.Url, internet, TimeSpan.FromMilliseconds(100));
            var folder = new FakeFolder();
            var file = (FakeFile) folder.OpenFile("old");
            // Three bytes are written straight into the content, so the queued file is non-empty
            // without going through an appender.
            file.Content.Write(new byte[] { 1, 2, 3 });

            // Queues the existing file while internet is reported as unavailable.
            uploader.InitUpload(new List<IFile> { file });
            // Several 100 ms timer periods pass while there is no internet, and the file must
            // still be in the folder.
            await Task.Delay(400);
            Assert.Contains(file, folder.Files);

            var request = server.NextAsync(200);
            // The listener is already waiting when internet becomes available, so the next timer
            // tick's request is caught.
            internet.Available = true;
            await request;
            await WaitUntil(() => folder.Files.Count == 0);
        }

        [Theory]
        [InlineData(400, true)]
        [InlineData(503, false)]
        public async Task RejectedUploadDeletesTheFileButAFailedOneKeepsIt(int status, bool deleted)
        {
            using var server = new UploadServer();
            var internet = new TestInternetTrigger(false);
            // A ten-minute interval keeps the timer out of the way, so the explicit Upload call is
            // what sends the file.
            var uploader = CreateUploader(server.Url, internet, TimeSpan.FromMinutes(10));
            var folder = new FakeFolder();
            var file = (FakeFile) folder.OpenFile("log");
            file.Content.Write(new byte[] { 1 });
            uploader.InitUpload(new List<IFile> { file });
            internet.Available = true;

            var request = server.NextAsync(status);
            // Upload is expected to return true for both statuses. The outcome shows only in
            // whether the file is kept.
            Assert.True(await uploader.Upload());
            await request;

            // Passes only when the file is gone exactly in the case where deleted is true.
            Assert.Equal(deleted, !folder.Files.Contains(file));
        }

        [Fact]
        public async Task AFailedContentReadFreesTheUploaderAndAThrowingUploadKeepsTheFile()
        {
            var http = new ThrowingHttpUploader();
            // The content provider throws on its first Generate call, and the HTTP uploader throws
            // on every call.
            var uploader = new FileUploader(new FailingOnceContentProvider(), http, new TestInternetTrigger(true), null);
            var folder = new FakeFolder();
            var file = (FakeFile) folder.OpenFile("log");
            file.Content.Write(new byte[] { 1 });

            uploader.InitUpload(new List<IFile> { file });
            // The file from InitUpload cannot be read, yet queuing it again must still reach the
            // HTTP uploader. That shows the read failure left the uploader free for more work.
            uploader.AddToQueue(file);

            // One HTTP call proves the second attempt got through. The file must still be in the
            // folder after that upload throws.
            await WaitUntil(() => http.Calls == 1);
            Assert.Contains(file, folder.Files);
        }

        [Fact]
        public void SettingsAreReadByKeyThroughTheCrashManagerChain()
        {
            // Keys come from one flat dictionary and end up in the nested logger, uploader and
            // appender settings.
            var settings = CrashManagerSettings.Parse("app", new Dictionary<string, object>
            {
                { "service.url", "http://127.0.0.1:1/api/" }, { "uploader.time.interval", TimeSpan.FromSeconds(30) },
                { "session.start.enabled", false }, { "appender.file.size", 1000 }, { "appender.buffered.items", 80 },
                { "appender.time.frame", TimeSpan.FromMinutes(5) }, { "memory.warning.enabled", false }, { "navigation.logging.enabled", true }
            });

            Assert.Equal("app", settings.AppId);
            Assert.False(settings.MemoryWarningEnabled);
            Assert.True(settings.NavigationLoggingEnabled);
            Assert.False(settings.LoggerSettings.LogSessionStart);
            Assert.Equal("http://127.0.0.1:1/api/", settings.LoggerSettings.UploaderSettings.BaseUrl);
            Assert.Equal(TimeSpan.FromSeconds(30), settings.LoggerSettings.UploaderSettings.TimedInterval);
            Assert.Equal(1000, settings.LoggerSettings.AppenderSettings.DesiredFileSize);
            // The 80 buffered items passed in come back as 50, so this value is not taken as
            // given.
            Assert.Equal(50, settings.LoggerSettings.AppenderSettings.BufferSizeItems);
            Assert.Equal(TimeSpan.FromMinutes(5), settings.LoggerSettings.AppenderSettings.DesiredLogTimeFrame);
        }

        [Fact]
        public void MissingSettingKeysKeepTheirDefaults()
        {
            // Only the service URL is given, so every property checked below shows its default.
            var settings = CrashManagerSettings.Parse("app", new Dictionary<string, object> { { "service.url", "u" } });

            Assert.True(settings.MemoryWarningEnabled);
            Assert.False(settings.NavigationLoggingEnabled);
            Assert.True(settings.LoggerSettings.LogSessionStart);
            Assert.Equal(TimeSpan.FromMinutes(2), settings.LoggerSettings.UploaderSettings.TimedInterval);
            Assert.Equal(5120, settings.LoggerSettings.AppenderSettings.DesiredFileSize);
            Assert.Equal(0, settings.LoggerSettings.AppenderSettings.BufferSizeItems);
            Assert.Equal(TimeSpan.FromMinutes(2), settings.LoggerSettings.AppenderSettings.DesiredLogTimeFrame);
        }

        [Fact]
        public void SessionStartIsGivenOncePerSession()
        {
            // The first call returns the event and any later call returns null. This assertion
            // therefore expects that nothing else in the process has asked for the event yet.
            var start = SessionManager.SessionStartEvent();

            Assert.Equal(EventType.SessionStart, start.Type);
            Assert.Equal("SessionStart", start.Name);
            Assert.Null(SessionManager.SessionStartEvent());
        }

        [Fact]
        public void CrashDataHoldsTheExceptionTree()
        {
            Exception caught;
            try { throw new InvalidOperationException("outer", new ArgumentException("inner")); }
            catch (Exception e) { caught = e; }

            // The info mirrors the exception: full type name, message, stack frames whose module
            // is the exception's Source, and a chain of inner exceptions that ends in null.
            var info = ExceptionInfoProvider.ExceptionInfo(caught);

            Assert.Equal("System.InvalidOperationException", info.Type);
            Assert.Equal("outer", info.Message);
            Assert.Equal(caught.Source, info.StackTrace[0].Module);
            Assert.Equal("System.ArgumentException", info.InnerException.Type);
            Assert.Null(info.InnerException.InnerException);
        }

        /// <summary>
        /// Parses a record back with the data-contract JSON serializer, which shows that each
        /// record the logger appends is a JSON EventItem.
        /// </summary>
        private static EventItem Deserialize(byte[] data) =>
            (EventItem) new DataContractJsonSerializer(typeof(EventItem)).ReadObject(new MemoryStream(data));

        /// <summary>
        /// Keeps each appended record and reports no file, so Logger can run without storage.
        /// </summary>
        private class RecordingAppender : IAppender
        {
            public readonly List<byte[]> Records = new List<byte[]>();
            public string Name => "Recording";
            public IFile CurrentFile => null;
            public IFile Append(byte[] data) { Records.Add(data); return null; }
            public IFile Switch() => null;
            public IFile Flush() => null;
        }
    }
}
