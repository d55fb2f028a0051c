/*
 * Asks the user to restart Windows after prerequisites were installed, and appears only when an
 * installation reported that a restart is needed.
 */
using System.Linq;
using System.Windows;

namespace DorroVik.Pages
{
    public partial class WindowsFeaturesRestartPage : WizardPage
    {
        public override string PageTitle { get => Translations.Strings.PAGE_PREREQUISITES_RESTART_TITLE; }

        public WindowsFeaturesRestartPage()
        {
            InitializeComponent();

            IsValid = false;
        }

        public override bool ShouldShowPage()
        {
            // Reads the flag from the first PrerequisiteProgressPage registered in the wizard's
            // page list.
            return MainWindow.instance.wizardPages.OfType<PrerequisiteProgressPage>().First().restartRequired;
        }

        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
            WindowsUtils.RestartWindows(false, null);
        }
    }
}
