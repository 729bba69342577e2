/*
 * Wraps one mood of a style as a list item that starts selected and stores Selected through
 * SetProperty; moodIndex must be a valid position in style.Moods.
 */
using RenderEngine.Styles.Common;
using RenderEngine.Styles.Services;

namespace RenderEngine.Styles.ViewModels
{
    public class BatchStyleViewModel : BindableBase
    {
        bool _selected;

        public bool Selected
        {
            get { return (_selected); }
            set { SetProperty(ref _selected, value); }
        }

        public IStyle Style { get; private set; }

        public int MoodIndex { get; private set; }

        public IMood Mood { get; private set; }

        public string DisplayName
        {
            // Joins the style and mood names, so style "Classic" with mood "Warm" gives "Classic:
            // Warm"; ToString returns the same text.
            get { return (string.Format("{0}: {1}", Style.DisplayName, Mood.DisplayName)); } 
        }


        public BatchStyleViewModel(IStyle style, int moodIndex)
        {
            this.Style = style;
            this.Selected = true;
            this.MoodIndex = moodIndex;
            this.Mood = style.Moods[moodIndex];
        }

        public override string ToString()
        {
            return (DisplayName);
        }
    }
}
