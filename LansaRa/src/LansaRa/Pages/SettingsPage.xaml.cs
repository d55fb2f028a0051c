using DorroVik.Pages;
using System.Windows.Controls;
using LansaRa.Translations;

namespace LansaRa.Pages
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : WizardPage
    {
        public override string PageTitle
        {
            get { return Strings.PAGE_UNINSTALLER_SETTINGS_TITLE; }
        }

        /// <summary>
        /// The value is kept in UninstallationUserConfigurations rather than on the page, so reads
        /// and writes go straight through to it.
        /// </summary>
        public bool RemoveConfigurations
        {
            get { return UninstallationUserConfigurations.RemoveConfigurations; }
            set
            {
                // Only a real change is stored and announced, so setting the same value again
                // raises no RemoveConfigurations change notification.
                if (UninstallationUserConfigurations.RemoveConfigurations != value)
                {
                    UninstallationUserConfigurations.RemoveConfigurations = value;
                    OnPropertyChanged("RemoveConfigurations");
                }
            }
        }

        public SettingsPage()
        {
            InitializeComponent();
        }

        public override bool ShouldShowPage()
        {
            // The page is skipped whenever the main window is running as a one-click installer.
            return !MainWindow.instance.isOneClickInstaller;
        }

        public override void PageWillAppear()
        {
            // The main window's Next button shows the uninstall label whenever this page is about
            // to appear.
            MainWindow.instance.NextButtonText = Strings.WIZARD_BUTTON_NEXT_UNINSTALL;
        }
    }
}
