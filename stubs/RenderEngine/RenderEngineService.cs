// Stands in for the maker's native RenderEngine SDK: the engine's entry point (RenderEngineService) and the
// managed-app callback. A plain stand-in: it hands out the managed jobs of Jobs.cs, which copy their input.
using System;
using System.Linq;
using System.Threading.Tasks;
using RenderEngine.AutomaticVideoEditorSDK;
using RenderEngine.EDL;
using RenderEngine.Media;
using RenderEngine.Services;
using Windows.Storage;
using Windows.System;

namespace RenderEngine.AutomaticVideoEditorSDK
{
    public interface IManagedApp
    {
        void CallGCCollect();
    }
}

namespace RenderEngine
{
    public sealed class RenderEngineService
    {
        private static readonly RenderEngineService _instance = new RenderEngineService();
        private IManagedApp _managedApp;

        private RenderEngineService() { }

        public static RenderEngineService Instance { get { return _instance; } }

        public bool IsHighMemoryDevice { get; private set; }

        // the stand-in's camera records at most the high quality preset
        public Size MaxCameraVideoResolution { get; private set; }

        public Task InitializeAsync()
        {
            IsHighMemoryDevice = MemoryManager.AppMemoryUsageLimit > 512UL * 1024 * 1024;
            MaxCameraVideoResolution = MediaType.ResolutionToSize(EdlRenderSettings.HighQualityResolution);
            return Task.CompletedTask;
        }

        public void SetManagedApp(IManagedApp managedApp)
        {
            _managedApp = managedApp;
        }

        public IRenderJob CreateRenderJob(IManagedApp managedApp, StorageFile outputFile, EdlProject edl, EdlRenderSettings settings, EdlRenderProgressSettings progressSettings)
        {
            // the movie is rendered from the project's first user video (else its first asset with a file)
            var source = edl.Assets.Where(o => o.File != null).OrderBy(o => o.AssetType == eEdlAssetType.Video && o.UserAsset ? 0 : 1).FirstOrDefault();
            return new RenderJob(managedApp ?? _managedApp, source != null ? source.File : null, outputFile, edl.CalculateMovieDuration());
        }

        public IRenderPreviewJob CreateRenderPreviewJob(IManagedApp managedApp, RenderPreviewSettings settings, EdlProject edl, int edlSceneIndex)
        {
            return new RenderPreviewJob(settings, edl.Scenes[edlSceneIndex]);
        }

        public ICleanerJob CreateCleanerJob(IManagedApp managedApp, StorageFile sourceFile, StorageFile destFile, CleanerJobSettings settings, EdlRenderSettings renderSettings, CleanerJobProgressSettings progressSettings)
        {
            return new RenderJob(managedApp ?? _managedApp, sourceFile, destFile, Math.Max(0, (settings.VideoOutPoint - settings.VideoInPoint).Ticks));
        }

        public ICleanerThumbnailGenerator CreateCleanerThumbnailGenerator()
        {
            return new CleanerThumbnailGenerator();
        }
    }
}

// namespaces the callers import without using a type from them
namespace RenderEngine.Helpers { internal static class NamespaceHolder { } }
namespace RenderEngine.FileExchange { internal static class NamespaceHolder { } }
namespace RenderEngine.Extensions { internal static class NamespaceHolder { } }
namespace RenderEngine.Common.Extensions { internal static class NamespaceHolder { } }
