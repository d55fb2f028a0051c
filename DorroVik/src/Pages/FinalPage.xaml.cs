/*
 * A wizard page whose only state is the update-user-data flag, which it reads and writes straight
 * through to the shared UserConfigurations, raising a change notice only on a real change; the
 * page is shown in one-click mode only when some selected component already has its files
 * installed.
 */
using System.Linq;
using System.Windows.Controls;

namespace DorroVik.Pages
{
    /// <summary>
    /// Interaction logic for FinalPage.xaml
    /// </summary>
    public partial class FinalPage : WizardPage
    {
        public override string PageTitle => "Set the final configurations";

        public bool UpdateUserData
        {
            get { return UserConfigurations.updateUserData; }
            set
            {
                if (UserConfigurations.updateUserData != value)
                {
                    UserConfigurations.updateUserData = value;
                    OnPropertyChanged(nameof(UpdateUserData));
                }
            }
        }

        public FinalPage()
        {
            InitializeComponent();
        }

        public override bool ShouldShowPage()
        {
            if (!MainWindow.instance.isOneClickInstaller) return true;
            // Outside one-click mode the page always shows; in one-click mode it shows when at
            // least one selected component reports its files as installed, and is skipped when
            // none do or the selection is empty.
            return UserConfigurations.selectedComponents.FirstOrDefault(x => Installation.ComponentFilesInstalled(x)) != null;
        }
    }
}
