/*
 * Converts a style template plus the user's project data into an EdlProject, returned with the
 * template and the chosen mood. TemplateToEdlAsync drives one private instance through a fixed
 * sequence: load the style, decide on intro and outro, resolve mood, colors and decoration sets,
 * register filters, build every scene with its layers, then attach the audio track and its volume
 * keyframes. Instance fields carry state between steps, chiefly the EDL under construction and
 * tables that turn template colors, fonts and user filter ids into EDL indices. Scenes are built
 * in two passes so layers can show any other scene's primary clip.
 */
using RenderEngine.Common.Extensions;
using RenderEngine.EDL;
using RenderEngine.Styles.Common;
using RenderEngine.Styles.TemplateData;
using RenderEngine.Styles.UserData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Each instance serves a single conversion. The constructor is private, and TemplateToEdlAsync
    /// creates the instance, runs every step on it and then keeps only _edl, _style and _mood in
    /// the result.
    /// </summary>
    class TemplateToEdlService : RenderEngine.Styles.Common.DisposeBase
    {
        /// <summary>
        /// Color choice for one piece of text. GetColorInfo either puts an index from _colorMap in
        /// ColorIndex and leaves ColorOverride null, or sets ColorIndex to -1 and puts the user's
        /// custom color in ColorOverride.
        /// </summary>
        struct TextColorInfo
        {
            public int ColorIndex;
            /// <summary>
            /// AddTextLayers uses this instead of ColorIndex whenever it is set. The rolling-text
            /// calls in AddCaptionsToScene receive both values, with black substituted when this is
            /// null.
            /// </summary>
            public Color? ColorOverride;
        }

        /// <summary>
        /// Output of TemplateToEdlAsync. The setters are private, so callers only read the three
        /// references passed to the constructor.
        /// </summary>
        public class TemplateToEdlResults
        {
            public EdlProject Edl
            {
                get;
                private set;
            }

            public StyleTemplate StyleTemplate
            {
                get;
                private set;
            }

            public MoodDefinition SelectedMood
            {
                get;
                private set;
            }

            public TemplateToEdlResults(EdlProject edl, StyleTemplate template, MoodDefinition selectedMood)
            {
                Edl = edl;
                StyleTemplate = template;
                SelectedMood = selectedMood;
            }
        }

        /// <summary>
        /// Maps a template color to the index returned by _edl.AddColor. GetUserOptions creates it
        /// with exactly six entries. Every later color lookup (backgrounds, borders, text, shadows,
        /// rectangles) goes through the indexer, so the field is null before GetUserOptions runs,
        /// and a style color outside those six keys throws KeyNotFoundException.
        /// </summary>
        Dictionary<RenderEngine.Styles.TemplateData.eStyleColor, int> _colorMap;
        /// <summary>
        /// Caches the index from _edl.AddTextFormat for each font type, so GetFontIndex registers
        /// each font type at most once per conversion. Types whose font cannot be resolved are
        /// never stored.
        /// </summary>
        Dictionary<eFontType, int> _fontMap = new Dictionary<eFontType, int>();
        bool _clipText;
        /// <summary>
        /// When true the EDL is built for preview. Intro and outro are kept even without text,
        /// missing or blank text still yields text layers with an empty string, user color
        /// overrides are ignored, and font formats are always registered.
        /// </summary>
        bool _previewFeedbackEdl;
        /// <summary>
        /// Cleared by TemplateToEdlAsync when the intro has no text and the style marks it
        /// optional. It also sets the one-step offset between EDL scene positions and user scene
        /// data when audio levels are computed.
        /// </summary>
        bool _renderIntro;
        bool _renderOutro;
        /// <summary>
        /// Used only by GetKeyframeTime, which divides TIMESPAN.hnsPerSecond by it to get a
        /// one-frame minimum time.
        /// </summary>
        double _fps;
        UserProjectData _userData;
        string _stylePath;
        /// <summary>
        /// Folder of the style file. Every relative path in the template (video, image, mask, font
        /// file, mood audio) is combined with it.
        /// </summary>
        string _styleFolder;
        MoodDefinition _mood;
        /// <summary>
        /// Stays null when the user picked a negative index. AddLayerAsync then skips every layer
        /// sourced from this set.
        /// </summary>
        AssetSet _decorationSet1;
        AssetSet _decorationSet2;
        /// <summary>
        /// The project under construction. Colors, fonts, filters, assets and scenes are appended
        /// to it as they are met, and the indices those calls return are what the lookup tables in
        /// this class store.
        /// </summary>
        EdlProject _edl;
        StyleTemplate _style;
        /// <summary>
        /// Maps a user-picked filter id to the EDL filter index AddFiltersAsync gave it. Only ids
        /// found in the filter library appear here, and their indices always come after the mood's
        /// own filters.
        /// </summary>
        Dictionary<uint, int> _userFilterIdToFilterIndexMap = new Dictionary<uint, int>();

        #region Construction and Initialization

        /// <summary>
        /// Only stores inputs; nothing is loaded yet. Intro and outro start enabled and may be
        /// switched off by TemplateToEdlAsync once the style is known.
        /// </summary>
        private TemplateToEdlService(bool previewFeedbackEdl, UserProjectData userData, double fps, string stylePath)
        {
            _previewFeedbackEdl = previewFeedbackEdl;
            _renderIntro = true;
            _renderOutro = true;
            _fps = fps;
            _userData = userData;
            _stylePath = stylePath;
            // Path.GetDirectoryName of the absolute style path; all template-relative asset paths
            // are joined to this folder.
            _styleFolder = Path.GetDirectoryName(_stylePath);
            _edl = new EdlProject();
        }

        /// <summary>
        /// The step order matters. The style must be loaded before the intro and outro checks read
        /// it; GetUserOptions sets _mood and _colorMap, which AddFiltersAsync and all scene code
        /// read; filters must exist before scenes so user filter overrides resolve; and the audio
        /// step needs the finished scenes for their durations and transitions. Any exception, such
        /// as an invalid mood or decoration index or a missing file, propagates to the caller.
        /// </summary>
        public static async Task<TemplateToEdlResults> TemplateToEdlAsync(bool previewFeedbackEdl, UserProjectData userData, double fps, string stylePath)
        {
            TemplateToEdlService svc = new TemplateToEdlService(previewFeedbackEdl, userData, fps, stylePath);

            await svc.LoadStyleAsync();

            // A preview EDL always keeps both intro and outro, even while the user has typed no
            // title or subtitle.
            if (!svc._previewFeedbackEdl)
            {
                // intro - is set if title, subtitle are missing and intro is optional
                if (string.IsNullOrWhiteSpace(userData.IntroSubtitle) &&
                    string.IsNullOrWhiteSpace(userData.IntroTitle) &&
                    !svc._style.IntroScene.Required)
                {
                    svc._renderIntro = false;
                }

                // outro - is set if title, subtitle are missing and outro is optional
                if (string.IsNullOrWhiteSpace(userData.OutroSubtitle) &&
                    string.IsNullOrWhiteSpace(userData.OutroTitle) &&
                    !svc._style.OutroScene.Required)
                {
                    svc._renderOutro = false;
                }
            }

            // Must run before AddFiltersAsync and BuildScenesAsync, because both depend on _mood
            // and _colorMap set here.
            svc.GetUserOptions();

            // Mood filters take indices 0 to n-1 and user-picked filters are appended after them;
            // scenes read the resulting map when choosing filter indices.
            await svc.AddFiltersAsync(userData);
            // Returns the scenes in playback order: intro, user scenes, outro, each of intro and
            // outro only when rendered.
            EdlScene[] edlScenes = await svc.BuildScenesAsync();

            // Runs last because it calls _edl.CalculateMovieDuration and reads every scene's
            // duration and transition.
            await svc.LoadAudioTrackAsync(edlScenes);

            // The results hold references to the instance's EDL, template and mood, not copies
            // made here.
            return new TemplateToEdlResults(svc._edl, svc._style, svc._mood);
        }

        /// <summary>
        /// Reads the template from the absolute path given to TemplateToEdlAsync. A missing or
        /// unreadable file makes the awaited call throw, which ends the whole conversion.
        /// </summary>
        async Task LoadStyleAsync()
        {
            StorageFile styleFile = await StorageFile.GetFileFromPathAsync(_stylePath);
            _style = await StyleTemplate.LoadAsync(styleFile);
        }

        /// <summary>
        /// Resolves the user's selections against the template. The mood index must lie within the
        /// mood list, otherwise an exception stops the conversion. Decoration indices may be
        /// negative to mean none, but a non-negative index must be in range.
        /// </summary>
        void GetUserOptions()
        {
            // validate inputs
            if (_style.Moods == null ||
                _style.Moods.Moods == null ||
                _userData.SelectedMoodIndex < 0 ||
                _userData.SelectedMoodIndex >= _style.Moods.Moods.Count)
            {
                throw new Exception("Invalid SelectedMoodIndex");
            }

            _mood = _style.Moods.Moods[_userData.SelectedMoodIndex];

            // compile style colors
            _colorMap = new Dictionary<RenderEngine.Styles.TemplateData.eStyleColor, int>();
            // The six colors are registered in a fixed order, so each eStyleColor maps to one EDL
            // index for the whole conversion. The three mood colors come from the chosen mood,
            // which is why this runs after _mood is set.
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Black] = _edl.AddColor(Colors.Black);
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.White] = _edl.AddColor(Colors.White);
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Transparent] = _edl.AddColor(Colors.Transparent);
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color1] = _edl.AddColor(_mood.Color1.ToColor());
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color2] = _edl.AddColor(_mood.Color2.ToColor());
            _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color3] = _edl.AddColor(_mood.Color3.ToColor());

            // setup optional decorations
            if (_userData.SelectedDecorationSet1Index >= 0)
            {
                // A non-negative selection with no matching set is an error rather than a silent
                // skip.
                if (_style.DecorationSet1 == null ||
                    _style.DecorationSet1.AssetSets == null ||
                    _userData.SelectedDecorationSet1Index >= _style.DecorationSet1.AssetSets.Count)
                {
                    throw new Exception("Invalid SelectedDecorationSet1Index");
                }

                // Only the chosen asset set is kept; AddLayerAsync reads its Assets list when a
                // layer uses DecorationSet1.
                _decorationSet1 = _style.DecorationSet1.AssetSets[_userData.SelectedDecorationSet1Index];
            }

            if (_userData.SelectedDecorationSet2Index >= 0)
            {
                if (_style.DecorationSet2 == null ||
                    _style.DecorationSet2.AssetSets == null ||
                    _userData.SelectedDecorationSet2Index >= _style.DecorationSet2.AssetSets.Count)
                {
                    throw new Exception("Invalid SelectedMoodIndex");
                }

                _decorationSet2 = _style.DecorationSet2.AssetSets[_userData.SelectedDecorationSet2Index];
            }
        }

        /// <summary>
        /// Builds one linear volume envelope for the whole movie. Each scene's level is the user's
        /// per-scene volume over 100 (1 for intro, outro and scenes without user data), multiplied
        /// by the overall track volume over 100. Keys are placed only where the level changes
        /// between neighbouring scenes, plus a final fade to 0 when the outro defines a fade
        /// shorter than the movie. The envelope is then attached to either the user's audio file or
        /// the mood's default track.
        /// </summary>
        async Task LoadAudioTrackAsync(EdlScene[] scenes)
        {
            // compile a keyframed animation from each scene's music level and the user's
            // main track level
            float trackLevel = _userData.AudioTrackVolume / 100f;
            // Needs every scene already added to _edl by BuildScenesAsync.
            long movieDuration = _edl.CalculateMovieDuration();

            List<EdlKeyFrame> keyFrames = new List<EdlKeyFrame>();
            // Level of the previous scene. Its starting value is never compared, because the first
            // scene always takes the i == 0 branch.
            float lastLevel = 1;
            long lastTransitionDuration = 0;
            // Running start time of the next scene. Each scene adds its duration minus its
            // transition duration, so neighbouring scenes overlap by the transition length.
            // Example: a 40,000,000 scene with a 10,000,000 transition moves this to 30,000,000.
            long lastSceneEnd = 0;

            for (var i = 0; i < scenes.Length; i++)
            {
                // if intro is being rendered then use _userData.SceneData index - 1, otherwise use index
                var ix = (_renderIntro ? i - 1 : i);
                // Intro, outro and scenes past the end of the user data keep full level.
                var sceneLevel = 1f;
                // A scene volume of 50 gives 0.5 here; with a track volume of 80 its keyframe
                // value becomes 0.4.
                if (ix >= 0 && ix < _userData.SceneData.Count)
                {
                    sceneLevel = _userData.SceneData[ix].AudioTrackVolume / 100f;
                }

                // The first key pins the opening level at time 0; if no level ever changes, this
                // single key sets the whole envelope until the fade.
                if (i == 0)
                {
                    keyFrames.Add(new EdlKeyFrame() { Time = 0, Value = sceneLevel * trackLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                }
                else if (lastLevel != sceneLevel)
                {
                    // With a transition the level ramps across the overlap. Continuing the example
                    // above, with levels 1 and 0.5 and a track volume of 100, keys are 1 at
                    // 30,000,000 and 0.5 at 40,000,000.
                    if (lastTransitionDuration > 0)
                    {
                        keyFrames.Add(new EdlKeyFrame() { Time = lastSceneEnd, Value = lastLevel * trackLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                        keyFrames.Add(new EdlKeyFrame() { Time = lastSceneEnd + lastTransitionDuration, Value = sceneLevel * trackLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                    }
                    else
                    {
                        // create an arbitrary half second ramp in/out around the scene cut, if the scene is not long enough, adjust it so the ramps don't overlap
                        long rampPeriod = 5000000;
                        // The ramp is kept within half of the incoming scene. A scene of 6,000,000
                        // makes rampPeriod 3,000,000, which the next step halves to 1,500,000,
                        // giving keys 1,500,000 before and after the cut; a long scene gives
                        // 2,500,000 on each side.
                        if (scenes[i].Duration < rampPeriod * 2)
                        {
                            rampPeriod = scenes[i].Duration / 2;
                        }
                        // From here rampPeriod is the half-width on each side of the cut.
                        rampPeriod /= 2;

                        keyFrames.Add(new EdlKeyFrame() { Time = lastSceneEnd - rampPeriod, Value = lastLevel * trackLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                        keyFrames.Add(new EdlKeyFrame() { Time = lastSceneEnd + rampPeriod, Value = sceneLevel * trackLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                    }
                }

                // fade out the audio at movie end
                if (i == scenes.Length - 1)
                {
                    // Applied only while the last scene is processed, and only when the fade is
                    // positive and shorter than the movie; a longer fade leaves the level
                    // unchanged to the end. Example: a movie of 600,000,000 and a fade of
                    // 30,000,000 give keys at 570,000,000 with the current level and at
                    // 600,000,000 with 0.
                    if (_style.OutroScene.AudioFadeLength.Duration > 0 &&
                        _style.OutroScene.AudioFadeLength.Duration < movieDuration)
                    {
                        keyFrames.Add(new EdlKeyFrame() { Time = movieDuration - _style.OutroScene.AudioFadeLength.Duration, Value = trackLevel * sceneLevel, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                        keyFrames.Add(new EdlKeyFrame() { Time = movieDuration, Value = 0, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                    }
                }

                // A scene without a transition counts as 0, so the next scene starts right at this
                // scene's end.
                lastTransitionDuration = (scenes[i].Transition != null ? scenes[i].Transition.Duration : 0);
                lastSceneEnd += scenes[i].Duration - lastTransitionDuration;
                lastLevel = sceneLevel;
            }

            // Keys are used in the order they were added, with linear interpolation between them
            // and no jitter.
            var levelKeyframes = new EdlAnimationDefinition(keyFrames.ToArray(), eEdlKeyFrameInterpolationMode.Linear, null);

            // Any other track choice sets no audio track, and the envelope built above is dropped.
            switch (_userData.AudioTrack)
            {
                case eAudioTrack.User:
                    // A user track without a file sets nothing.
                    if (_userData.UserAudioTrack != null &&
                        _userData.UserAudioTrack.File != null)
                    {
                        AudioLoopPoints loopPoints = null;
                        // Loop points come from a sidecar metadata file named after the track path
                        // plus AudioMetaData.Extension. Any failure to load it is swallowed, and
                        // the track is then set without loop points.
                        try
                        {
                            var metadata = await AudioMetaData.LoadAsync(_userData.UserAudioTrack.FilePath + AudioMetaData.Extension);
                            loopPoints = metadata.LoopPoints;
                        }
                        catch
                        {
                        }

                        if (loopPoints != null)
                        {
                            _edl.SetAudioTrack(new EdlAsset(_userData.UserAudioTrack.File, eEdlAssetType.Audio, 0, 0, _userData.UserAudioTrack.Length.Duration, true), levelKeyframes, loopPoints.LoopPointA.Duration, loopPoints.LoopPointB.Duration);
                        }
                        else
                        {
                            _edl.SetAudioTrack(new EdlAsset(_userData.UserAudioTrack.File, eEdlAssetType.Audio, 0, 0, _userData.UserAudioTrack.Length.Duration, true), levelKeyframes);
                        }
                    }
                    break;

                case eAudioTrack.Default:
                    // The mood's track path is relative to the style folder, and its loop points,
                    // when present, come from the template rather than a metadata file.
                    if (_mood != null &&
                        _mood.AudioTrack != null &&
                        !string.IsNullOrWhiteSpace(_mood.AudioTrack.Path))
                    {
                        if (_mood.AudioTrack.LoopPoints != null)
                        {
                            _edl.SetAudioTrack(await EdlAsset.FromAudioTrackAsync(Path.Combine(_styleFolder, _mood.AudioTrack.Path), false), levelKeyframes, _mood.AudioTrack.LoopPoints.LoopPointA.Duration, _mood.AudioTrack.LoopPoints.LoopPointB.Duration);
                        }
                        else
                        {
                            _edl.SetAudioTrack(await EdlAsset.FromAudioTrackAsync(Path.Combine(_styleFolder, _mood.AudioTrack.Path), false), levelKeyframes);
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Scene rendering

        /// <summary>
        /// Builds scenes in two passes. First every scene's primary clip is created and appended to
        /// _edl in playback order. Only then are layers added, because a layer may show a frame
        /// from any other user scene, including later ones, so all primary clips must already
        /// exist. The working list holds only user scenes so its indices match _style.Scenes and
        /// _userData.SceneData; intro and outro join it at the end for the audio pass.
        /// </summary>
        private async Task<EdlScene[]> BuildScenesAsync()
        {
            List<EdlScene> tmpEdlScenes = new List<EdlScene>();
            List<EdlAsset> tmpAssets = new List<EdlAsset>();

            // build the intro scene
            EdlScene introScene = null;
            if (_renderIntro)
            {
                introScene = CreateIntroOutroScene(true);
                _edl.AddScene(introScene);
            }

            // create the primary layer of each scene
            var minSceneTimes = _style.CalculateMinimumSceneTimes();
            // Stops at the first scene that cannot be created, which happens when the user data
            // has fewer scenes than the style or the asset type is not handled; later style scenes
            // are then left out even if data exists for them.
            for (int i = 0; i < _style.Scenes.Count; i++)
            {
                EdlScene edlScene;
                EdlAsset asset;
                if (!CreateScene(i, minSceneTimes, out edlScene, out asset))
                {
                    break;
                }

                tmpEdlScenes.Add(edlScene);
                // tmpAssets runs parallel to tmpEdlScenes: index i of both belongs to style scene
                // i, which CreateSceneLayersAsync relies on.
                tmpAssets.Add(asset);
                _edl.AddScene(edlScene);
            }

            // build the outro scene
            EdlScene outroScene = null;
            if (_renderOutro)
            {
                outroScene = CreateIntroOutroScene(false);
                _edl.AddScene(outroScene);
            }

            // add all the other layers to the scene
            if (_renderIntro)
            {
                // Intro layers are built before user scene layers and outro layers after. Both
                // pass -1 as scene index, so GetClosestScene never treats them as the current
                // scene.
                await CreateIntroOutroSceneLayersAsync(true, introScene, tmpEdlScenes, tmpAssets);
            }

            // Covers only the scenes actually created, not every style scene.
            for (int i = 0; i < tmpAssets.Count; i++)
            {
                await CreateSceneLayersAsync(i, minSceneTimes, tmpEdlScenes, tmpAssets);
            }

            if (_renderOutro)
            {
                await CreateIntroOutroSceneLayersAsync(false, outroScene, tmpEdlScenes, tmpAssets);
            }

            // Intro and outro are added to the list only after all layers are built, so the
            // indices used while building stayed aligned with the template and user data.
            if (_renderIntro)
            {
                tmpEdlScenes.Insert(0, introScene);
            }

            if (_renderOutro)
            {
                tmpEdlScenes.Add(outroScene);
            }

            return tmpEdlScenes.ToArray();
        }

        /// <summary>
        /// Builds an empty intro or outro scene whose length comes only from the template; the
        /// user's text does not change it.
        /// </summary>
        private EdlScene CreateIntroOutroScene(bool intro)
        {
            var iosd = intro ? _style.IntroScene as IntroOutroSceneDefinitionBase : _style.OutroScene as IntroOutroSceneDefinitionBase;

            // The background color must be one of the six keys in _colorMap.
            return new EdlScene(_colorMap[iosd.BackgroundColor], iosd.FilterIndex, iosd.SceneLength.Duration, _previewFeedbackEdl);
        }

        /// <summary>
        /// Returns false, with both outputs null, when the index is past either the template scenes
        /// or the user scenes, or when the user scene's asset type is not one the inner overload
        /// handles.
        /// </summary>
        private bool CreateScene(int sceneIndex, MinimumSceneTimes[] minSceneTimes, out EdlScene edlScene, out EdlAsset asset)
        {
            edlScene = null;
            asset = null;

            if (sceneIndex >= _style.Scenes.Count)
            {
                return false;
            }

            if (sceneIndex >= _userData.SceneData.Count)
            {
                return false;
            }

            var scene = _style.Scenes[sceneIndex];
            var userScene = _userData.SceneData[sceneIndex];

            if (!CreateScene(scene, userScene, minSceneTimes[sceneIndex], out edlScene, out asset))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each animation in the layer's set becomes a separate layer with the same source, so a
        /// set of three animations renders the source three times. With no animations one static
        /// layer is added with a null animation. Animations are timed against the renderer's own
        /// duration, which is the scene, title or transition length.
        /// </summary>
        private async Task AddLayersAsync(int sceneIndex, IEdlLayerRenderer edlLayerRenderer, OverUnderlay layer, 
            List<EdlScene> edlScenes)
        {
            if (layer.Animation == null ||
                layer.Animation.Animations == null ||
                layer.Animation.Animations.Count == 0)
            {
                await AddLayerAsync(sceneIndex, edlLayerRenderer, layer, edlScenes, null);
            }
            else
            {
                foreach (var anim in layer.Animation.Animations)
                {
                    await AddLayerAsync(sceneIndex, edlLayerRenderer, layer, edlScenes, CreateAnimation(anim, edlLayerRenderer.Duration));
                }
            }
        }

        /// <summary>
        /// Result of loading one template asset into the EDL: the EDL asset, an optional mask
        /// (video only), and the template entry it came from so callers can test its type.
        /// </summary>
        private class EdlAssetPair
        {
            public EdlAsset Asset
            {
                get;
                set;
            }

            public EdlAsset Mask
            {
                get;
                set;
            }

            public AssetBase TemplateAsset
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Returns null when the list is null, the index is out of range, the path is blank, or the
        /// entry is neither exactly a VideoAsset nor exactly an ImageAsset, since the exact GetType
        /// comparison also sends derived types to null. Each call invokes _edl.AddVideoAsset or
        /// AddPictureAsset, so an entry used by several layers leads to one add call per layer.
        /// </summary>
        private async Task<EdlAssetPair> GetLayerAssetAsync(AssetList assetList, int index)
        {
            if (assetList != null &&
                index >= 0 &&
                index < assetList.Count)
            {
                if (assetList[index].GetType() == typeof(VideoAsset))
                {
                    var videoAsset = (VideoAsset)assetList[index];
                    if (videoAsset == null ||
                        string.IsNullOrWhiteSpace(videoAsset.Path))
                    {
                        return null;
                    }

                    EdlAssetPair value = new EdlAssetPair();
                    value.TemplateAsset = assetList[index];

                    // The template's own size and duration are passed; the file path is resolved
                    // against the style folder.
                    value.Asset = _edl.AddVideoAsset(await StorageFile.GetFileFromPathAsync(Path.Combine(_styleFolder, videoAsset.Path)),
                        videoAsset.Size.Width, videoAsset.Size.Height, videoAsset.Duration.Duration, false);

                    // The mask uses the same size and duration as its video.
                    if (!string.IsNullOrWhiteSpace(videoAsset.MaskPath))
                    {
                        value.Mask = _edl.AddVideoAsset(await StorageFile.GetFileFromPathAsync(Path.Combine(_styleFolder, videoAsset.MaskPath)),
                            videoAsset.Size.Width, videoAsset.Size.Height, videoAsset.Duration.Duration, false);
                    }

                    return value;
                }
                else if (assetList[index].GetType() == typeof(ImageAsset))
                {
                    var imageAsset = (ImageAsset)assetList[index];
                    if (imageAsset == null ||
                        string.IsNullOrWhiteSpace(imageAsset.Path))
                    {
                        return null;
                    }

                    EdlAssetPair value = new EdlAssetPair();
                    value.TemplateAsset = assetList[index];

                    // Images get no mask even if the template could describe one.
                    value.Asset = _edl.AddPictureAsset(await StorageFile.GetFileFromPathAsync(Path.Combine(_styleFolder, imageAsset.Path)),
                        imageAsset.Size.Width, imageAsset.Size.Height, false);

                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds one layer to the renderer according to where its pixels come from. Sources that
        /// cannot be resolved, such as no usable scene, an unselected decoration set or a bad asset
        /// index, add nothing rather than failing. animation is null for a static layer.
        /// </summary>
        private async Task AddLayerAsync(int sceneIndex, IEdlLayerRenderer edlLayerRenderer, OverUnderlay layer,
            List<EdlScene> edlScenes, EdlAnimationKeyFrames animation)
        {
            switch (layer.Source)
            {
                case eOverlayUnderlaySource.None:
                    // nothing to render
                    break;

                // These show a still from a user scene's primary clip: the clip's in point, its
                // out point, or a point set by the layer's FrameTime in its time unit.
                case eOverlayUnderlaySource.SceneFirstFrame:
                case eOverlayUnderlaySource.SceneLastFrame:
                case eOverlayUnderlaySource.SceneFrame:
                    {
                        // add a video asset
                        int bestScene = GetClosestScene(edlScenes, layer.SourceIndex, sceneIndex);
                        // -1 means no scene has a usable clip; for intro and outro (scene index
                        // -1) this happens when no user scene holds a picture or video.
                        if (bestScene < 0)
                        {
                            break;
                        }

                        var templateScene = edlScenes[bestScene];
                        // Valid because edlScenes holds only user scenes, indexed like
                        // _style.Scenes and _userData.SceneData.
                        var templateSceneDefinition = _style.Scenes[bestScene];

                        long frameTime;
                        long keyframeOffset;
                        switch (layer.Source)
                        {
                            case eOverlayUnderlaySource.SceneFirstFrame:
                                // keyframeOffset becomes the pan and scan FixedFrameTime below: 0
                                // for the first frame and the whole scene duration for the last.
                                frameTime = templateScene.PrimaryClip.InPoint;
                                keyframeOffset = 0;
                                break;

                            case eOverlayUnderlaySource.SceneLastFrame:
                                frameTime = templateScene.PrimaryClip.OutPoint;
                                keyframeOffset = templateScene.Duration;
                                break;

                            default:
                            case eOverlayUnderlaySource.SceneFrame:
                                // Example: a clip from 10,000,000 to 30,000,000 with FrameTime 50
                                // as a percentage adds half of the 20,000,000 span less one frame
                                // (see GetKeyframeTime), landing just under 20,000,000.
                                frameTime = templateScene.PrimaryClip.InPoint + GetKeyframeTime(templateScene.PrimaryClip.OutPoint - templateScene.PrimaryClip.InPoint, layer.FrameTime, layer.FrameTimeUnit); ;

                                // Clamps to the clip's in and out points, which catches absolute
                                // or from-end values that fall outside the trimmed clip.
                                frameTime = Math.Min(Math.Max(frameTime, templateScene.PrimaryClip.InPoint), templateScene.PrimaryClip.OutPoint);
                                // Measured against the scene duration rather than the clip span,
                                // because the pan and scan keys built from it are laid out on the
                                // scene timeline.
                                keyframeOffset = GetKeyframeTime(templateScene.Duration, layer.FrameTime, layer.FrameTimeUnit);
                                break;
                        }

                        EdlPanAndScanKeyFrames refFrameKeys = null;
                        // Title clips get no pan and scan, so refFrameKeys stays null for them.
                        if (templateScene.PrimaryClip.Asset.AssetType == eEdlAssetType.Video ||
                            templateScene.PrimaryClip.Asset.AssetType == eEdlAssetType.Picture)
                        {
                            refFrameKeys = CreatePanAndScanKeyframes(_userData.SceneData[bestScene].PanScan, templateScene, templateSceneDefinition, keyframeOffset);
                        }

                        // find the user layer from the user-selected render filter, and if it's valid, use that instead
                        // of the filter in the template
                        int filterIndex = layer.FilterIndex;
                        // A user filter override on the source scene replaces the layer's template
                        // filter, so the still matches the user's filtered clip. Ids absent from
                        // the map, or mapped to a negative index, keep the template filter.
                        if (_userData.SceneData[bestScene].UserClipFilterIdOverride != null &&
                            _userFilterIdToFilterIndexMap.TryGetValue(_userData.SceneData[bestScene].UserClipFilterIdOverride.Value, out var value))
                        {
                            if (value >= 0) filterIndex = value;
                        }

                        edlLayerRenderer.AddSceneReferenceLayer(templateScene, frameTime, animation, 
                            CreateBorder(layer.Border), filterIndex, Convert(layer.BlendMode), refFrameKeys);
                    }
                    break;

                // Both transition sources pass the layer's template filter directly, with no user
                // override lookup.
                case eOverlayUnderlaySource.TransitionCurrentScene:
                    // render the current scene in the transition
                    edlLayerRenderer.AddCurrentSceneLayer(animation, CreateBorder(layer.Border), layer.FilterIndex, Convert(layer.BlendMode));
                    break;

                case eOverlayUnderlaySource.TransitionNextScene:
                    // render the next scene in the current state in the transition
                    edlLayerRenderer.AddNextSceneLayer(animation, CreateBorder(layer.Border), layer.FilterIndex, Convert(layer.BlendMode));
                    break;

                // Mood assets are always available through the chosen mood; decoration sets only
                // when the user picked one.
                case eOverlayUnderlaySource.MoodAssetSet:
                case eOverlayUnderlaySource.DecorationSet1:
                case eOverlayUnderlaySource.DecorationSet2:
                    {
                        AssetList assetList = null;

                        if (layer.Source == eOverlayUnderlaySource.MoodAssetSet)
                        {
                            assetList = _mood.Assets;
                        }
                        else if (layer.Source == eOverlayUnderlaySource.DecorationSet1 &&
                            _decorationSet1 != null)
                        {
                            assetList = _decorationSet1.Assets;
                        }
                        else if (layer.Source == eOverlayUnderlaySource.DecorationSet2 &&
                            _decorationSet2 != null)
                        {
                            assetList = _decorationSet2.Assets;
                        }

                        if (assetList == null)
                        {
                            break;
                        }

                        // A null result (bad index, blank path, unsupported type) skips the layer.
                        var edlAsset = await GetLayerAssetAsync(assetList, layer.SourceIndex);
                        if (edlAsset == null)
                        {
                            break;
                        }

                        // For video assets the layer's FrameTime is turned into an absolute time
                        // against the renderer's duration and passed to AddLayer; images always
                        // pass 0.
                        long frameTime = 0;
                        if (edlAsset.TemplateAsset.GetType() == typeof(VideoAsset))
                        {
                            frameTime = GetKeyframeTime(edlLayerRenderer.Duration, layer.FrameTime, layer.FrameTimeUnit);
                        }

                        edlLayerRenderer.AddLayer(edlAsset.Asset, edlAsset.Mask, frameTime, animation, CreateBorder(layer.Border), layer.FilterIndex, Convert(layer.BlendMode));
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the scene whose primary clip a reference layer shows. First the current scene
        /// itself if that is what is asked and it has a clip; then the nearest scene at or before
        /// desiredIndex with a picture or video clip, skipping the current one; then scenes after
        /// desiredIndex; then the current scene if it has any clip; else -1. Example: desiredIndex
        /// 2, currentIndex 4, scene 2 without picture or video and scene 1 a video: 1 is returned
        /// before later scenes are tried.
        /// </summary>
        private int GetClosestScene(List<EdlScene> edlScenes, int desiredIndex, int currentIndex)
        {
            if (desiredIndex == currentIndex && currentIndex >= 0 && edlScenes[currentIndex].PrimaryClip != null)
            {
                // if we want the current scene, and it has a valid user clip, use that
                return desiredIndex;
            }

            // first we try to find the same index, then we go backwards until we find an asset, then go forward
            for (int i = desiredIndex; i >= 0; i--)
            {
                // The i < Count test lets a desiredIndex past the end of the list fall back to the
                // last scenes.
                if (i != currentIndex && i < edlScenes.Count && edlScenes[i].PrimaryClip != null)
                {
                    if (edlScenes[i].PrimaryClip.Asset.AssetType == eEdlAssetType.Picture ||
                        edlScenes[i].PrimaryClip.Asset.AssetType == eEdlAssetType.Video)
                    {
                        return i;
                    }
                }
            }

            // Forward search starts at desiredIndex again, but any index the backward loop
            // accepted would already have returned.
            for (int i = desiredIndex; i < edlScenes.Count; i++)
            {
                if (i != currentIndex && i < edlScenes.Count && edlScenes[i].PrimaryClip != null)
                {
                    if (edlScenes[i].PrimaryClip.Asset.AssetType == eEdlAssetType.Picture ||
                        edlScenes[i].PrimaryClip.Asset.AssetType == eEdlAssetType.Video)
                    {
                        return i;
                    }
                }
            }

            // The last resort accepts the current scene's clip even when it is neither picture nor
            // video.
            if (currentIndex >= 0 && edlScenes[currentIndex].PrimaryClip != null)
            {
                return currentIndex;
            }

            return -1;
        }

        /// <summary>
        /// Color for intro or outro text. The template color comes from the main title set's title
        /// or subtitle; when either is missing, Color1 is used. The user's override for that exact
        /// text (intro or outro, title or subtitle) then decides the result through GetColorInfo.
        /// </summary>
        private TextColorInfo GetIntroOutroColorInfo(bool intro, bool isTitleText)
        {
            RenderEngine.Styles.TemplateData.eStyleColor styleColor = RenderEngine.Styles.TemplateData.eStyleColor.Color1;
            TitleSetDefinition tsd = intro ? _style.IntroScene.MainTitleSet : _style.OutroScene.MainTitleSet;
            if (tsd != null)
            {
                TitleDefinition td = isTitleText ? tsd.Title : tsd.SubTitle;
                if (td != null && td.AnimatedText != null)
                {
                    styleColor = td.AnimatedText.Color;
                }
            }

            if (intro)
            {
                if (isTitleText)
                {
                    return GetColorInfo(styleColor, _userData.IntroTitleColorOverride, _userData.IntroTitleColor);
                }
                return GetColorInfo(styleColor, _userData.IntroSubTitleColorOverride, _userData.IntroSubTitleColor);
            }
            if (isTitleText)
            {
                return GetColorInfo(styleColor, _userData.OutroTitleColorOverride, _userData.OutroTitleColor);
            }
            return GetColorInfo(styleColor, _userData.OutroSubTitleColorOverride, _userData.OutroSubTitleColor);
        }

        /// <summary>
        /// Template text without an AnimatedTextDefinition falls back to Color1.
        /// </summary>
        private TextColorInfo GetColorInfo(AnimatedTextDefinition animatedText, eColorOverride colorOverride, COLOR? userColor)
        {
            RenderEngine.Styles.TemplateData.eStyleColor styleColor = RenderEngine.Styles.TemplateData.eStyleColor.Color1;
            if (animatedText != null)
            {
                styleColor = animatedText.Color;
            }
            return GetColorInfo(styleColor, colorOverride, userColor);
        }

        /// <summary>
        /// Resolves a text color. In preview the user's override is ignored and the template color
        /// is used. Otherwise Custom with a value returns that color with index -1; Custom without
        /// a value falls through to the template color; Color1 to Color3 pick that mood color
        /// whatever the template says; any other value uses the template color, which must be one
        /// of the six keys in _colorMap.
        /// </summary>
        private TextColorInfo GetColorInfo(RenderEngine.Styles.TemplateData.eStyleColor styleColor, eColorOverride colorOverride, COLOR? userColor)
        {
            if (!_previewFeedbackEdl)
            {
                switch (colorOverride)
                {
                    case eColorOverride.Custom:
                        if (userColor.HasValue)
                        {
                            return new TextColorInfo() { ColorIndex = -1, ColorOverride = userColor.Value.ToColor() };
                        }
                        break;

                    case eColorOverride.Color1:
                        // return color index for style color 1
                        return new TextColorInfo() { ColorIndex = _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color1], ColorOverride = null };

                    case eColorOverride.Color2:
                        // return color index for style color 2
                        return new TextColorInfo() { ColorIndex = _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color2], ColorOverride = null };

                    case eColorOverride.Color3:
                        // return color index for style color 3
                        return new TextColorInfo() { ColorIndex = _colorMap[RenderEngine.Styles.TemplateData.eStyleColor.Color3], ColorOverride = null };

                    default:
                        break;
                }
            }

            return new TextColorInfo() { ColorIndex = _colorMap[styleColor], ColorOverride = null };
        }

        /// <summary>
        /// Layers are added in draw order: underlays, subtitle text, title text, overlays. Only the
        /// intro gets a transition here; the cut or transition into the outro belongs to the last
        /// user scene (see AddTransitionToSceneAsync).
        /// </summary>
        private async Task CreateIntroOutroSceneLayersAsync(bool intro, EdlScene edlScene, List<EdlScene> edlScenes, List<EdlAsset> assets)
        {
            IntroOutroSceneDefinitionBase iosd = intro ? _style.IntroScene as IntroOutroSceneDefinitionBase : _style.OutroScene as IntroOutroSceneDefinitionBase;

            // Null titles are allowed; AddTextLayers skips blank text outside preview.
            var titleText = intro ? _userData.IntroTitle : _userData.OutroTitle;
            var subTitleText = intro ? _userData.IntroSubtitle : _userData.OutroSubtitle;

            // render the underlays into the edl layer
            foreach (OverUnderlay underlay in iosd.Underlays)
            {
                // -1 as scene index: scene-frame sources on intro and outro resolve purely by the
                // layer's SourceIndex.
                await AddLayersAsync(-1, edlScene, underlay, edlScenes);
            }

            // Both title and subtitle overrides are computed up front and handed to both
            // AddTextLayers calls, because title and subtitle may end up in one shared
            // EdlTextLayerSource that carries both sets.
            GetTextFormatOverride(intro ? _userData.IntroTitleTextFormatOverride : _userData.OutroTitleTextFormatOverride, intro ? _userData.IntroTitleFontSizeOverride : _userData.OutroTitleFontSizeOverride, eFontType.TitleFont, out var mainTitleFontSizeOverride);
            GetTextFormatOverride(intro ? _userData.IntroSubTitleTextFormatOverride : _userData.OutroSubTitleTextFormatOverride, intro ? _userData.IntroSubTitleFontSizeOverride : _userData.OutroSubTitleFontSizeOverride, eFontType.SubTitleFont, out var subTitleFontSizeOverride);
            // Position offsets are nullable and applied only when the user set them.
            var mainTitlePositionOverride = intro ? _userData.IntroTitlePositionOffsetPixels : _userData.OutroTitlePositionOffsetPixels;
            var subTitlePositionOverride = intro ? _userData.IntroSubTitlePositionOffsetPixels : _userData.OutroSubTitlePositionOffsetPixels;

            // render the title text into the edl layer
            EdlTextLayerSource textLayerSource = null;

            // The subtitle goes first so it draws behind the title. When the template does not
            // animate it separately, its text stays in textLayerSource and the title call, which
            // always passes true, emits both together with the title's animation.
            AddTextLayers(false, ref textLayerSource, edlScene, iosd.MainTitleSet.SubTitle.AnimateSeparately, iosd.MainTitleSet.SubTitle.AnimatedText, iosd.MainTitleSet.SubTitle.Shadow, null, eFontType.SubTitleFont, eFontType.SubTitleShadowFont, subTitleText, GetIntroOutroColorInfo(intro, false), mainTitleFontSizeOverride, mainTitlePositionOverride, subTitleFontSizeOverride, subTitlePositionOverride);
            AddTextLayers(true, ref textLayerSource, edlScene, true, iosd.MainTitleSet.Title.AnimatedText, iosd.MainTitleSet.Title.Shadow, null, eFontType.TitleFont, eFontType.TitleShadowFont, titleText, GetIntroOutroColorInfo(intro, true), mainTitleFontSizeOverride, mainTitlePositionOverride, subTitleFontSizeOverride, subTitlePositionOverride);

            // render the overlays into the edl layer
            foreach (OverUnderlay overlay in iosd.Overlays)
            {
                // Overlays follow the text, so they draw above it.
                await AddLayersAsync(-1, edlScene, overlay, edlScenes);
            }

            // render the transition from the previous scene
            if (intro)
            {
                // Scene index -1 and lastScene false, so the intro keeps the transition its
                // template defines.
                await AddTransitionToSceneAsync(iosd, edlScene, false, -1, edlScenes);
            }
        }

        /// <summary>
        /// Adds every layer of user scene sceneIndex in draw order. A title asset first gets a full
        /// EdlTitle built from the style's title scene, installed as the scene's primary clip. Then
        /// come the scene's underlays, the primary clip layers and the overlays, with captions
        /// inserted behind the clip, above it, or above the overlays depending on the caption set's
        /// position. The transition is added last.
        /// </summary>
        private async Task CreateSceneLayersAsync(int sceneIndex, MinimumSceneTimes[] minimumSceneTimes, List<EdlScene> edlScenes, List<EdlAsset> assets)
        {
            SceneDefinition scene = _style.Scenes[sceneIndex];
            UserSceneData userScene = _userData.SceneData[sceneIndex];

            EdlScene edlScene = edlScenes[sceneIndex];
            EdlAsset asset = assets[sceneIndex];
            // edlScenes holds only user scenes here, so this is true for the final user scene even
            // when an outro follows.
            bool lastScene = sceneIndex + 1 == edlScenes.Count;
            MinimumSceneTimes minimumSceneTime = minimumSceneTimes[sceneIndex];

            // Without a style TitleScene a title asset gets no title content.
            if (asset != null &&
                asset.AssetType == eEdlAssetType.Title &&
                _style.TitleScene != null
                )
            {
                // Same duration rule CreateScene uses for title scenes, so the title matches its
                // placeholder scene.
                var assetDuration = (userScene.ImageDuration != null ? userScene.ImageDuration.Value.Duration : scene.RecommendedClipDuration.Duration);
                assetDuration = Math.Max(assetDuration, minimumSceneTime.TitleSceneDuration.Duration);

                // The title's background comes from the style's title scene, not from the user
                // scene's template.
                EdlTitle edlTitle = new EdlTitle(_colorMap[_style.TitleScene.BackgroundColor], assetDuration, _previewFeedbackEdl);

                // Title layers carry the scene's own index, so their scene-frame sources resolve
                // relative to this scene.
                foreach (var layer in _style.TitleScene.Underlays)
                {
                    await AddLayersAsync(sceneIndex, edlTitle, layer, edlScenes);
                }

                // The caption override fields drive the title and subtitle of a title scene.
                GetTextFormatOverride(userScene.CaptionTextFormatOverride, userScene.CaptionFontSizeOverride, eFontType.TitleFont, out var mainTitleFontSizeOverride);
                GetTextFormatOverride(userScene.SubCaptionTextFormatOverride, userScene.SubCaptionFontSizeOverride, eFontType.SubTitleFont, out var subTitleFontSizeOverride);

                // render the title text into the edl layer
                EdlTextLayerSource textLayerSource = null;

                // Subtitle before title, sharing textLayerSource exactly as the intro and outro
                // code does.
                AddTextLayers(false, ref textLayerSource, edlTitle, _style.TitleScene.TitleSet.SubTitle.AnimateSeparately, 
                    _style.TitleScene.TitleSet.SubTitle.AnimatedText, _style.TitleScene.TitleSet.SubTitle.Shadow, null, 
                    eFontType.SubTitleFont, eFontType.SubTitleShadowFont, userScene.SubCaption, 
                    GetColorInfo(_style.TitleScene.TitleSet.SubTitle.AnimatedText, userScene.SubCaptionColorOverride, userScene.SubCaptionColor), 
                    mainTitleFontSizeOverride, userScene.CaptionPositionOffsetPixels, subTitleFontSizeOverride, userScene.SubCaptionPositionOffsetPixels);

                AddTextLayers(true, ref textLayerSource, edlTitle, true, _style.TitleScene.TitleSet.Title.AnimatedText, 
                    _style.TitleScene.TitleSet.Title.Shadow, null, eFontType.TitleFont, eFontType.TitleShadowFont, userScene.Caption, 
                    GetColorInfo(_style.TitleScene.TitleSet.Title.AnimatedText, userScene.CaptionColorOverride, userScene.CaptionColor), 
                    mainTitleFontSizeOverride, userScene.CaptionPositionOffsetPixels, subTitleFontSizeOverride, userScene.SubCaptionPositionOffsetPixels);

                // render the overlays into the edl layer
                foreach (var layer in _style.TitleScene.Overlays)
                {
                    await AddLayersAsync(sceneIndex, edlTitle, layer, edlScenes);
                }

                // save it
                edlScene.SetPrimaryClipAsTitle(edlTitle);
            }

            // render the underlays into the edl layer
            foreach (var layer in scene.Underlays)
            {
                // Scene underlays draw beneath both captions and the primary clip.
                await AddLayersAsync(sceneIndex, edlScene, layer, edlScenes);
            }

            // Three checks place captions at one of three depths. A title asset never gets
            // captions because its text already went into the EdlTitle, and a caption position
            // other than these three adds none.
            if (asset != null &&
                (asset.AssetType != eEdlAssetType.Title) &&
                scene.CaptionSet.CaptionRenderPosition == eCaptionRenderPosition.BehindClip)
            {
                AddCaptionsToScene(asset, scene, userScene, edlScene);
            }

            // Without the template's PrimaryClip definition no primary clip layer is added.
            if (asset != null &&
                scene.PrimaryClip != null)
            {
                AddScenePrimaryLayers(scene, userScene, edlScene, asset);
            }

            if (asset != null &&
                (asset.AssetType != eEdlAssetType.Title) &&
                scene.CaptionSet.CaptionRenderPosition == eCaptionRenderPosition.AboveClip)
            {
                AddCaptionsToScene(asset, scene, userScene, edlScene);
            }

            // and the overlays
            foreach (var layer in scene.Overlays)
            {
                await AddLayersAsync(sceneIndex, edlScene, layer, edlScenes);
            }

            if (asset != null &&
                (asset.AssetType != eEdlAssetType.Title) &&
                scene.CaptionSet.CaptionRenderPosition == eCaptionRenderPosition.Top
                )
            {
                AddCaptionsToScene(asset, scene, userScene, edlScene);
            }

            // render the transition from the previous scene
            await AddTransitionToSceneAsync(scene, edlScene, lastScene, sceneIndex, edlScenes);
        }

        /// <summary>
        /// Get the text format override for a font
        /// </summary>
        private bool GetTextFormatOverride(TextFormatOverride userFontOverride, int? userFontSizeOverride, eFontType fontType, out EdlTextFormatOverride formatOverride)
        {
            // if we don't have either overrride value, then we haven't got anything to override :-
            if (userFontOverride == null && userFontSizeOverride == null)
            {
                // Neither a font nor a size override means the text keeps the template's font
                // settings and gets no override object.
                formatOverride = null;
                return false;
            }

            // get the font used by the cption - we use this to set the font size if the font size has not been overriden
            var font = GetFont(fontType);

            // the font size to render will be the font size specifed in the style, or override by the user, unless we can't find one, in which case
            // we use a default value of 99
            int fontSize;
            // Size priority: the user's size, then the template font's pixel size, then 99.
            // Example: no user size and a template font of 64 pixels gives 64.
            if (userFontSizeOverride != null)
            {
                fontSize = userFontSizeOverride.Value;
            }
            else if (font != null)
            {
                fontSize = font.SizePixels;
            }
            else
            {
                fontSize = 99;
            }

            // A user font override wins over the template font, but EdlTextFormatOverride marks it
            // non-custom.
            if (userFontOverride != null)
            {
                // if the user has a font override, then we only use that as the font specification
                formatOverride = new EdlTextFormatOverride(userFontOverride, fontSize);
            }
            else if (font != null)
                {
                    formatOverride = new EdlTextFormatOverride(font, fontSize);
                }
                else
                {
                    // Reached only with a size override and no resolvable template font: the
                    // method then returns false even though the user asked for a size.
                    formatOverride = null;
                    return false;
                }

            // GetFontIndex is called only to register the font type in _edl and _fontMap; its
            // return value is not used here.
            if (_previewFeedbackEdl || formatOverride.IsCustomFont)
            {
                GetFontIndex(fontType);
            }
            return true;
        }

        /// <summary>
        /// Adds the user scene's captions, either as a text mask or as regular caption layers. A
        /// ClipMask of type Text renders the caption as a rolling text layer with opacity and
        /// scroll keyframes; other non-None mask types add nothing; without a mask the subcaption
        /// and caption are drawn through AddTextLayers.
        /// </summary>
        private void AddCaptionsToScene(EdlAsset asset, SceneDefinition scene, UserSceneData userScene, EdlScene edlScene)
        {
            if (asset != null)
            {
                if (asset.AssetType != eEdlAssetType.Title)
                {
                    if (scene.ClipMask != null && scene.ClipMask.MaskType != eMaskType.None)
                    {
                        var text = userScene.Caption;
                        // Outside preview a blank caption adds no mask layer at all.
                        if (!string.IsNullOrWhiteSpace(text) || _previewFeedbackEdl)
                        {
                            if (text == null)
                            {
                                text = string.Empty;
                            }

                            if (scene.ClipMask.MaskType == eMaskType.Text)
                            {
                                List<EdlKeyFrame> opacityKeys = new List<EdlKeyFrame>();
                                List<EdlRollingTextKeyFrame> scrollKeys = new List<EdlRollingTextKeyFrame>();

                                int clipFrame = 1920;

                                // Each template keyframe may carry opacity, position or both, and
                                // feeds one or both lists at the same time.
                                if (scene.ClipMask.TextAnimation != null &&
                                    scene.ClipMask.TextAnimation.KeyFrames.Count > 0)
                                {
                                    foreach (var key in scene.ClipMask.TextAnimation.KeyFrames)
                                    {
                                        // Template times are resolved against the scene's duration
                                        // before being stored.
                                        var keyFrameTime = GetKeyframeTime(edlScene.Duration, key.Time, key.TimeUnit);

                                        if (key.Opacity != null)
                                        {
                                            EdlKeyFrame edlKey = new EdlKeyFrame();
                                            edlKey.Value = key.Opacity.Value;
                                            edlKey.Time = keyFrameTime;
                                            edlKey.TimeUnit = Convert(key.TimeUnit);
                                            opacityKeys.Add(edlKey);
                                        }

                                        if (key.Position != null)
                                        {
                                            EdlRollingTextKeyFrame edlKey = new EdlRollingTextKeyFrame();
                                            edlKey.Position = Convert(key.Position.Value);
                                            edlKey.Time = keyFrameTime;
                                            edlKey.TimeUnit = Convert(key.TimeUnit);
                                            scrollKeys.Add(edlKey);
                                        }
                                    }
                                }

                                // With no text animation the last keyframe action is Hold.
                                var lastKeyAction = Convert(scene.ClipMask.TextAnimation == null ? eLastKeyFrameAction.Hold : scene.ClipMask.TextAnimation.LastKeyFrameAction);

                                // The mask background follows the user's caption color override,
                                // since the caption itself is the mask here.
                                var textBackgroundInfo = GetColorInfo(scene.ClipMask.TextBackgroundColor, userScene.CaptionColorOverride, userScene.CaptionColor);

                                EdlTextFormatOverride fontOverride;
                                // With a user font or size override the font goes out as explicit
                                // properties; the template mask font index is registered only in
                                // preview and is -1 otherwise.
                                if (GetTextFormatOverride(userScene.CaptionTextFormatOverride, userScene.CaptionFontSizeOverride, eFontType.MaskFont, out fontOverride))
                                {
                                    var fontIndex = _previewFeedbackEdl ? GetFontIndex(eFontType.MaskFont) : -1;
                                    edlScene.AddRollingTextLayer2(textBackgroundInfo.ColorIndex, textBackgroundInfo.ColorOverride ?? Colors.Black, scene.ClipMask.TextPadding, clipFrame,
                                        text, fontIndex, fontOverride.FontFamilyName,
                                        (int)fontOverride.FontWeight, (int)fontOverride.FontStyle, (float)fontOverride.FontSize,
                                        (int)fontOverride.FontStretch, LocalizationService.LanguageCode,
                                        opacityKeys.ToArray(), scrollKeys.ToArray(), lastKeyAction);
                                }
                                else
                                {
                                    // Without an override the template's mask font is referenced
                                    // by index.
                                    edlScene.AddRollingTextLayer(textBackgroundInfo.ColorIndex, textBackgroundInfo.ColorOverride ?? Colors.Black, scene.ClipMask.TextPadding, clipFrame,
                                            text, GetFontIndex(eFontType.MaskFont), opacityKeys.ToArray(), scrollKeys.ToArray(), lastKeyAction);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Overrides use the caption and subcaption font types, and both are handed
                        // to both calls as with titles.
                        GetTextFormatOverride(userScene.CaptionTextFormatOverride, userScene.CaptionFontSizeOverride, eFontType.CaptionFont, out var captionFontSizeOverride);
                        GetTextFormatOverride(userScene.SubCaptionTextFormatOverride, userScene.SubCaptionFontSizeOverride, eFontType.SubCaptionFont, out var subCaptionFontSizeOverride);

                        EdlTextLayerSource textLayerSource = null;

                        // add sub-captions first, so that they render behind the captions
                        AddTextLayers(false, ref textLayerSource, edlScene, scene.CaptionSet.SubCaption.AnimateSeparately, scene.CaptionSet.SubCaption.AnimatedText, scene.CaptionSet.SubCaption.Shadow, scene.CaptionSet.SubCaption.Background,
                            eFontType.SubCaptionFont, eFontType.SubCaptionShadowFont, userScene.SubCaption, GetColorInfo(scene.CaptionSet.SubCaption.AnimatedText, userScene.SubCaptionColorOverride, userScene.SubCaptionColor),
                            captionFontSizeOverride, userScene.CaptionPositionOffsetPixels, subCaptionFontSizeOverride, userScene.SubCaptionPositionOffsetPixels);

                        // The caption always passes true, so a subcaption left in the shared
                        // source is emitted with it.
                        AddTextLayers(true, ref textLayerSource, edlScene, true, scene.CaptionSet.Caption.AnimatedText, scene.CaptionSet.Caption.Shadow, scene.CaptionSet.Caption.Background,
                            eFontType.CaptionFont, eFontType.CaptionShadowFont, userScene.Caption, GetColorInfo(scene.CaptionSet.Caption.AnimatedText, userScene.CaptionColorOverride, userScene.CaptionColor),
                            captionFontSizeOverride, userScene.CaptionPositionOffsetPixels, subCaptionFontSizeOverride, userScene.SubCaptionPositionOffsetPixels);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses and builds the transition stored on edlScene. For the last user scene with an
        /// outro, SceneToOutroTransition picks the scene's own transition, the outro's transition,
        /// or none; without an outro the last scene always cuts. A transition is built only when it
        /// has a positive duration and at least one layer whose source is not None; otherwise
        /// edlScene.Transition is left untouched.
        /// </summary>
        private async Task AddTransitionToSceneAsync(SceneDefinitionBase scene, EdlScene edlScene, bool lastScene, int sceneIndex, List<EdlScene> edlScenes)
        {
            // render the transition from the previous scene
            var transition = scene.Transition;
            if (lastScene)
            {
                if (_renderOutro)
                {
                    switch (scene.SceneToOutroTransition)
                    {
                        case eSceneToOutroTransition.SceneTransition:
                            // keep the scene's own transition
                            break;

                        case eSceneToOutroTransition.Default:
                            // use the outro scene as the transition
                            transition = _style.OutroScene.Transition;
                            break;

                        case eSceneToOutroTransition.None:
                            // don't use any transition - a cut will be performed
                            transition = null;
                            break;
                    }
                }
                else
                {
                    // don't use any transition - a cut will be performed
                    transition = null;
                }
            }

            if (transition != null &&
                transition.Duration.Duration > 0 &&
                transition.Layers != null &&
                transition.Layers.Count > 0)
            {
                // Layers with source None are still passed to AddLayersAsync below, where they add
                // nothing.
                var filledTransitionLayers = transition.Layers.Count(o => o.Source != eOverlayUnderlaySource.None);
                if (filledTransitionLayers > 0)
                {
                    // Transition layers get the scene's index, so scene-frame sources inside a
                    // transition resolve relative to that scene.
                    EdlTransition edlTransition = new EdlTransition(_colorMap[transition.BackgroundColor], transition.Duration.Duration, _previewFeedbackEdl);
                    foreach (var trans in transition.Layers)
                    {
                        await AddLayersAsync(sceneIndex, edlTransition, trans, edlScenes);
                    }

                    edlScene.Transition = edlTransition;
                }
            }
        }

        /// <summary>
        /// Adds one text with its optional background and shadow. Text layers collect in an
        /// EdlTextLayerSource, handed to the renderer only when animateSeparately is true, then
        /// reset. When false the source stays in the ref argument, so the next call, which callers
        /// always make with true, adds its text to it and both animate together. Backgrounds are
        /// emitted at once; a shadow is emitted at once only when it animates separately, otherwise
        /// it joins the shared source.
        /// </summary>
        private void AddTextLayers(bool isPrimaryText, ref EdlTextLayerSource textLayerSource, IEdlLayerRenderer edlLayerRenderer,
            bool animateSeparately, AnimatedTextDefinition textAnim, ShadowDefinition shadow, TextBackgroundDefinition background, 
            eFontType textFont, eFontType shadowFont, string text, TextColorInfo textColorInfo, EdlTextFormatOverride textFormatOverride, 
            PointInt32? textPositionOverride, EdlTextFormatOverride subTextFormatOverride, PointInt32? subTextPositionOverride)
        {
            // Outside preview blank text adds nothing, yet the emission check at the end still
            // runs, so a source left by the previous call is emitted even when this text is blank.
            if (!string.IsNullOrWhiteSpace(text) || _previewFeedbackEdl)
            {
                if (text == null)
                {
                    text = string.Empty;
                }

                // draw the text background - some caption sets have a different background for the subcaption, in which case
                // animateSeparately is true
                if (background != null &&
                    background.Rectangle != null)
                {
                    AnimationSet backgroundAnimation;
                    // A background animated separately uses its own animation set; otherwise it
                    // moves with the text.
                    if (background.AnimateSeparately)
                    {
                        // animated separately - use the background animation
                        backgroundAnimation = background.Animation;
                    }
                    else
                    {
                        // not explicity animated - use the text animation
                        backgroundAnimation = textAnim.Animation;
                    }


                    // just a basic rectangle
                    if (backgroundAnimation == null ||
                        backgroundAnimation.Animations == null ||
                        backgroundAnimation.Animations.Count == 0)
                    {
                        // The boolean tells the renderer whether the text is blank, which reaches
                        // here only in preview.
                        edlLayerRenderer.AddRectLayer(null,
                            isPrimaryText ? eEdlRectType.CaptionPrimary : eEdlRectType.CaptionSecondary,
                            string.IsNullOrWhiteSpace(text),
                            background.Rectangle.Rect.X,
                            background.Rectangle.Rect.Y,
                            background.Rectangle.Rect.Width,
                            background.Rectangle.Rect.Height,
                            _colorMap[background.Rectangle.FillColor]);
                    }
                    else
                    {
                        // add multiple layers for each category of animation
                        foreach (var anim in backgroundAnimation.Animations)
                        {
                            // One rectangle per animation, mirroring how AddLayersAsync handles
                            // layers.
                            edlLayerRenderer.AddRectLayer(CreateAnimation(anim, edlLayerRenderer.Duration),
                                isPrimaryText ? eEdlRectType.CaptionPrimary : eEdlRectType.CaptionSecondary,
                                string.IsNullOrWhiteSpace(text),
                                background.Rectangle.Rect.X,
                                background.Rectangle.Rect.Y,
                                background.Rectangle.Rect.Width,
                                background.Rectangle.Rect.Height,
                                _colorMap[background.Rectangle.FillColor]);
                        }
                    }
                }

                // A shadow is a second text layer using the shadow font, shadow color and its own
                // box; its opacity is a percentage, so 60 becomes 0.6.
                if (shadow != null)
                {
                    var tls = textLayerSource;
                    // A separately animated shadow gets a fresh source carrying the same four
                    // overrides and is emitted right after with the shadow's own animations.
                    if (shadow.AnimateSeparately)
                    {
                        tls = new EdlTextLayerSource();
                        if (textFormatOverride != null)
                        {
                            tls.SetTextFontOverride(textFormatOverride.FontFamilyName,
                                textFormatOverride.IsCustomFont,
                                (int)textFormatOverride.FontWeight, (int)textFormatOverride.FontStyle, (float)textFormatOverride.FontSize,
                                (int)textFormatOverride.FontStretch, LocalizationService.LanguageCode);
                        }

                        if (textPositionOverride.HasValue)
                        {
                            tls.SetTextPositionOffsetOverride(textPositionOverride.Value.X, textPositionOverride.Value.Y);
                        }

                        if (subTextFormatOverride != null)
                        {
                            tls.SetSubTextFontOverride(subTextFormatOverride.FontFamilyName,
                                subTextFormatOverride.IsCustomFont,
                                (int)subTextFormatOverride.FontWeight, (int)subTextFormatOverride.FontStyle, (float)subTextFormatOverride.FontSize,
                                (int)subTextFormatOverride.FontStretch, LocalizationService.LanguageCode);
                        }

                        if (subTextPositionOverride.HasValue)
                        {
                            tls.SetSubTextPositionOffsetOverride(subTextPositionOverride.Value.X, subTextPositionOverride.Value.Y);
                        }
                    }
                    else
                    {
                        if (textLayerSource == null)
                        {
                            // The shared source is created before the text is added, so the shadow
                            // lands in it first and draws behind the text.
                            tls = textLayerSource = new EdlTextLayerSource();

                            if (textFormatOverride != null)
                            {
                                tls.SetTextFontOverride(textFormatOverride.FontFamilyName,
                                    textFormatOverride.IsCustomFont,
                                    (int)textFormatOverride.FontWeight, (int)textFormatOverride.FontStyle, (float)textFormatOverride.FontSize,
                                    (int)textFormatOverride.FontStretch, LocalizationService.LanguageCode);
                            }

                            if (textPositionOverride.HasValue)
                            {
                                tls.SetTextPositionOffsetOverride(textPositionOverride.Value.X, textPositionOverride.Value.Y);
                            }

                            if (subTextFormatOverride != null)
                            {
                                tls.SetSubTextFontOverride(subTextFormatOverride.FontFamilyName,
                                    subTextFormatOverride.IsCustomFont,
                                    (int)subTextFormatOverride.FontWeight, (int)subTextFormatOverride.FontStyle, (float)subTextFormatOverride.FontSize,
                                    (int)subTextFormatOverride.FontStretch, LocalizationService.LanguageCode);
                            }

                            if (subTextPositionOverride.HasValue)
                            {
                                tls.SetSubTextPositionOffsetOverride(subTextPositionOverride.Value.X, subTextPositionOverride.Value.Y);
                            }
                        }
                    }

                    // draw the shadow
                    tls.AddTextLayer(isPrimaryText ? eEdlTextType.TitlePrimaryShadow : eEdlTextType.TitleSecondaryShadow, GetFontIndex(shadowFont),
                        _colorMap[shadow.Color], shadow.Opacity / 100f, _clipText, shadow.WrapText, Convert(shadow.Justify), Convert(shadow.VertJusify),
                        text, shadow.Position.X, shadow.Position.Y, shadow.Position.Width, shadow.Position.Height);

                    // A shadow placed in the shared source is not emitted here; it goes out with
                    // the text at the end.
                    if (shadow.AnimateSeparately)
                    {
                        if (shadow.Animation == null ||
                            shadow.Animation.Animations == null ||
                            shadow.Animation.Animations.Count == 0)
                        {
                            edlLayerRenderer.AddTextLayer(tls, null);
                        }
                        else
                        {
                            // add multiple layers for each category of animation
                            foreach (var anim in shadow.Animation.Animations)
                            {
                                edlLayerRenderer.AddTextLayer(tls, CreateAnimation(anim, edlLayerRenderer.Duration));
                            }
                        }
                    }
                }

                // Creates the shared source if neither an earlier call nor the shadow step did,
                // applying the same four overrides.
                if (textLayerSource == null)
                {
                    textLayerSource = new EdlTextLayerSource();
                    if (textFormatOverride != null)
                    {
                        textLayerSource.SetTextFontOverride(textFormatOverride.FontFamilyName,
                                textFormatOverride.IsCustomFont,
                                (int)textFormatOverride.FontWeight, (int)textFormatOverride.FontStyle, (float)textFormatOverride.FontSize,
                                (int)textFormatOverride.FontStretch, LocalizationService.LanguageCode);
                    }

                    if (textPositionOverride.HasValue)
                    {
                        textLayerSource.SetTextPositionOffsetOverride(textPositionOverride.Value.X, textPositionOverride.Value.Y);
                    }

                    if (subTextFormatOverride != null)
                    {
                        textLayerSource.SetSubTextFontOverride(subTextFormatOverride.FontFamilyName,
                                subTextFormatOverride.IsCustomFont,
                                (int)subTextFormatOverride.FontWeight, (int)subTextFormatOverride.FontStyle, (float)subTextFormatOverride.FontSize,
                                (int)subTextFormatOverride.FontStretch, LocalizationService.LanguageCode);
                    }

                    if (subTextPositionOverride.HasValue)
                    {
                        textLayerSource.SetSubTextPositionOffsetOverride(subTextPositionOverride.Value.X, subTextPositionOverride.Value.Y);
                    }
                }

                // draw the text
                if (textColorInfo.ColorOverride != null)
                {
                    // A custom user color is passed directly; the text itself always has opacity
                    // 1.
                    textLayerSource.AddTextLayer(isPrimaryText ? eEdlTextType.TitlePrimary : eEdlTextType.TitleSecondary,
                        GetFontIndex(textFont), textColorInfo.ColorOverride.Value,
                        1, _clipText, textAnim.WrapText, Convert(textAnim.Justify), Convert(textAnim.VertJusify),
                        text, textAnim.Position.X, textAnim.Position.Y, textAnim.Position.Width, textAnim.Position.Height
                        );
                }
                else
                {
                    // Otherwise the text uses the color index taken from _colorMap.
                    textLayerSource.AddTextLayer(isPrimaryText ? eEdlTextType.TitlePrimary : eEdlTextType.TitleSecondary,
                        GetFontIndex(textFont), textColorInfo.ColorIndex,
                        1, _clipText, textAnim.WrapText, Convert(textAnim.Justify), Convert(textAnim.VertJusify),
                        text, textAnim.Position.X, textAnim.Position.Y, textAnim.Position.Width, textAnim.Position.Height
                        );
                }
            }

            // Emits the accumulated source as one renderer layer per animation in the text's set,
            // or one static layer.
            if (animateSeparately && textLayerSource != null)
            {
                if (textAnim.Animation == null ||
                    textAnim.Animation.Animations == null ||
                    textAnim.Animation.Animations.Count == 0)
                {
                    edlLayerRenderer.AddTextLayer(textLayerSource, null);
                }
                else
                {
                    // add multiple layers for each category of animation
                    foreach (var anim in textAnim.Animation.Animations)
                    {
                        edlLayerRenderer.AddTextLayer(textLayerSource, CreateAnimation(anim, edlLayerRenderer.Duration));
                    }
                }

                // Resetting ensures the next text starts a new source instead of appending to one
                // already emitted.
                textLayerSource = null;
            }
        }

        #endregion

        #region Conversion of template model to edl model

        /// <summary>
        /// Creates the empty scene and primary clip for one user scene, returning false for asset
        /// types not listed. Title and image scenes last the user's image duration or the
        /// template's recommended length, raised to the template minimum for that type. Video
        /// scenes last the trimmed clip plus the template's start and end delays, raised to the
        /// minimum.
        /// </summary>
        private bool CreateScene(SceneDefinition scene, UserSceneData userScene, MinimumSceneTimes minSceneTime, out EdlScene edlScene, out EdlAsset asset)
        {
            edlScene = null;
            asset = null;

            switch (userScene.AssetType)
            {
                case eSceneAssetType.Title:
                    // add a transparent placeholder scene
                    long titleDuration = userScene.ImageDuration != null ? userScene.ImageDuration.Value.Duration : scene.RecommendedClipDuration.Duration;
                    titleDuration = Math.Max(titleDuration, minSceneTime.TitleSceneDuration.Duration);

                    edlScene = new EdlScene(_colorMap[scene.BackgroundColor], scene.FilterIndex, titleDuration, _previewFeedbackEdl);
                    // Placeholder only: it is not added to _edl, and the scene's clip is set later
                    // by CreateSceneLayersAsync with an EdlTitle when the style has a title scene.
                    asset = new EdlAsset((StorageFile)null, eEdlAssetType.Title, 1920, 1080, titleDuration, false);
                    return true;

                case eSceneAssetType.Image:
                    // add a picture asset
                    long imageDuration = userScene.ImageDuration != null ? userScene.ImageDuration.Value.Duration : scene.RecommendedClipDuration.Duration;
                    imageDuration = Math.Max(imageDuration, minSceneTime.ImageSceneDuration.Duration);

                    edlScene = new EdlScene(_colorMap[scene.BackgroundColor], scene.FilterIndex, imageDuration, _previewFeedbackEdl);
                    // User clips are registered with the last argument true, while template assets
                    // and the title placeholder pass false.
                    asset = _edl.AddPictureAsset(userScene.File, userScene.Resolution.Width, userScene.Resolution.Height, true);
                    edlScene.SetPrimaryClipAsPicture(asset, (int)userScene.Rotation, userScene.MirrorUserClip, userScene.FlipUserClip, _colorMap[scene.PrimaryClip.PaddingColor]);
                    return true;

                case eSceneAssetType.Video:
                    {
                        // add a video asset
                        long delay = scene.ClipStartDelay.Duration;
                        // Example: in 2,000,000 and out 8,000,000 with start and end delays of
                        // 1,000,000 each give 8,000,000.
                        long clipDuration = userScene.OutPoint.Duration - userScene.InPoint.Duration;

                        clipDuration += scene.ClipStartDelay.Duration;
                        clipDuration += scene.SceneEndDelay.Duration;

                        // Continuing: a minimum of 12,000,000 makes difference 4,000,000 and
                        // clipDuration 12,000,000. Loop leaves the delay at 1,000,000,
                        // HoldFirstFrame raises it to 5,000,000, HoldFirstAndLastFrame to
                        // 3,000,000; any other mode leaves it unchanged.
                        if (clipDuration < minSceneTime.VideoSceneClipLength.Duration)
                        {
                            long difference = minSceneTime.VideoSceneClipLength.Duration - clipDuration;
                            clipDuration = minSceneTime.VideoSceneClipLength.Duration;

                            switch (scene.ClipExtendMode)
                            {
                                case eClipExtendMode.Loop:
                                    break;

                                case eClipExtendMode.HoldFirstFrame:
                                    delay += difference;
                                    break;

                                case eClipExtendMode.HoldFirstAndLastFrame:
                                    delay += (difference / 2);
                                    break;
                            }
                        }

                        edlScene = new EdlScene(_colorMap[scene.BackgroundColor], scene.FilterIndex, clipDuration, _previewFeedbackEdl);
                        // The full file length is registered; in and out points are applied on the
                        // clip in the next call.
                        asset = _edl.AddVideoAsset(userScene.File, userScene.Resolution.Width, userScene.Resolution.Height, userScene.Length.Duration, true);
                        edlScene.SetPrimaryClipAsVideo(asset, (int)userScene.Rotation, userScene.UserClipSpeed, userScene.MirrorUserClip, userScene.FlipUserClip,
                            userScene.InPoint.Duration, userScene.OutPoint.Duration, userScene.Volume, delay, _colorMap[scene.PrimaryClip.PaddingColor]);
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// Takes the delays from the template scene and the duration from the built EDL scene.
        /// </summary>
        private EdlPanAndScanKeyFrames CreatePanAndScanKeyframes(PanScanData panScan, EdlScene edlScene, SceneDefinition scene, long fixedFrameTime)
        {
            return CreatePanAndScanKeyframes(panScan, edlScene.Duration, scene.ClipStartDelay.Duration, scene.SceneEndDelay.Duration, fixedFrameTime);
        }

        /// <summary>
        /// Builds linear pan and scan curves over the scene: start values at 0, held until the
        /// start delay ends, then moving to the end values at the scene duration minus the end
        /// delay. Example: duration 50,000,000, start delay 5,000,000 and end delay 10,000,000 give
        /// keys at 0, 5,000,000 and 40,000,000. If the end would not come after the hold, it is
        /// placed 333333 later so the end key always follows. fixedFrameTime is passed through
        /// unchanged.
        /// </summary>
        public static EdlPanAndScanKeyFrames CreatePanAndScanKeyframes(
            PanScanData panScan, long sceneDuration, long sceneStartDelay, long sceneEndDelay, long fixedFrameTime)
        {
            // No user pan and scan means no pan and scan object at all.
            if (panScan == null)
            {
                return null;
            }

            List<EdlKeyFrame> translationX = new List<EdlKeyFrame>();
            List<EdlKeyFrame> translationY = new List<EdlKeyFrame>();
            List<EdlKeyFrame> scale = new List<EdlKeyFrame>();

            // start the panscan at the beginning of the scene
            long frameTime = 0;

            translationX.Add(new EdlKeyFrame() { Value = panScan.StartTranslation.X, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
            translationY.Add(new EdlKeyFrame() { Value = panScan.StartTranslation.Y, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
            scale.Add(new EdlKeyFrame() { Value = (float)panScan.StartScale, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });

            // A zero or negative start delay adds no hold key, so movement starts at 0.
            if (sceneStartDelay > 0)
            {
                // hold the starting position for the start delay frames
                frameTime = sceneStartDelay;

                translationX.Add(new EdlKeyFrame() { Value = panScan.StartTranslation.X, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                translationY.Add(new EdlKeyFrame() { Value = panScan.StartTranslation.Y, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
                scale.Add(new EdlKeyFrame() { Value = (float)panScan.StartScale, Time = frameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
            }

            long endFrameTime = sceneDuration;
            if (sceneEndDelay > 0)
            {
                endFrameTime -= sceneEndDelay;
            }

            if (endFrameTime <= frameTime)
            {
                endFrameTime = frameTime + 333333;
            }

            // end the panscan at the end of the delays
            translationX.Add(new EdlKeyFrame() { Value = panScan.EndTranslation.X, Time = endFrameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
            translationY.Add(new EdlKeyFrame() { Value = panScan.EndTranslation.Y, Time = endFrameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });
            scale.Add(new EdlKeyFrame() { Value = (float)panScan.EndScale, Time = endFrameTime, TimeUnit = eEdlKeyFrameTimeUnit.AbsoluteFromStart });

            return new EdlPanAndScanKeyFrames()
            {
                TranslationX = new EdlAnimationDefinition(translationX.ToArray(), eEdlKeyFrameInterpolationMode.Linear, null),
                TranslationY = new EdlAnimationDefinition(translationY.ToArray(), eEdlKeyFrameInterpolationMode.Linear, null),
                Scale = new EdlAnimationDefinition(scale.ToArray(), eEdlKeyFrameInterpolationMode.Linear, null),
                FixedFrameTime = fixedFrameTime
            };
        }

        /// <summary>
        /// Adds the user clip as the scene's primary layer, one layer per template animation. The
        /// filter starts as the template's primary clip filter, becomes -1 for title clips unless
        /// the template allows filters on titles, and is replaced by a user-picked filter that maps
        /// to a non-negative index. A per-animation filter other than -1 replaces the template
        /// filter but never a user-picked one.
        /// </summary>
        private void AddScenePrimaryLayers(SceneDefinition scene, UserSceneData userScene, EdlScene edlScene, EdlAsset asset)
        {
            int filterIndex = scene.PrimaryClip.FilterIndex;

            // don't apply filters to titles unless otherwise specified
            if (asset != null && asset.AssetType == eEdlAssetType.Title && (scene.PrimaryClip.ApplyFilterToTitles == false))
            {
                filterIndex = -1;
            }

            bool overriddenRenderFilter = false;

            // get the render filter that the user has selected, if any
            if (userScene.UserClipFilterIdOverride != null)
            {
                if (_userFilterIdToFilterIndexMap.TryGetValue(userScene.UserClipFilterIdOverride.Value, out var value))
                {
                    if (value >= 0)
                    {
                        filterIndex = value;
                        overriddenRenderFilter = true;
                    }
                }
            }

            // -1 as fixed frame time, unlike reference layers, which pass the frame they freeze.
            EdlPanAndScanKeyFrames panAndScanKeyFrames = CreatePanAndScanKeyframes(userScene.PanScan, edlScene, scene, -1);

            // create the primary layer
            if (scene.PrimaryClip.AnimationSet == null ||
                scene.PrimaryClip.AnimationSet.Animations == null ||
                scene.PrimaryClip.AnimationSet.Animations.Count == 0)
            {
                edlScene.AddPrimaryClipLayer(null, CreateBorder(scene.PrimaryClip.Border), filterIndex, eEdlBlendMode.Normal, panAndScanKeyFrames);
            }
            else
            {
                foreach (var anim in scene.PrimaryClip.AnimationSet.Animations)
                {
                    var useFilterIndex = filterIndex;
                    if (anim.FilterIndex != -1 && !overriddenRenderFilter)
                    {
                        useFilterIndex = anim.FilterIndex;
                    }
                    edlScene.AddPrimaryClipLayer(CreateAnimation(anim, edlScene.Duration), CreateBorder(scene.PrimaryClip.Border), useFilterIndex, eEdlBlendMode.Normal, panAndScanKeyFrames);
                }
            }
        }

        private long GetKeyframeTime(long sceneDuration, KeyFrame key)
        {
            return GetKeyframeTime(sceneDuration, key.Time, key.TimeUnit);
        }

        /// <summary>
        /// Converts a template keyframe time into an absolute time within sceneDuration.
        /// MinimumTime is one frame; MaximumTime is the scene less one frame, never below one
        /// frame. From-start values return unchanged and unclamped; from-end counts back from
        /// MaximumTime; percentages scale MaximumTime with integer division. Example, frame
        /// 1,000,000 and scene 20,000,000: MaximumTime 19,000,000, 25 percent gives 4,750,000,
        /// 2,000,000 from end gives 17,000,000. Unknown units count as from start.
        /// </summary>
        private long GetKeyframeTime(long sceneDuration, long keyFrameTime, eKeyFrameTimeUnit keyFrameTimeUnit)
        {
            long MinimumTime = (long)(TIMESPAN.hnsPerSecond / _fps);
            long MaximumTime = Math.Max(MinimumTime, sceneDuration - MinimumTime);

            switch (keyFrameTimeUnit)
            {
                default:
                case eKeyFrameTimeUnit.AbsoluteFromStart:
                    return keyFrameTime;

                case eKeyFrameTimeUnit.AbsoluteFromEnd:
                    return MaximumTime - keyFrameTime;

                case eKeyFrameTimeUnit.Percentage:
                    return MaximumTime * keyFrameTime / 100;
            }
        }

        /// <summary>
        /// Builds one animated property. The keys are those accepted by the filter, converted in
        /// their original order. With none but a jitter, the property gets jitter and null keys;
        /// with neither, null is returned and stored on the keyframe set.
        /// </summary>
        private EdlAnimationDefinition CreateAnimationDefinition(Animation anim, eKeyFrameInterpolationMode interpolationMode, Jitter jitter,
            float jitterScale,
            Func<KeyFrame, bool> getKeyFrames, Func<KeyFrame, EdlKeyFrame> createKeyFrames)
        {
            var keyFrames = anim.KeyFrames.Where(getKeyFrames);
            if (keyFrames != null && keyFrames.Count() > 0)
            {
                return new EdlAnimationDefinition(keyFrames.Select(createKeyFrames).ToArray(), Convert(interpolationMode), Convert(jitter, jitterScale));
            }
            else if (jitter != null)
            {
                return new EdlAnimationDefinition(null, Convert(interpolationMode), Convert(jitter, jitterScale));
            }
            return null;
        }

        /// <summary>
        /// Converts one template animation for a layer lasting duration. Translation x and y come
        /// from the keyframe translation's Width and Height. Opacity and scale are percentages
        /// divided by 100, with jitter scaled by 0.01 to match: opacity 50 gives 0.5 and jitter 10
        /// to 20 gives 0.1 to 0.2. Rotation keeps the template's units and unscaled jitter. A
        /// source ROI is copied with Cut as the default crop mode.
        /// </summary>
        private EdlAnimationKeyFrames CreateAnimation(Animation anim, long duration)
        {
            EdlAnimationKeyFrames keyFrames = new EdlAnimationKeyFrames();
            keyFrames.LastKeyFrameAction = Convert(anim.LastKeyFrameAction);
            keyFrames.Mirror = anim.Mirror;
            keyFrames.Flip = anim.Flip;

            if (anim.SourceROI != null)
            {
                var mode = anim.RoiCropMode != null ? Convert(anim.RoiCropMode.Value) : eEdlRoiCropMode.Cut;

                keyFrames.SetSourceROI(mode, anim.SourceROI.Value.X, anim.SourceROI.Value.Y, anim.SourceROI.Value.Width, anim.SourceROI.Value.Height);
            }

            keyFrames.TranslationX = CreateAnimationDefinition(anim, anim.TranslationInterpolationMode, anim.TranslationXJitter, 1,
                o => o.Translation != null,
                o => new EdlKeyFrame() { Time = GetKeyframeTime(duration, o), Value = o.Translation.Value.Width, TimeUnit = Convert(o.TimeUnit) });

            keyFrames.TranslationY = CreateAnimationDefinition(anim, anim.TranslationInterpolationMode, anim.TranslationYJitter, 1,
                o => o.Translation != null,
                o => new EdlKeyFrame() { Time = GetKeyframeTime(duration, o), Value = o.Translation.Value.Height, TimeUnit = Convert(o.TimeUnit) });

            keyFrames.Opacity = CreateAnimationDefinition(anim, anim.OpacityInterpolationMode, anim.OpacityJitter, 0.01f,
                o => o.Opacity != null,
                o => new EdlKeyFrame() { Time = GetKeyframeTime(duration, o), Value = (float)o.Opacity / 100, TimeUnit = Convert(o.TimeUnit) });

            keyFrames.Rotation = CreateAnimationDefinition(anim, anim.RotationInterpolationMode, anim.RotationJitter, 1,
                 o => o.Rotation != null,
                 o => new EdlKeyFrame() { Time = GetKeyframeTime(duration, o), Value = (float)o.Rotation, TimeUnit = Convert(o.TimeUnit) });

            // The origin comes from the first keyframe that sets a rotation; its RotationOrigin is
            // read with .Value, so that keyframe must carry one.
            KeyFrame rotationOrigin = anim.KeyFrames.FirstOrDefault(o => o.Rotation != null);
            if (rotationOrigin != null)
            {
                keyFrames.RotationOrigin = Convert(rotationOrigin.RotationOrigin.Value);
            }

            keyFrames.Scale = CreateAnimationDefinition(anim, anim.ScaleInterpolationMode, anim.ScaleJitter, 0.01f,
                o => o.Scale != null,
                 o => new EdlKeyFrame() { Time = GetKeyframeTime(duration, o), Value = (float)o.Scale / 100, TimeUnit = Convert(o.TimeUnit) });

            // Same rule for scale: the first keyframe with a scale must carry a ScaleOrigin.
            KeyFrame scaleOrigin = anim.KeyFrames.FirstOrDefault(o => o.Scale != null);
            if (scaleOrigin != null)
            {
                keyFrames.ScaleOrigin = Convert(scaleOrigin.ScaleOrigin.Value);
            }

            return keyFrames;
        }

        /// <summary>
        /// The Convert overloads map template enums to EDL enums one to one; values not listed fall
        /// to the case that shares the default label.
        /// </summary>
        private eEdlKeyFrameTimeUnit Convert(eKeyFrameTimeUnit value)
        {
            switch (value)
            {
                default:
                case eKeyFrameTimeUnit.AbsoluteFromStart: return eEdlKeyFrameTimeUnit.AbsoluteFromStart;
                case eKeyFrameTimeUnit.Percentage: return eEdlKeyFrameTimeUnit.Percentage;
                case eKeyFrameTimeUnit.AbsoluteFromEnd: return eEdlKeyFrameTimeUnit.AbsoluteFromEnd;
            }
        }

        /// <summary>
        /// The jitter range is multiplied by scale; a null jitter gives null.
        /// </summary>
        private EdlKeyFrameJitter Convert(Jitter jitter, float scale)
        {
            if (jitter != null)
            {
                return new EdlKeyFrameJitter((float)jitter.MinValue * scale,
                    (float)jitter.MaxValue * scale);
            }
            return null;
        }

        private eEdlLastKeyFrameAction Convert(eLastKeyFrameAction value)
        {
            switch (value)
            {
                default:
                case eLastKeyFrameAction.Hold: return eEdlLastKeyFrameAction.Hold;
                case eLastKeyFrameAction.Hide: return eEdlLastKeyFrameAction.Hide;
                case eLastKeyFrameAction.Loop: return eEdlLastKeyFrameAction.Loop;
            }
        }

        private eEdlAnimationOrigin Convert(eAnimationOrigin value)
        {
            switch (value)
            {
                case eAnimationOrigin.TopLeft: return eEdlAnimationOrigin.TopLeft;
                case eAnimationOrigin.TopRight: return eEdlAnimationOrigin.TopRight;
                case eAnimationOrigin.BottomLeft: return eEdlAnimationOrigin.BottomLeft;
                case eAnimationOrigin.BottomRight: return eEdlAnimationOrigin.BottomRight;
                case eAnimationOrigin.Center: return eEdlAnimationOrigin.Center;
                default: return eEdlAnimationOrigin.Center;
            }
        }

        /// <summary>
        /// Keys for _fontMap and the selector GetFont uses to choose a list from the style's font
        /// set.
        /// </summary>
        enum eFontType
        {
            TitleFont,
            TitleShadowFont,
            SubTitleFont,
            SubTitleShadowFont,
            CaptionFont,
            CaptionShadowFont,
            SubCaptionFont,
            SubCaptionShadowFont,
            MaskFont
        }

        /// <summary>
        /// Font override carrying family, weight, style, stretch, size and whether the font is
        /// custom. Built from a user override it is never custom; built from a template font it
        /// copies CustomFont.
        /// </summary>
        class EdlTextFormatOverride : TextFormatOverride
        {
            public bool IsCustomFont
            {
                get;
                set;
            }

            public int FontSize
            {
                get;
                set;
            }

            public EdlTextFormatOverride(TextFormatOverride src, int fontSize)
                : base(src)
            {
                IsCustomFont = false;
                FontSize = fontSize;
            }

            public EdlTextFormatOverride(FontDefinition src, int fontSize)
            {
                FontFamilyName = src.FontFamily;
                FontWeight = src.FontWeight;
                FontStyle = src.FontStyle;
                FontStretch = src.FontStretch;
                IsCustomFont = src.CustomFont;
                FontSize = fontSize;
            }
        }

        /// <summary>
        /// Finds the template font for a font type and the current language. A null or empty list
        /// gives null; with no language match, or a match without a font, the first entry is used.
        /// The result is null when that entry has no font or a blank family name.
        /// </summary>
        private FontDefinition GetFont(eFontType fontType)
        {
            LocalizedFontList list = null;
            switch (fontType)
            {
                case eFontType.TitleFont:
                    list = _style.FontSet.TitleFont;
                    break;

                case eFontType.TitleShadowFont:
                    list = _style.FontSet.TitleShadowFont;
                    break;

                case eFontType.SubTitleFont:
                    list = _style.FontSet.SubTitleFont;
                    break;

                case eFontType.SubTitleShadowFont:
                    list = _style.FontSet.SubTitleShadowFont;
                    break;

                case eFontType.CaptionFont:
                    list = _style.FontSet.CaptionFont;
                    break;

                case eFontType.CaptionShadowFont:
                    list = _style.FontSet.CaptionShadowFont;
                    break;

                case eFontType.SubCaptionFont:
                    list = _style.FontSet.SubCaptionFont;
                    break;

                case eFontType.SubCaptionShadowFont:
                    list = _style.FontSet.SubCaptionShadowFont;
                    break;

                case eFontType.MaskFont:
                    list = _style.FontSet.MaskFont;
                    break;
            }

            if (list == null ||
                list.Fonts.Count == 0)
            {
                return null;
            }

            // Read at call time, so the chosen font follows the language code current during the
            // conversion.
            var langCode = LocalizationService.LanguageCode;

            var localfont = LocalizedFontDefinition.GetLocalizedFont(list.Fonts, langCode);
            if (localfont == null ||
                localfont.Font == null)
            {
                // default to the first font if we don't find a good match
                localfont = list.Fonts[0];
            }

            if (localfont != null && localfont.Font != null &&
                !string.IsNullOrWhiteSpace(localfont.Font.FontFamily))
            {
                return localfont.Font;
            }

            return null;
        }

        /// <summary>
        /// Returns the EDL text format index for a font type, registering it on first use. Template
        /// font files are resolved against the style folder; fonts without a file register by
        /// family only. Italic is the only style passed, as a flag. An unresolvable font returns -1
        /// and is not cached, so it is looked up again on every call.
        /// </summary>
        private int GetFontIndex(eFontType fontType)
        {
            if (_fontMap.TryGetValue(fontType, out var value))
            {
                return value;
            }

            var fontDef = GetFont(fontType);
            if (fontDef != null)
            {
                var langCode = LocalizationService.LanguageCode;

                int index;
                if (string.IsNullOrWhiteSpace(fontDef.FontFile))
                {
                    index = _edl.AddTextFormat(fontDef.FontFamily,
                    (int)fontDef.FontWeight, (fontDef.FontStyle == eFontStyle.Italic), fontDef.SizePixels,
                    (int)fontDef.FontStretch, langCode);
                }
                else
                {
                    index = _edl.AddTextFormat(fontDef.FontFamily, Path.Combine(_styleFolder, fontDef.FontFile),
                        (int)fontDef.FontWeight, (fontDef.FontStyle == eFontStyle.Italic), fontDef.SizePixels,
                        (int)fontDef.FontStretch, langCode);
                }

                _fontMap[fontType] = index;

                return index;
            }

            return -1;
        }

        private eEdlTextAlignment Convert(eJustify value)
        {
            switch (value)
            {
                default:
                case eJustify.Center: return eEdlTextAlignment.Center;
                case eJustify.Left: return eEdlTextAlignment.Left;
                case eJustify.Right: return eEdlTextAlignment.Right;
            }
        }

        private eEdlTextVerticalAlignment Convert(eVertJustify value)
        {
            switch (value)
            {
                default:
                case eVertJustify.Center: return eEdlTextVerticalAlignment.Center;
                case eVertJustify.Top: return eEdlTextVerticalAlignment.Top;
                case eVertJustify.Bottom: return eEdlTextVerticalAlignment.Bottom;
            }
        }

        private eEdlStrokeStyle Convert(eStrokeStyle value)
        {
            switch (value)
            {
                default:
                case eStrokeStyle.Centered: return eEdlStrokeStyle.Centered;
                case eStrokeStyle.Inside: return eEdlStrokeStyle.Inside;
                case eStrokeStyle.Outside: return eEdlStrokeStyle.Outside;
            }
        }

        private eEdlTextAnimationPosition Convert(eTextAnimationPosition value)
        {
            switch (value)
            {
                default:
                case eTextAnimationPosition.LeftAligned: return eEdlTextAnimationPosition.LeftAligned;
                case eTextAnimationPosition.OffScreenLeft: return eEdlTextAnimationPosition.OffScreenLeft;
                case eTextAnimationPosition.OffScreenRight: return eEdlTextAnimationPosition.OffScreenRight;
                case eTextAnimationPosition.RightAligned: return eEdlTextAnimationPosition.RightAligned;
                case eTextAnimationPosition.Centered: return eEdlTextAnimationPosition.Centered;
            }
        }

        private eEdlKeyFrameInterpolationMode Convert(eKeyFrameInterpolationMode value)
        {
            switch (value)
            {
                default:
                case eKeyFrameInterpolationMode.Linear: return eEdlKeyFrameInterpolationMode.Linear;
                case eKeyFrameInterpolationMode.Smooth: return eEdlKeyFrameInterpolationMode.Smooth;
                case eKeyFrameInterpolationMode.Step: return eEdlKeyFrameInterpolationMode.Step;
            }
        }

        private eEdlRoiCropMode Convert(eRoiCropMode value)
        {
            switch (value)
            {
                default:
                case eRoiCropMode.Cut: return eEdlRoiCropMode.Cut;
                case eRoiCropMode.Fill: return eEdlRoiCropMode.Fill;
            }
        }

        /// <summary>
        /// Null in, null out; the border color must be one of the six keys in _colorMap.
        /// </summary>
        private EdlBorder CreateBorder(Border border)
        {
            if (border == null)
            {
                return null;
            }

            return new EdlBorder(border.StrokeWidth, _colorMap[border.Color], Convert(border.StrokeStyle));
        }

        /// <summary>
        /// Flattens every filter of every category from the library. Any exception is swallowed, so
        /// the result may be empty or hold only the filters gathered before the failure.
        /// </summary>
        private async Task<List<IFilter>> GetAvailableUserFiltersAsync()
        {
            var filters = new List<IFilter>();

            try
            {
                var allFilters = await TemplateLibraryService.GetAvailableFiltersAsync();
                foreach (var category in allFilters)
                {
                    foreach (var filter in category.Filters)
                    {
                        filters.Add(filter);
                    }
                }
            }
            catch
            {
            }
            return filters;
        }

        /// <summary>
        /// Assigns EDL filter indices. Mood filters take 0 to n-1 in list order, even entries
        /// without layers. Each distinct user-picked id found in the library is then appended at n,
        /// n+1 and so on, and recorded in _userFilterIdToFilterIndexMap. Example: three mood
        /// filters and scenes picking ids 7, 7 and 9 give 7 index 3 and 9 index 4; the second 7 is
        /// skipped. The library loads at most once, and only if some scene picks an unmapped id.
        /// </summary>
        async Task AddFiltersAsync(UserProjectData userData)
        {
            // add filters
            int i = 0;
            // i keeps its final value after this loop, which is the first free index for user
            // filters.
            if (_mood != null && _mood.Filters != null)
            {
                for (i = 0; i < _mood.Filters.Count; i++)
                {
                    AddFilter(i, _mood.Filters[i]);
                }
            }


            List<IFilter> availableFilters = null;
            if (userData != null && userData.SceneData != null)
            {
                foreach (var scene in userData.SceneData)
                {
                    if (scene.UserClipFilterIdOverride == null || _userFilterIdToFilterIndexMap.ContainsKey(scene.UserClipFilterIdOverride.Value))
                    {
                        continue;
                    }

                    if (availableFilters == null)
                    {
                        availableFilters = await GetAvailableUserFiltersAsync();
                    }

                    if (availableFilters != null)
                    {
                        // Ids missing from the library stay unmapped, so scenes using them keep
                        // their template filters.
                        var userFilter = availableFilters.FirstOrDefault(o => o.FilterId == scene.UserClipFilterIdOverride.Value);
                        if (userFilter != null)
                        {
                            _edl.AddUserFilter(i, userFilter.CreateFilter());
                            _userFilterIdToFilterIndexMap.Add(userFilter.FilterId, i);
                            ++i;
                        }
                    }
                }
            }
        }

        private void AddFilter(int filterIndex, FilterDefinition filter)
        {
            if (filter != null &&
                filter.FilterLayers != null)
            {
                foreach (var layer in filter.FilterLayers)
                {
                    AddFilterLayer(filterIndex, layer);
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type of a filter layer; types not listed add nothing.
        /// Each call appends one layer to filter filterIndex in _edl.
        /// </summary>
        private void AddFilterLayer(int filterIndex, TemplateData.FilterBase filter)
        {
            if (filter.GetType() == typeof(ColorMatrixFilter))
            {
                ColorMatrixFilter cf = filter as ColorMatrixFilter;
                // The color matrix is passed row by row, five rows of four values.
                _edl.AddFilterLayer_ColorMatrix(filterIndex,
                    cf.M11, cf.M12, cf.M13, cf.M14,
                    cf.M21, cf.M22, cf.M23, cf.M24,
                    cf.M31, cf.M32, cf.M33, cf.M34,
                    cf.M41, cf.M42, cf.M43, cf.M44,
                    cf.M51, cf.M52, cf.M53, cf.M54
                    );
            }
            else if (filter.GetType() == typeof(SaturationFilter))
            {
                SaturationFilter sf = filter as SaturationFilter;
                _edl.AddFilterLayer_Saturation(filterIndex, sf.Saturation);
            }
            else if (filter.GetType() == typeof(BrightnessContrastFilter))
            {
                BrightnessContrastFilter bcf = filter as BrightnessContrastFilter;
                _edl.AddFilterLayer_BrightnessContrast(filterIndex, bcf.Brightness, bcf.Contrast);
            }
            else if (filter.GetType() == typeof(LevelsFilter))
            {
                LevelsFilter lf = filter as LevelsFilter;
                _edl.AddFilterLayer_Levels(filterIndex, lf.RedMin, lf.RedMax, lf.RedGamma, lf.GreenMin, lf.GreenMax, lf.GreenGamma, lf.BlueMin, lf.BlueMax, lf.BlueGamma);
            }
            else if (filter.GetType() == typeof(GaussianBlurFilter))
            {
                GaussianBlurFilter gbf = filter as GaussianBlurFilter;
                _edl.AddFilterLayer_GaussianBlur(filterIndex, gbf.Radius);
            }
            else if (filter.GetType() == typeof(DirectionalBlurFilter))
            {
                DirectionalBlurFilter dbf = filter as DirectionalBlurFilter;
                _edl.AddFilterLayer_DirectionalBlur(filterIndex, dbf.Radius, dbf.Angle);
            }
            else if (filter.GetType() == typeof(LuminanceToAlphaFilter))
            {
                _edl.AddFilterLayer_LuminanceToAlpha(filterIndex);
            }
            else if (filter.GetType() == typeof(BrightnessFilter))
            {
                BrightnessFilter bf = filter as BrightnessFilter;
                _edl.AddFilterLayer_Brightness(filterIndex, bf.BlackIn, bf.BlackOut, bf.WhiteIn, bf.WhiteOut);
            }
            else if (filter.GetType() == typeof(DiscreteValuesFilter))
            {
                DiscreteValuesFilter df = filter as DiscreteValuesFilter;
                _edl.AddFilterLayer_DiscreteValues(filterIndex, df.NumRedBins, df.NumGreenBins, df.NumBlueBins);
            }
            else if (filter.GetType() == typeof(HueRotationFilter))
            {
                HueRotationFilter hrf = filter as HueRotationFilter;
                _edl.AddFilterLayer_HueRotation(filterIndex, hrf.Angle);
            }
        }

        /// <summary>
        /// Template blend modes map one to one; any unlisted value becomes Normal.
        /// </summary>
        private eEdlBlendMode Convert(eBlendMode value)
        {
            switch (value)
            {
                default:
                case eBlendMode.Normal: return eEdlBlendMode.Normal;
                case eBlendMode.Add: return eEdlBlendMode.Add;
                case eBlendMode.BasicMultiply: return eEdlBlendMode.BasicMultiply;
                case eBlendMode.Multiply: return eEdlBlendMode.Multiply;
                case eBlendMode.Screen: return eEdlBlendMode.Screen;
                case eBlendMode.Darken: return eEdlBlendMode.Darken;
                case eBlendMode.Lighten: return eEdlBlendMode.Lighten;
                case eBlendMode.Dissolve: return eEdlBlendMode.Dissolve;
                case eBlendMode.ColorBurn: return eEdlBlendMode.ColorBurn;
                case eBlendMode.LinearBurn: return eEdlBlendMode.LinearBurn;
                case eBlendMode.DarkerColor: return eEdlBlendMode.DarkerColor;
                case eBlendMode.LighterColor: return eEdlBlendMode.LighterColor;
                case eBlendMode.ColorDodge: return eEdlBlendMode.ColorDodge;
                case eBlendMode.LinearDodge: return eEdlBlendMode.LinearDodge;
                case eBlendMode.Overlay: return eEdlBlendMode.Overlay;
                case eBlendMode.SoftLight: return eEdlBlendMode.SoftLight;
                case eBlendMode.HardLight: return eEdlBlendMode.HardLight;
                case eBlendMode.VividLight: return eEdlBlendMode.VividLight;
                case eBlendMode.LinearLight: return eEdlBlendMode.LinearLight;
                case eBlendMode.PinLight: return eEdlBlendMode.PinLight;
                case eBlendMode.HardMix: return eEdlBlendMode.HardMix;
                case eBlendMode.Difference: return eEdlBlendMode.Difference;
                case eBlendMode.Exclusion: return eEdlBlendMode.Exclusion;
                case eBlendMode.Hue: return eEdlBlendMode.Hue;
                case eBlendMode.Saturation: return eEdlBlendMode.Saturation;
                case eBlendMode.Color: return eEdlBlendMode.Color;
                case eBlendMode.Luminosity: return eEdlBlendMode.Luminosity;
                case eBlendMode.Subtract: return eEdlBlendMode.Subtract;
                case eBlendMode.Division: return eEdlBlendMode.Division;
            }
        }

        #endregion
    }
}
