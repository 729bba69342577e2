using System;
using System.Linq;
using System.Threading.Tasks;

using RenderEngine.Styles.UserData;
using RenderEngine.Styles.TemplateData;
using Windows.Storage;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Estimates output size by summing the style's timeline (intro, user scenes, outro, minus
    /// transition overlaps) and passing that duration to the render settings.
    /// </summary>
    internal class FileSizeEstimateService
    {
        /// <summary>
        /// Estimated file size in MB
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="style"></param>
        /// <param name="renderSettings"></param>
        /// <returns></returns>
        public static async Task<double> EstimateFileSizeMBAsync(UserProjectData userData, IStyle style, RenderSettings renderSettings)
        {
            // TIMESPAN.Duration is passed straight to TimeSpan(long), so it is treated as
            // 100-nanosecond ticks here and throughout the duration sum.
            var duration = await CalculateMovieDurationAsync(userData, style);
            return renderSettings.EstimateFileSizeMB(new TimeSpan(duration.Duration));
        }

        /// <summary>
        /// Estimated file size in MB
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="style"></param>
        /// <param name="renderSettings"></param>
        /// <returns></returns>
        public static async Task<double> EstimateFileSizeMBAsync(UserProjectData userData, IStyle style, ExpertRenderSettings renderSettings)
        {
            var duration = await CalculateMovieDurationAsync(userData, style);
            return renderSettings.EstimateFileSizeMB(new TimeSpan(duration.Duration));
        }

        /// <summary>
        /// Calculates the duration based on the project. 
        /// Reads the Style from File
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static async Task<TIMESPAN> CalculateMovieDurationAsync(UserProjectData userData, IStyle style)
        {
            // The template is read from disk on every estimate. GetFileFromPathAsync needs a full
            // path, so style.Path must be absolute.
            StorageFile file = await StorageFile.GetFileFromPathAsync(style.Path);
            StyleTemplate styleTemplate = await StyleTemplate.LoadAsync(file);

            return CalculateMovieDuration(userData, styleTemplate);
        }

        /// <summary>
        /// Calculates the duration based on the project. 
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="styleTemplate"></param>
        /// <returns></returns>
        private static TIMESPAN CalculateMovieDuration(UserProjectData userData, StyleTemplate styleTemplate)
        {
            // Sum in ticks. Worked example: intro 3s with a 1s transition, one image scene of 4s
            // plus 0.5s start and 0.5s end delay, default outro transition 1s, outro 3s gives 3 -
            // 1 + 5 - 1 + 3 = 9s.
            long length = 0;

            // Calculate the minimum times for each scene
            MinimumSceneTimes[] minimumSceneTimes = styleTemplate.CalculateMinimumSceneTimes();

            // Intro Scene
            length = length + styleTemplate.IntroScene.SceneLength.Duration;

            // Check the transitions
            if (styleTemplate.IntroScene.Transition != null)
            {
                // Remove the duration
                length = length - styleTemplate.IntroScene.Transition.Duration.Duration;
            }

            // Scenes - Work out the scene times
            for (int i = 0; i < userData.SceneData.Count; i++)
            {
                // Get the current values
                UserSceneData userScene = userData.SceneData[i];
                // Scenes and minimumSceneTimes are indexed by the user scene index, so the
                // template must have at least as many scenes as userData.SceneData.
                SceneDefinition currentScene = styleTemplate.Scenes[i];

                // An asset type not listed below leaves this at zero, so that scene adds no time.
                long sceneLength = 0;

                // Get the scene length
                switch (userScene.AssetType)
                {
                    case eSceneAssetType.Image:
                        // If you set an image duration on the scene
                        // Use that and then check its valid against the template
                        if (userScene.ImageDuration.HasValue)
                        {
                            sceneLength = userScene.ImageDuration.Value.Duration;
                        }

                        // What should the image scene time be
                        sceneLength = Math.Max(sceneLength, minimumSceneTimes[i].ImageSceneDuration.Duration);

                        // Add the time that the scene has before and after the clip plays
                        sceneLength += currentScene.ClipStartDelay.Duration + currentScene.SceneEndDelay.Duration;

                        break;
                    // Unlike image and video scenes, title scenes get no clip start or end delay
                    // added.
                    case eSceneAssetType.Title:
                        // If you set an image duration on the scene
                        // Use that and then check its valid against the template
                        if (userScene.ImageDuration.HasValue)
                        {
                            sceneLength = userScene.ImageDuration.Value.Duration;
                        }

                        // What should the title scene time be
                        sceneLength = Math.Max(sceneLength, minimumSceneTimes[i].TitleSceneDuration.Duration);

                        break;
                    case eSceneAssetType.Video:
                        // A user duration below the template minimum is raised to it, even if the
                        // out point is before the in point.
                        sceneLength = userScene.OutPoint.Duration - userScene.InPoint.Duration;

                        // What should the video clip length be
                        sceneLength = Math.Max(sceneLength, minimumSceneTimes[i].VideoSceneClipLength.Duration);

                        // Add the time that the scene has before and after the clip plays
                        sceneLength += currentScene.ClipStartDelay.Duration + currentScene.SceneEndDelay.Duration;
                        break;
                }

                // Transitions overlap adjacent scenes, so their length is subtracted once per join
                // rather than added.
                length += sceneLength;

                // Do we need to handle transitions
                // If the scene to scene is not default
                // And last scene to outro take it from the outro
                if (i == (userData.SceneData.Count - 1))
                {
                    // Check its not default
                    switch (currentScene.SceneToOutroTransition)
                    {
                        // With no user scenes this loop never runs, so the outro transition is not
                        // subtracted, and the total is intro + outro minus the intro transition
                        // only.
                        case eSceneToOutroTransition.Default:
                            // If we have an outro transition then we minus this
                            OutroSceneDefinition outroDescription = styleTemplate.OutroScene;
                            if (outroDescription.Transition != null)
                            {
                                length = length - outroDescription.Transition.Duration.Duration;
                            }
                            break;
                        // Other transition values subtract nothing, so the last scene and the
                        // outro are counted end to end.
                        case eSceneToOutroTransition.SceneTransition:
                            // Subtract the transition time
                            if (currentScene.Transition != null)
                            {
                                length = length - currentScene.Transition.Duration.Duration;
                            }
                            break;
                    }
                }
                else if (currentScene.Transition != null)
                {
                    // Minus the scene time
                    length = length - currentScene.Transition.Duration.Duration;
                }
            }

            // Outro Scene
            length = length + styleTemplate.OutroScene.SceneLength.Duration;

            // Pass back the result
            return new TIMESPAN(length);
        }
    }
}
