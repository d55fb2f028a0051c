/*
 * Lists the prerequisites that the selected components need but the machine lacks. It either hands
 * them to PrerequisiteProgressPage for automatic installation or, when any of them needs manual
 * setup, polls once a second until they are all present. ShouldShowPage runs the check, so the
 * page is shown only while something is missing. The observable collection keeps the bulleted
 * FeatureList text in step with each change.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace DorroVik.Pages
{
    public partial class WindowsFeaturesPage : WizardPage
    {
        private ObservableCollection<Prerequisite> missingPrerequisites = new ObservableCollection<Prerequisite>();
        public string _featureList;
        public string FeatureList
        {
            get => _featureList;
            set
            {
                if (_featureList != value)
                {
                    _featureList = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool _IsAutomaticInstallation = true;
        public bool IsAutomaticInstallation
        {
            get => _IsAutomaticInstallation;
            set
            {
                if (_IsAutomaticInstallation != value)
                {
                    _IsAutomaticInstallation = value;
                    OnPropertyChanged();
                }
            }
        }

        public override string PageTitle { get => Translations.Strings.PAGE_PREREQUISITES_TITLE; }

        internal static bool restartRequired = false;

        public WindowsFeaturesPage()
        {
            InitializeComponent();

            IsValid = false;

            missingPrerequisites.CollectionChanged += MissingPrerequisites_CollectionChanged;
        }

        private void MissingPrerequisites_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FeatureList = string.Join("\n", missingPrerequisites.Select(x => "• " + x.displayName));
        }

        public override bool ShouldShowPage()
        {
            // The check runs again on every call, so each visit reflects the current state of the
            // machine.
            CheckFeatures();
            return missingPrerequisites.Count > 0;
        }

        private void CheckFeatures()
        {
            // Clearing first means that a check which throws leaves the list empty, and the page
            // is then skipped.
            missingPrerequisites.Clear();
            try
            {
                // Prerequisites shared by several components appear once: duplicates are dropped
                // by display name, keeping the first occurrence, before CheckIfInstalled runs.
                var missing = UserConfigurations.selectedComponents.SelectMany(x => x.prerequisites).DistinctBy(x => x.displayName).Where(x => !x.CheckIfInstalled()).ToList();
                foreach (var item in missing)
                {
                    missingPrerequisites.Add(item);
                }
                // Installation is automatic only when none of the missing items is a subclass of
                // ManualPrerequisite; a single such item switches the page to polling mode.
                IsAutomaticInstallation = missing.FirstOrDefault(x => x.GetType().IsSubclassOf(typeof(ManualPrerequisite))) == null;
            }
            catch (Exception ex)
            {
                Logger.Log("Error while checking Prerequisites:");
                Logger.LogError(ex, 0);
            }
        }

        private void EnableFeaturesButton_Click(object sender, RoutedEventArgs e)
        {
            // The progress page is made current first and then receives a copy of the list, so its
            // removals do not touch this page's collection.
            MainWindow.instance.ShowNextPage();
            MainWindow.instance.wizardPages.OfType<PrerequisiteProgressPage>().First().InstallFeaturesAsync(missingPrerequisites.ToList());
        }

        public override void PageWillAppear()
        {
            base.PageWillAppear();

            if (!IsAutomaticInstallation)
            {
                runTimerChecks();
            }
        }

        public override void PageWillDisappear()
        {
            base.PageWillDisappear();

            stopTimerChecks();
        }

        private CancellationTokenSource timerCheckCancellation;
        /// <summary>
        /// Polling interval in milliseconds.
        /// </summary>
        private const int timerFrequency = 1000;

        private void runTimerChecks()
        {
            // The cancellation is kept so that stopTimerChecks can end polling when the page
            // disappears.
            var cancellation = timerCheckCancellation = new CancellationTokenSource();
            Task.Run(() =>
            {
                // Polling ends when a recheck finds nothing missing. Cancellation is tested after
                // each sleep and again before navigating, so a page that has already disappeared
                // never calls ShowNextPage.
                while (missingPrerequisites.Count > 0)
                {
                    Thread.Sleep(timerFrequency);
                    if (cancellation.IsCancellationRequested) return;
                    CheckFeatures();
                }

                MainWindow.instance.Dispatcher.Invoke(() => { if (!cancellation.IsCancellationRequested) MainWindow.instance.ShowNextPage(); });
            });
        }

        private void stopTimerChecks()
        {
            if (timerCheckCancellation != null)
            {
                timerCheckCancellation.Cancel();
                // Clearing the field makes a second call do nothing.
                timerCheckCancellation = null;
            }
        }
    }
}
