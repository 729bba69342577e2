using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using System.Linq;
using System.Diagnostics;

namespace RenderEngine.Styles.TemplateData
{
    public partial class Jitter
    {
        [XmlAttribute]
        public double MinValue { get; set; }
        [XmlAttribute]
        public double MaxValue { get; set; }
    }

    /// <summary>
    /// Describes the numerous animations that can be applied to a Style.Clip.
    /// </summary>
    public partial class Animation
    {
        /// <summary>
        /// XmlSerializer runs this parameterless constructor before reading, so attributes missing
        /// from the XML keep these defaults.
        /// </summary>
        public Animation()
        {
            TranslationInterpolationMode = eKeyFrameInterpolationMode.Linear;
            ScaleInterpolationMode = eKeyFrameInterpolationMode.Linear;
            RotationInterpolationMode = eKeyFrameInterpolationMode.Linear;    
            OpacityInterpolationMode = eKeyFrameInterpolationMode.Linear;
        
            Mirror = false;
            Flip = false;

            FilterIndex = -1;
        }

        public eRoiCropMode? RoiCropMode { get; set; }
        public RectInt32? SourceROI { get; set; }

        public eLastKeyFrameAction LastKeyFrameAction{ get; set; }

        public List<KeyFrame> KeyFrames { get; set; }

        [XmlAttribute]
        public int FilterIndex{ get; set; }

        [XmlAttribute]
        public bool Mirror{ get; set; }

        [XmlAttribute]
        public bool Flip{ get; set; }

        [XmlAttribute]
        public eKeyFrameInterpolationMode TranslationInterpolationMode{ get; set; }

        [XmlAttribute]
        public eKeyFrameInterpolationMode ScaleInterpolationMode{ get; set; }

        [XmlAttribute]
        public eKeyFrameInterpolationMode RotationInterpolationMode{ get; set; }

        [XmlAttribute]
        public eKeyFrameInterpolationMode OpacityInterpolationMode{ get; set; }

        [XmlAttribute]
        public string Nickname { get; set; }

        public Jitter TranslationXJitter { get; set; }
        public Jitter TranslationYJitter { get; set; }
        public Jitter ScaleJitter { get; set; }
        public Jitter RotationJitter { get; set; }
        public Jitter OpacityJitter { get; set; }

        public long CalculateMinimumAnimationTime()
        {
            // A null KeyFrames list yields MinTimeBetweenFrames.
            return KeyFrame.CalculateMinimumAnimationTime<KeyFrame>(KeyFrames);
        }
    }

    /// <summary>
    /// Translation, Scale, Transparency, Rotation, and Time of keyframe, all as Ints.
    /// 
    /// Translation is will be in Float values to indicate percentages of the
    /// canvas dimensions we're rendering to, e.g. (50.0, 50.0) indicates center
    ///                                            of the video
    /// 
    /// Time will have to change soon to a format that can represent fractions of a frame or
    /// a frame time (ms?).
    /// Scale is just a ratio, such that a value of 2.0 would indicate twice normal size.
    /// 
    /// Rotation indicates angle of the animated item.
    /// </summary>
    /// 
    public partial class KeyFrame : IKeyFrame
    {
        /// <summary>
        /// Floor for every result of CalculateMinimumAnimationTime. It is also the minimum gap
        /// added between two key frames when pairs are compared below.
        /// </summary>
        internal const long MinTimeBetweenFrames = 166666L;  // Prevent Accidentally having a 0-frame animation,
                                                              // which makes the state machine cry.
        [XmlAttribute]
        public eKeyFrameTimeUnit TimeUnit { get; set; }
        
        [XmlAttribute]
        public long Time { get; set; }

        [XmlAttribute]
        public string Nickname { get; set; }

        public int? Opacity { get; set; }
         
        public SizeInt32? Translation { get; set; }
        public double? Rotation { get; set; }
        
        public double? Scale { get; set; }

        // Some might need one of these, some might need both at once??
        // Just smack Both in here...
        public eAnimationOrigin? ScaleOrigin { get; set; }
        public eAnimationOrigin? RotationOrigin { get; set; }

        /// <summary>
        /// Calculate the minimum total animation time.  This may be a spec-level call(?)
        /// </summary>
        /// <returns></returns>
        public static long CalculateMinimumAnimationTime<T>(List<T> keyFrames) where T : class, IKeyFrame
        {
            if (keyFrames != null)
            {
                return CalculateMinimumAnimationTime(keyFrames.ToArray());
            }

            // A null list gives the floor rather than zero.
            return MinTimeBetweenFrames;
        }

        /// <summary>
        /// Calculate the minimum total animation time.  This may be a specificaton-level call(?)
        /// 
        /// Algorithm:
        ///  - A preliminary minimum animation time is used to avoid 0-length animations.
        ///  - Group the key frames into like-attribute sets. (This algo is over simplified until the various issues are resolved.)
        ///  - For each attribute type:
        ///    - For each keyframe, calculate the minimum animation length for that keyframe in a variety of configurations.
        ///    - Have a winner.
        /// </summary>
        /// <param name="keyFrames"></param>
        /// <returns></returns>
        public static long CalculateMinimumAnimationTime(IKeyFrame[] keyFrames)
        {
            // Starting at the floor means the result is never below MinTimeBetweenFrames, even for
            // empty input.
            long minimumAnimationTime = MinTimeBetweenFrames;

            if (keyFrames != null && keyFrames.Length > 0)
            {
                List<IKeyFrame[]> groups = new List<IKeyFrame[]>();

                // Create like-attribute groups of keyframes.
                KeyFrame[] kfs = keyFrames as KeyFrame[];
                // A List<KeyFrame> arrives here as a KeyFrame[] through array covariance, so it is
                // split per attribute. Other IKeyFrame arrays are treated as one group. A frame
                // with several attributes lands in several groups, and a frame with none is
                // ignored.
                if (kfs != null)
                {
                    groups.Add(kfs.Where(o => o.Opacity.HasValue).ToArray<KeyFrame>());
                    groups.Add(kfs.Where(o => o.Translation.HasValue).ToArray());
                    groups.Add(kfs.Where(o => o.Rotation.HasValue).ToArray());
                    groups.Add(kfs.Where(o => o.Scale.HasValue).ToArray());
                }
                else
                {
                    groups.Add(keyFrames);
                }

                // Evaluate the minimum animation length for an animation with respect to each KeyFrame:
                //    - Does not have keyframes.
                //    - Has both keyframe types of the attribute
                //    - Has only end-relative keyframes (not cool!)
                //    - Does some combination of the above and a variety of attribute/timeunit combinations.
                //
                // ASSUMES the number of frames is not *too* much.  If it is, this might take much too long at runtime.
                //
                // If a winner is found in any category, it is chosen over the 166,666 MinimumAnimationTime constant
                // simplification, allowing even *slower* animations (this is good!), but not *super-des-fast* animations.
                foreach (IKeyFrame[] frames in groups)
                {
                    // Input order matters. Start-relative frames are compared only with later
                    // frames, and end-relative frames only with earlier ones. A Percentage frame
                    // adds nothing on its own; it only counts as the partner j.
                    for (int i = 0; i < frames.Length; i++)
                    {
                        switch (frames[i].TimeUnit)
                        {
                            case eKeyFrameTimeUnit.AbsoluteFromStart:
                                // A time measured from the start is itself a lower bound on the
                                // length.
                                minimumAnimationTime = Math.Max(minimumAnimationTime, frames[i].Time);

                                // Loop through all of the other KeyFrames and determine wose-case(?)
                                //  animation period for the absolute from start.
                                for (int j = i + 1; j < frames.Length; j++)
                                {
                                    switch (frames[j].TimeUnit)
                                    {
                                        // The operative deltaPC describes what the delta of the keyframes should be.
                                        //  i.e. the proportional shift in attribute.
                                        case eKeyFrameTimeUnit.Percentage:
                                            // no length puts a 0% frame after an absolute time: it sets no minimum
                                            if (frames[j].Time == 0) break;
                                            // The percentage frame j must fall at least
                                            // MinTimeBetweenFrames after frame i. Example: i =
                                            // 1,000,000 and j = 50% gives (1,166,666 * 100) / 50 =
                                            // 2,333,332. Integer division truncates, and a
                                            // negative percentage gives a negative t, which is
                                            // ignored.
                                            long t = ((frames[i].Time + MinTimeBetweenFrames) * 100) / frames[j].Time;
                                            if (t > minimumAnimationTime)
                                            {
                                                minimumAnimationTime = t;
                                            }
                                            break;

                                        case eKeyFrameTimeUnit.AbsoluteFromEnd:
                                            // Check the alternate scenario just to prove our worst-case analysis above.
                                            long dt = frames[i].Time + MinTimeBetweenFrames + frames[j].Time;
                                            // Frame i, the gap and frame j's offset from the end
                                            // must all fit. Example: 1,000,000 + 166,666 + 500,000
                                            // = 1,666,666.
                                            if (dt > minimumAnimationTime)
                                            {
                                                minimumAnimationTime = dt;
                                            }
                                            break;

                                            // NOTE: eKeyFrameTimeUnit.AbsoluteFromStart is a no-op (until we add deltaTime keyFrame types).
                                    }
                                }
                                break;

                            case eKeyFrameTimeUnit.AbsoluteFromEnd:
                                // Debug.Assert only fires in debug builds. Release builds carry on
                                // with a zero time.
                                Debug.Assert(frames[i].Time != 0, "Hmm, Frame[i] has no time?");

                                // A time measured back from the end is also a lower bound on the
                                // length.
                                minimumAnimationTime = Math.Max(minimumAnimationTime, frames[i].Time);

                                for (int j = i - 1; j >= 0; j--)
                                {
                                    switch (frames[j].TimeUnit)
                                    {
                                        case eKeyFrameTimeUnit.AbsoluteFromStart:
                                            // Inside the switch, continue moves on to the next j,
                                            // so it acts like break here.
                                            continue;

                                        // Invert the relationship
                                        case eKeyFrameTimeUnit.Percentage:
                                            // Give a percentage where the delta frames are equavalen to the
                                            //  absolute Timespan values located just previously (at j)
                                            // no length puts a 100% frame before a time from the end: it sets no minimum
                                            if (frames[j].Time == 100) break;
                                            // The percentage frame j precedes frame i, so the
                                            // remaining (100 - j)% must hold frame i's offset plus
                                            // the gap. Example: i = 500,000 and j = 75% gives
                                            // (666,666 * 100) / 25 = 2,666,664. A percentage above
                                            // 100 makes the divisor negative, so t is negative and
                                            // ignored.
                                            long t = ((MinTimeBetweenFrames + frames[i].Time) * 100) / (100 - frames[j].Time);
                                            if (t > minimumAnimationTime)
                                            {
                                                minimumAnimationTime = t;
                                            }
                                            break;

                                        case eKeyFrameTimeUnit.AbsoluteFromEnd:
                                            // Don't do anything, because this is a no-op when the entire animation
                                            //  length is determined by the final frame (at [i])
                                            continue;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            return minimumAnimationTime;
        }
    }

    /// <summary>
    /// Used to describe a resource in a Style's asset folder.
    /// 
    /// Is not an asset itself.
    /// </summary>
    public class AssetNickname
    {
        public AssetNickname()
        {
            AssetType = eAssetType.Unknown;
        }

        [XmlAttribute]
        public string Nickname { get; set; }
        [XmlAttribute]
        public eAssetType AssetType { get; set; }
    }
}
