/*
 * Builds the wizard as settings, progress and result pages, hides the window for VerySilent runs,
 * and after a successful uninstall removes the executable when the window closes.
 */
using LansaRa.Pages;
using System.Windows;

namespace LansaRa
{
    public partial class MainWindow : Window
    {

        public void OnCreated()
        {
            wizardPages = new System.Collections.Generic.List<DorroVik.Pages.WizardPage>
            {
                new SettingsPage(),
                new DorroVik.Pages.InstallationProgress(),
                new ResultPage()
            };
            Closing += MainWindow_Closing;
            if (DorroVik.UserConfigurations.installationMode == DorroVik.UserConfigurations.InstallationMode.VerySilent)
            {
                // VerySilent hides the window and its taskbar entry.
                Visibility = System.Windows.Visibility.Hidden;
                // Without a taskbar entry as well, a VerySilent run shows nothing to the user.
                ShowInTaskbar = false;
            }
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DeleteSelf ends the process, so nothing after it in closing runs.
            if (uninstallationSuccessful)
                UninstallationProcess.DeleteSelf();
        }
    }
}
