/*
 * Holds a progress value and an opacity for data binding. Each setter raises PropertyChanged only
 * when the value actually changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VideoCleaner.Models
{
    public class ProgressItem : INotifyPropertyChanged
    {
        private double _progressOpacity = 1;
        private double _progressValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public double ProgressOpacity
        {
            get { return _progressOpacity; }
            set
            {
                // Assigning an equal value raises no event.
                if (_progressOpacity == value) return;
                _progressOpacity = value;
                OnPropertyChanged();
            }
        }

        public double ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue == value) return;
                _progressValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the name of the setter's property.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
