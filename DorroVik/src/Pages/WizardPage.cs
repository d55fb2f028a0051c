/*
 * Base for the wizard pages. It binds each page to itself, raises property-change notifications
 * for XAML, forwards validity changes to MainWindow, and supplies overridable hooks for
 * navigation.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace DorroVik.Pages
{
    public abstract class WizardPage : Page, INotifyPropertyChanged
    {
        public abstract string PageTitle { get; }

        private bool _isValid = true;
        public WizardPage()
        {
            // Binding the page to itself lets XAML bind directly to the page's own properties.
            DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null, object sender = null)
        {
            // A caller can name another object as the sender, as the IsValid setter does when it
            // passes this page to MainWindow.
            PropertyChanged?.Invoke(sender ?? this, new PropertyChangedEventArgs(propertyName));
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
                    // When MainWindow.instance is null, the new value is stored but the change is
                    // not forwarded.
                    if (MainWindow.instance != null)
                    {
                        MainWindow.instance.OnPropertyChanged(nameof(IsValid), this);
                    }
                }
            }
        }

        public virtual void PageWillAppear() { }

        public virtual void PageWillDisappear() { }

        public virtual bool ShouldShowPage() { return true; }

        public virtual bool ShowingNextPage(WizardPage page) { return true; }

        public virtual bool ShowingPreviousPage(WizardPage page) { return true; }
    }
}
