/*
 * Runs the installation from a wizard page and reports its progress to the bound UI and to the
 * taskbar. On appearing it disables Back, asks the demo installer to confirm overwriting
 * connections, then starts the work on a background thread. The worker calls
 * Installation.InstallationProcess, records failed components, and in every case finishes the
 * installation, sets progress to the last step and, on the UI thread, clears the taskbar state and
 * moves on to the next page. The step properties below feed the progress bar and must be driven
 * with NumberOfInstallationSteps set first.
 */
using DorroVik.Translations;
using System;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shell;

namespace DorroVik.Pages
{
    /// <summary>
    /// Interaction logic for InstallationProgress.xaml
    /// </summary>
    public partial class InstallationProgress : WizardPage
    {
        public override string PageTitle => Strings.PAGE_INSTALLATION_TITLE;

        /// <summary>
        /// Percentage from 0 to 100, derived only by the CurrentInstallationStepIndex setter.
        /// </summary>
        private double _progress;
        public double Progress
        {
            get { return _progress; }
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    OnPropertyChanged(nameof(Progress));
                }
            }
        }

        private int _numberOfInstallationSteps;
        public int NumberOfInstallationSteps
        {
            get { return _numberOfInstallationSteps; }
            set
            {
                if (_numberOfInstallationSteps != value)
                {
                    _numberOfInstallationSteps = value;
                    OnPropertyChanged(nameof(NumberOfInstallationSteps));
                }
            }
        }

        private string _currentInstallationStep;

        public string CurrentInstallationStep
        {
            get { return _currentInstallationStep; }
            set
            {
                if (_currentInstallationStep != value)
                {
                    // The step text is stored and shown in upper case.
                    _currentInstallationStep = value.ToUpper();
                    OnPropertyChanged(nameof(CurrentInstallationStep));
                }
            }
        }

        private double _currentInstallationStepIndex;

        public double CurrentInstallationStepIndex
        {
            get { return _currentInstallationStepIndex; }
            set
            {
                if (_currentInstallationStepIndex != value)
                {
                    _currentInstallationStepIndex = value;
                    // Example: with 5 steps and index 2, Progress = (100 / 5) * 2 = 40.
                    Progress = (100.0 / NumberOfInstallationSteps) * value;
                    // The taskbar expects a fraction from 0 to 1, so 40 becomes 0.4; the
                    // TaskbarItemInfo written here is the one StartInstallation creates.
                    MainWindow.instance.TaskbarItemInfo.ProgressValue = Progress / 100;
                    OnPropertyChanged(nameof(CurrentInstallationStepIndex));
                }
            }
        }

        public InstallationProgress()
        {
            InitializeComponent();
            IsValid = false;
        }

        public override void PageWillAppear()
        {
            MainWindow.instance.BackButtonEnabled = false;

            if (MainWindow.instance.isDemoInstaller)
            {
                // Declining the overwrite ends the process with exit code 1 before anything is
                // installed.
                if (!UIUtils.NotifyConnectionsOverwrite())
                {
                    Environment.Exit(1);
                    return;
                }
            }
            StartInstallation();
        }

        public async Task StartInstallation()
        {
            // A new TaskbarItemInfo in Normal state gives the step-index setter a taskbar progress
            // to update.
            MainWindow.instance.TaskbarItemInfo = new TaskbarItemInfo()
            {
                ProgressState = TaskbarItemProgressState.Normal
            };

            MainWindow.instance.InstallationStarted = true;
            // The installation runs on the thread pool so the window stays responsive; anything
            // touching the window from inside must go through the dispatcher.
            await Task.Run(() =>
            {
                try
                {
                    Installation.InstallationResult result = Installation.InstallationProcess();

                    if (result == Installation.InstallationResult.Failed)
                    {
                        // A Failed result marks every available client component as failed, not
                        // only the ones that broke.
                        Installation.failedComponents = Config.availableClientComponents;
                    }
                    //One-Click Installations will quit Setup, if the Installation fails.
                    if (MainWindow.instance.isOneClickInstaller)
                    {
                        // In one-click mode any result other than Success ends the process here;
                        // Environment.Exit skips the finally block, so no finishing step or page
                        // change follows.
                        if (result != Installation.InstallationResult.Success)
                        {
                            Logger.Log("Setup will exit due to a failed installation");
                            Environment.Exit(1);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log($"An unhandled Error occured while Installing!");
                    Logger.LogError(e);
                    // An unhandled exception is treated like a Failed result: it is logged, all
                    // client components are marked failed and the user is told before finishing.
                    Installation.failedComponents = Config.availableClientComponents;
                    MessageBox.Show(Strings.ERROR_INSTALLATION_UNHANDLED_CONTENT, Strings.ERROR_INSTALLATION_UNHANDLED_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    // This block runs after success, failure or exception, so the page always
                    // finishes and advances.
                    Installation.FinishInstallation();
                    // Setting progress to the step count drives the bar to 100 percent.
                    Installation.SetInstallationProgress(NumberOfInstallationSteps);
                    Installation.SetupStatus(Strings.INSTALLATION_STEP_COMPLETED, true);

                    // WPF window objects belong to the UI thread, so the taskbar reset and page
                    // change are marshalled there.
                    MainWindow.instance.Dispatcher.Invoke(() =>
                    {
                        MainWindow.instance.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
                        MainWindow.instance.ShowNextPage();
                    });
                }
            });
        }
    }
}
