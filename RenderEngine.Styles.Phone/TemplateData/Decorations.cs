/*
 * Defines the XML-serialized descriptions of caption text, its shadow and background, drawn
 * rectangles and fills, and rules on caption length. XmlSerializer builds each object through its
 * parameterless constructor, so constructor defaults remain for any attribute the XML leaves out.
 * The CalculateMinimumAnimationTime methods form a tree: CaptionSetDefinition asks Caption and
 * SubCaption, each CaptionDefinition asks its text, shadow and background, and each of those asks
 * its AnimationSet. Every level takes the maximum and never drops below
 * KeyFrame.MinTimeBetweenFrames.
 */
using System;
using System.Xml.Serialization;
using System.Linq;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// Describes a set of animated text
    /// </summary>
    public partial class AnimatedTextDefinition
    {
        /// <summary>
        /// Defaults give black, left-aligned, vertically centred, unwrapped text. ShadowDefinition
        /// runs this constructor first and then sets its own fields.
        /// </summary>
        public AnimatedTextDefinition()
        {
            Color = eStyleColor.Black;

            Justify = eJustify.Left;
            VertJusify = eVertJustify.Center;

            WrapText = false;
        }

        [XmlAttribute]
        public eStyleColor Color { get; set; }

        [XmlAttribute]
        public eJustify Justify { get; set; }

        [XmlAttribute]
        public eVertJustify VertJusify { get; set; }

        [XmlAttribute]
        public bool WrapText { get; set; }

        public RectInt32 Position { get; set; }
        /// <summary>
        /// May be null; CalculateMinimumAnimationTime then returns only the floor constant.
        /// </summary>
        public AnimationSet Animation { get; set; }

        /// <summary>
        /// Delegates to the AnimationSet, which itself returns at least
        /// KeyFrame.MinTimeBetweenFrames, so the result never falls below that floor. With no
        /// AnimationSet the floor alone is returned.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            if (this.Animation != null)
            {
                return this.Animation.CalculateMinimumAnimationTime();
            }

            return KeyFrame.MinTimeBetweenFrames;
        }
    }

    /// <summary>
    /// Describes shadow settings for decorated text
    /// </summary>
    public partial class ShadowDefinition : AnimatedTextDefinition
    {
        /// <summary>
        /// ShadowDefinition inherits from AnimatedTextDefinition, so a shadow carries its own
        /// colour, justification and AnimationSet. CaptionDefinition measures that animation
        /// through the inherited CalculateMinimumAnimationTime.
        /// </summary>
        public ShadowDefinition()
        {
            ShadowType = eShadowType.Solid;
            Opacity = 100;
            AnimateSeparately = false;
        }

        [XmlAttribute]
        public eShadowType ShadowType { get; set; }

        [XmlAttribute]
        public int Opacity { get; set; }

        [XmlAttribute]
        public bool AnimateSeparately { get; set; }
    }

    /// <summary>
    /// Describes a single rectangle to draw as a decoration
    /// </summary>
    public partial class DrawnRectDefinition
    {
        public DrawnRectDefinition()
        {
            FillColor = eStyleColor.Black;

            // When the XML gives no Rect, a 50 by 50 rectangle at the origin is used.
            Rect = new RectInt32() { X = 0, Y = 0, Width = 50, Height = 50 };
        }

        [XmlAttribute]
        public eStyleColor FillColor { get; set; }
        public RectInt32 Rect { get; set; }
    }

    /// <summary>
    /// A solid fill background
    /// </summary>
    public partial class FillDefinition
    {
        public FillDefinition()
        {
            FillColor = eStyleColor.Black;

            // Each side gets 10 units of padding unless the XML gives a value.
            PaddingTop = 10;
            PaddingBottom = 10;
            PaddingLeft = 10;
            PaddingRight = 10;
        }

        [XmlAttribute]
        public eStyleColor FillColor { get; set; }

        [XmlAttribute]
        public int PaddingTop { get; set; }
        [XmlAttribute]
        public int PaddingBottom { get; set; }
        [XmlAttribute]
        public int PaddingLeft { get; set; }
        [XmlAttribute]
        public int PaddingRight { get; set; }
    }

    /// <summary>
    /// Encapsulates the set of properties that can define the way the background behind text is drawn.
    /// </summary>
    public partial class TextBackgroundDefinition
    {
        public TextBackgroundDefinition()
        {
            BackgroundSource = eTextBackgroundSource.None;
            // Starts at -1, matching the FilterIndex and MaskSourceIndex defaults elsewhere.
            SourceIndex = -1;
        }

        /// <summary>
        /// A public field rather than a property; XmlSerializer still reads and writes it as an
        /// attribute, and it starts at None.
        /// </summary>
        [XmlAttribute]
        public eTextBackgroundSource BackgroundSource;

        [XmlAttribute]
        public int SourceIndex { get; set; }

        [XmlAttribute]
        public bool AnimateSeparately { get; set; }

        public FillDefinition Fill { get; set; }
        public DrawnRectDefinition Rectangle { get; set; }

        public AnimationSet Animation { get; set; }

        public PointInt32 Position { get; set; }

        public long CalculateMinimumAnimationTime()
        {
            if (this.Animation != null)
            {
                return this.Animation.CalculateMinimumAnimationTime();
            }

            return KeyFrame.MinTimeBetweenFrames;
        }
    }

    /// <summary>
    /// Defines a single caption or subcaption element in the set of captions
    /// </summary>
    public partial class CaptionDefinition
    {
        public AnimatedTextDefinition AnimatedText { get; set; }
        public ShadowDefinition Shadow { get; set; }
        public TextBackgroundDefinition Background { get; set; }

        /// <summary>
        /// Takes the largest time over the parts that are present. Example: a text animation
        /// needing 2,000,000, no shadow, and a background needing 500,000 gives 2,000,000. With all
        /// three null, the floor 166666 is returned.
        /// </summary>
        public long CalculateMinimumAnimationTime()
        {
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (this.AnimatedText != null)
            {
                minTime = Math.Max(minTime, this.AnimatedText.CalculateMinimumAnimationTime());
            }

            if (this.Shadow != null)
            {
                minTime = Math.Max(minTime, this.Shadow.CalculateMinimumAnimationTime());
            }

            if (this.Background != null)
            {
                minTime = Math.Max(minTime, this.Background.CalculateMinimumAnimationTime());
            }

            return minTime;
        }
    }

    /// <summary>
    /// Defines the caption subcaption elements in the style.
    /// </summary>
    public partial class SubCaptionDefinition : CaptionDefinition
    {
        /// <summary>
        /// AnimateSeparately starts false. The minimum-time calculation is inherited unchanged, so
        /// this flag does not affect it.
        /// </summary>
        public SubCaptionDefinition()
        {
            AnimateSeparately = false;
        }

        [XmlAttribute]
        public bool AnimateSeparately { get; set; }
    }

    /// <summary>
    /// Defines the caption and subcaption animated text elements;
    /// </summary>
    public partial class CaptionSetDefinition
    {
        public CaptionSetDefinition()
        {
            CaptionRenderPosition = eCaptionRenderPosition.Top;
        }

        [XmlAttribute]
        public eCaptionRenderPosition CaptionRenderPosition { get; set; }

        public CaptionDefinition Caption { get; set; }
        public SubCaptionDefinition SubCaption { get; set; }

        /// <summary>
        /// Calculate the minimum total animation time.  This may be a spec-level call(?)
        /// </summary>
        /// <returns></returns>
        public long CalculateMinimumAnimationTime()
        {
            // Starts from the floor, so a set with neither caption still yields
            // KeyFrame.MinTimeBetweenFrames; after that it keeps the larger of the caption and
            // subcaption times.
            long minTime = KeyFrame.MinTimeBetweenFrames;

            if (this.Caption != null)
            {
                minTime = Math.Max(minTime, this.Caption.CalculateMinimumAnimationTime());
            }

            if (this.SubCaption != null)
            {
                minTime = Math.Max(minTime, this.SubCaption.CalculateMinimumAnimationTime());
            }

            return minTime;
        }
    }

    /// <summary>
    /// Defines the rules that should be applied to captions to ensure they fit
    /// </summary>
    public partial class CaptionRules
    {
        /// <summary>
        /// The constructor copies these into the properties, so XML without these attributes leaves
        /// 20 and 35 as the recommended lengths.
        /// </summary>
        public const int DefaultRecommendedCaptionLength = 20;
        public const int DefaultRecommendedSubCaptionLength = 35;
        public CaptionRules()
        {
            RecommendedCaptionLength = DefaultRecommendedCaptionLength;
            RecommendedSubCaptionLength = DefaultRecommendedSubCaptionLength;
        }

        [XmlAttribute]
        public int RecommendedCaptionLength { get; set; }

        [XmlAttribute]
        public int RecommendedSubCaptionLength { get; set; }
    }
}
