/*
 * Installs the prerequisites passed in by WindowsFeaturesPage on a background task, one after
 * another, then moves the wizard forward, or back one page on the first failure. The page is shown
 * under the same condition as the features page, and WindowsFeaturesRestartPage reads
 * restartRequired to decide whether it follows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace DorroVik.Pages
{
    public partial class PrerequisiteProgressPage : WizardPage
    {
        public bool restartRequired = false;

        public override string PageTitle { get => Translations.Strings.PAGE_PREREQUISITES_PROGRESS_TITLE; }

        public PrerequisiteProgressPage()
        {
            InitializeComponent();

            IsValid = false;
        }

        public override bool ShouldShowPage()
        {
            return MainWindow.instance.wizardPages.OfType<WindowsFeaturesPage>().First().ShouldShowPage();
        }

        public void InstallFeaturesAsync(List<Prerequisite> prerequisites)
        {
            Task.Run(() =>
            {
                // The i++ and i-- cancel out, so i stays 0: each pass installs the first remaining
                // item and removes it, and the loop ends once the list is empty.
                for (int i = 0; i < prerequisites.Count; i++, i--)
                {
                    OptInstallationResult result = prerequisites[i].Install();
                    if (result == OptInstallationResult.Failed)
                    {
                        Logger.Alert("Could not install the Prerequisites.\nPlease install them manually.", "Error while installing Prerequisites.", Logger.AlertStyle.Error);
                        // This code runs inside Task.Run, so navigation is marshalled onto the
                        // dispatcher thread.
                        MainWindow.instance.Dispatcher.Invoke(() => MainWindow.instance.ShowPreviousPage());
                        return;
                    }
                    else if (result == OptInstallationResult.SuccessRestartNeeded)
                    {
                        restartRequired = true;
                    }

                    prerequisites.RemoveAt(i);
                }

                MainWindow.instance.Dispatcher.Invoke(() => MainWindow.instance.ShowNextPage());
            });
        }
    }
}
