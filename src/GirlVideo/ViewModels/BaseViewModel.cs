/*
 * Base for the view models bound to pages: Title and IsBusy store their values through
 * SetProperty, which raises PropertyChanged, named by CallerMemberName, only when the value really
 * changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GirlVideo.ViewModels
{
    /// <summary>
    /// Title and IsBusy tell bindings when they change.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            // Equal values return early, so setting IsBusy to true twice notifies bindings only
            // once.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return;
            backingStore = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
