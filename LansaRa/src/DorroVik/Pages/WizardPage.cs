/*
 * Base class for wizard pages: each page binds to itself, raises property-change events, forwards
 * IsValid changes to the main window and supplies overridable hooks for appearing, disappearing
 * and navigation, which return true by default.
 */
using LansaRa;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace DorroVik.Pages
{
    public abstract class WizardPage : Page, System.ComponentModel.INotifyPropertyChanged
    {
        public abstract string PageTitle { get; }


        private bool _isValid = true;

        public WizardPage()
        {
            DataContext = this;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null, object sender = null)
        {
            // A non-null sender lets the event be raised on behalf of another object; otherwise
            // the page itself is the sender.
            PropertyChanged?.Invoke(sender ?? this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    // The null-conditional call lets a constructor set IsValid before the main
                    // window exists.
                    MainWindow.instance?.OnPropertyChanged("IsValid", this);
                }
            }
        }

        public virtual void PageWillAppear() { }
        public virtual void PageWillDisappear() { }
        public virtual bool ShouldShowPage() => true;
        public virtual bool ShowingNextPage(WizardPage page) => true;
        public virtual bool ShowingPreviousPage(WizardPage page) => true;
    }
}
