/*
 * Runs the uninstallation work on a background task and shows its progress on this page and on the
 * taskbar. PageWillAppear turns off the Back button and starts StartInstallation without awaiting
 * it. StartInstallation first gives the main window a taskbar progress indicator that the
 * step-index setter later writes to, then runs UninstallationProcess.Start on a thread-pool
 * thread. Success or failure, the finally block reports completion and, on the UI thread, clears
 * the taskbar state and moves the wizard on. Bindings read Progress, which is derived from
 * CurrentInstallationStepIndex and NumberOfInstallationSteps.
 */
using IWshRuntimeLibrary;
using LansaRa;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace DorroVik.Pages
{
    /// <summary>
    /// Interaction logic for InstallationProgress.xaml
    /// </summary>
    public partial class InstallationProgress : WizardPage
    {
        public override string PageTitle => Translations.Strings.PAGE_UNINSTALLATION_TITLE;

        private double _progress;
        public double Progress
        {
            get { return _progress; }
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    OnPropertyChanged();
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
                    OnPropertyChanged();
                }
            }
        }
        private string _currentInstallationStep;
        public string CurrentInstallationStep
        {
            get { return _currentInstallationStep; }
            set
            {
                // The stored text is uppercase, so setting the same lowercase text again still
                // counts as a change and raises the notification.
                if (_currentInstallationStep != value)
                {
                    _currentInstallationStep = value.ToUpper();
                    OnPropertyChanged();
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
                    // Turns the step index into a percentage, e.g. 4 steps and index 3 give 100.0
                    // / 4 * 3 = 75.
                    Progress = 100.0 / NumberOfInstallationSteps * value;
                    // The taskbar takes a fraction from 0 to 1, so 75 becomes 0.75;
                    // TaskbarItemInfo must already exist, which StartInstallation arranges before
                    // the work starts.
                    MainWindow.instance.TaskbarItemInfo.ProgressValue = Progress / 100.0;
                    OnPropertyChanged();
                }
            }
        }

        public InstallationProgress()
        {
            InitializeComponent();

            // The page starts invalid, and the IsValid setter passes this change on to the main
            // window.
            IsValid = false;
        }

        public override void PageWillAppear()
        {
            MainWindow.instance.BackButtonEnabled = false;
            // The task is not awaited, so this hook returns at once while the work goes on.
            StartInstallation();
        }

        public async Task StartInstallation()
        {
            MainWindow.instance.TaskbarItemInfo = new System.Windows.Shell.TaskbarItemInfo
            {
                ProgressState = System.Windows.Shell.TaskbarItemProgressState.Normal
            };

            MainWindow.instance.InstallationStarted = true;
            // The work runs off the UI thread, so an exception is logged and its message box is
            // shown from the worker thread.
            await Task.Run(() =>
            {
                try
                {
                    UninstallationProcess.Start();
                }
                catch (Exception e)
                {
                    Logger.Log("An unhandled Error occured while Installing!");
                    Logger.LogError(e);
                    MessageBox.Show(Translations.Strings.ERROR_INSTALLATION_UNHANDLED_CONTENT, Translations.Strings.ERROR_INSTALLATION_UNHANDLED_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    // Because this is a finally block, completion is reported and the wizard
                    // advances even after an error.
                    UninstallationProcess.FinishInstallation();
                    UninstallationProcess.SetInstallationProgress(NumberOfInstallationSteps);
                    UninstallationProcess.SetupStatus(Translations.Strings.INSTALLATION_STEP_COMPLETED, true);
                    // Dispatcher.Invoke is needed because the taskbar info and page navigation
                    // belong to the UI thread.
                    MainWindow.instance.Dispatcher.Invoke(() =>
                    {
                        MainWindow.instance.TaskbarItemInfo.ProgressState = System.Windows.Shell.TaskbarItemProgressState.None;
                        MainWindow.instance.ShowNextPage();
                    });
                }
            });
        }
    }
}
