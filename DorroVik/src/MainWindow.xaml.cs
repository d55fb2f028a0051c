/*
 * Runs an installation wizard that steps through a fixed list of pages and exposes its state as
 * bindable properties with change notifications, since the window is its own DataContext.
 * Navigation goes from ShowNextPage or ShowPreviousPage to CurrentPageIndex, which calls
 * UpdatePage for button state and then sets CurrentPage, then CurrentWizardPage, and that setter
 * runs the page hooks PageWillDisappear and PageWillAppear. Pages whose ShouldShowPage returns
 * false are skipped, and the current page can refuse a move through ShowingNextPage or
 * ShowingPreviousPage. OnCreated must fill wizardPages before the constructor's first
 * ShowNextPage. A static field gives other code access to the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using DorroVik.Pages;
using DorroVik.Translations;

namespace DorroVik
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Set in the constructor to the most recently created window, so other code can reach the
        /// wizard through it.
        /// </summary>
        public static MainWindow instance;

        #region Property Changed Event

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the calling member's name, and uses sender instead of this as
        /// the event source when one is given.
        /// </summary>
        internal void OnPropertyChanged([CallerMemberName] string propertyName = null, object sender = null)
        {
            this.PropertyChanged?.Invoke(sender ?? this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed Event

        #region Properties

        // Wizard Page

        private bool PageWillDisappearCalled = false;
        /// <summary>
        /// Stays null until the first page is shown, which lets the first navigation skip the
        /// disappear hook and the veto check.
        /// </summary>
        private WizardPage _currentWizardPage;

        public WizardPage CurrentWizardPage
        {
            get { return _currentWizardPage; }
            set
            {
                // PageWillDisappear must run only once per change. ShowNextPage and
                // ShowPreviousPage call it themselves and set the flag so it is skipped here. The
                // flag is cleared for the next change.
                if (_currentWizardPage != value)
                {
                    // handle new value
                    if (_currentWizardPage != null && !this.PageWillDisappearCalled)
                    {
                        _currentWizardPage.PageWillDisappear();
                    }
                    this.PageWillDisappearCalled = false;

                    _currentWizardPage = value;

                    // Runs after the field is updated, so the new page is already current when its
                    // hook runs.
                    value.PageWillAppear();
                    this.OnPropertyChanged();
                }
            }
        }

        // Current Page
        private Page _currentPage;

        /// <summary>
        /// Each value is cast to WizardPage, so any other Page type throws InvalidCastException
        /// here.
        /// </summary>
        public Page CurrentPage
        {
            get { return _currentPage; }
            set
            {
                if (_currentPage != value)
                {
                    _currentPage = value;
                    this.CurrentWizardPage = (WizardPage)value;
                    this.OnPropertyChanged();
                }
            }
        }

        // Wizard Progress

        private double _wizardProgress;

        /// <summary>
        /// Holds the progress as a percentage. While progress is hidden, any assignment stores 100
        /// instead, so bound controls show a full bar.
        /// </summary>
        public double WizardProgress
        {
            get { return _wizardProgress; }
            set
            {
                if (_wizardProgress != value)
                {
                    // handle new value

                    if (this.WizardProgressShown)
                    {
                        _wizardProgress = value;
                    }
                    else
                    {
                        _wizardProgress = 100;
                    }

                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// A value of -1 means no page has been shown yet, so ShowNextPage starts its forward scan
        /// at index 0.
        /// </summary>
        private int _currentPageIndex = -1;

        public int CurrentPageIndex
        {
            get { return _currentPageIndex; }
            set
            {
                // Accepts only indices below the page count. UpdatePage runs before the page
                // changes, so the button texts and states are set before the new page's
                // PageWillAppear runs.
                if (_currentPageIndex != value && this.wizardPages.Count >= value + 1)
                {
                    UpdatePage(value);

                    this._currentPageIndex = value;
                    this.CurrentPage = wizardPages[value];
                    // Set Wizard Progress
                    this.WizardProgress = (100.0 / this.wizardPages.Count) * (value + 1);
                    this.OnPropertyChanged();
                }
            }
        }

        // Wizard Progress Shown

        private bool _wizardProgressShown = true;

        /// <summary>
        /// Switching it on or off resets progress to 100, and the value stays there until the next
        /// page change.
        /// </summary>
        public bool WizardProgressShown
        {
            get { return _wizardProgressShown; }
            set
            {
                if (_wizardProgressShown != value)
                {
                    // handle new value

                    this._wizardProgressShown = value;
                    // reset wizard Progress
                    this.WizardProgress = 100;

                    this.OnPropertyChanged();
                }
            }
        }

        // Back Button Enabled

        private bool _BackButtonEnabled = true;

        public bool BackButtonEnabled
        {
            get { return _BackButtonEnabled; }
            set
            {
                if (_BackButtonEnabled != value)
                {
                    // handle new value

                    this._BackButtonEnabled = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Back Button Shown

        private bool _BackButtonShown = true;

        public bool BackButtonShown
        {
            get { return _BackButtonShown; }
            set
            {
                if (_BackButtonShown != value)
                {
                    // handle new value

                    this._BackButtonShown = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Installation started

        private bool _InstallationStarted = false;

        /// <summary>
        /// Starting installation disables Back and clearing the flag re-enables it. A later
        /// UpdatePage can set BackButtonEnabled again.
        /// </summary>
        public bool InstallationStarted
        {
            get { return _InstallationStarted; }
            set
            {
                if (_InstallationStarted != value)
                {
                    // handle new value

                    this._InstallationStarted = value;

                    this.BackButtonEnabled = !value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Next Button Text

        private string _NextButtonText = Strings.WIZARD_BUTTON_NEXT;

        public string NextButtonText
        {
            get { return _NextButtonText; }
            set
            {
                if (_NextButtonText != value)
                {
                    // handle new value

                    this._NextButtonText = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Back Button Text

        private string _BackButtonText = Strings.WIZARD_BUTTON_BACK;

        public string BackButtonText
        {
            get { return _BackButtonText; }
            set
            {
                if (_BackButtonText != value)
                {
                    // handle new value

                    this._BackButtonText = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Cancel Button Text

        private string _CancelButtonText = Strings.WIZARD_BUTTON_CANCEL;

        public string CancelButtonText
        {
            get { return _CancelButtonText; }
            set
            {
                if (_CancelButtonText != value)
                {
                    // handle new value

                    this._CancelButtonText = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Cancel Button Shown

        private bool _CancelButtonShown = true;

        public bool CancelButtonShown
        {
            get { return _CancelButtonShown; }
            set
            {
                if (_CancelButtonShown != value)
                {
                    // handle new value

                    this._CancelButtonShown = value;

                    this.OnPropertyChanged();
                }
            }
        }

        // Windows Title
        private string _WindowTitle = Strings.WINDOW_TITLE_EXCEL ?? "";

        public string WindowTitle
        {
            get { return _WindowTitle; }
            set
            {
                if (_WindowTitle != value)
                {
                    // handle new value
                    this._WindowTitle = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Evaluated on the first read from the current process name, lower-cased, so a process
        /// named "TrialSetup" counts as a demo.
        /// </summary>
        Lazy<bool> _isDemoInstaller = new Lazy<bool>(() => System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToLower().StartsWith("trial"));

        public bool isDemoInstaller => _isDemoInstaller.Value;

        /// <summary>
        /// Demo installers and every mode other than Visible count as one-click.
        /// </summary>
        public bool isOneClickInstaller => isDemoInstaller || UserConfigurations.installationMode != UserConfigurations.InstallationMode.Visible;
        #endregion Properties

        /// <summary>
        /// The order matters here. DataContext is set before InitializeComponent so the bindings
        /// resolve, and OnCreated builds wizardPages before ShowNextPage reads it.
        /// </summary>
        public MainWindow()
        {
            MainWindow.instance = this;

            // Bindings to XAML
            this.DataContext = this;

            InitializeComponent();
            this.Loaded += MainWindow_Loaded;

            this.OnCreated();

            // With index -1 and no current page, this shows the first page whose ShouldShowPage is
            // true, and no page can veto it.
            ShowNextPage();
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WindowTitleBarContextHandler.AddMenuItems(this, new Dictionary<string, Action>()
            {
                { "", null },
                { "Copy installation log", () => CopyLogToClipboard() }
            });
        }

        public void NextButton_Click(object sender, EventArgs e)
        {
            ShowNextPage();
        }

        public void BackButton_Click(object sender, EventArgs e)
        {
            ShowPreviousPage();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation only while there is a page after the current one. Answering No,
        /// which is the default button, cancels the close. The Close calls in ShowNextPage also
        /// pass through this check.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if(this.CurrentPageIndex+1 < this.wizardPages.Count&& MessageBox.Show(Strings.WIZARD_MESSAGE_QUIT_CONTENT, Strings.WIZARD_MESSAGE_QUIT_TITLE, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }

        #region Page Navigation

        /// <summary>
        /// Tells the current page it will disappear before the forward search, then moves to the
        /// next page that should be shown, or closes the window when none remains.
        /// </summary>
        internal void ShowNextPage()
        {
            // Handle this if the user clicked Next Button
            if(this.CurrentWizardPage != null)
            {
                this.CurrentWizardPage.PageWillDisappear();
                this.PageWillDisappearCalled = true;
            }
            var nextPageIndex = this.CurrentPageIndex;
            // From index 2, if pages 3 and 4 return false from ShouldShowPage, the loop stops at
            // 5. Stepping past the last index closes the window instead.
            do
            {
                if (nextPageIndex + 1 < this.wizardPages.Count)
                {
                    nextPageIndex++;
                }
                else
                {
                    this.Close();
                    return;
                }
            } while (!this.wizardPages[nextPageIndex].ShouldShowPage());

            // The current page can refuse the move by returning false from ShowingNextPage. With
            // no current page the move always goes ahead.
            if (this.CurrentWizardPage == null || this.CurrentWizardPage.ShowingNextPage(wizardPages[nextPageIndex]))
            {
                this.CurrentPageIndex = nextPageIndex;
            }
        }

        /// <summary>
        /// Walks backwards past hidden pages, and does nothing when no earlier page is shown.
        /// Unlike ShowNextPage, it runs PageWillDisappear only after the veto check passes.
        /// </summary>
        internal void ShowPreviousPage()
        {
            var nextPageIndex = this.CurrentPageIndex;
            do
            {
                nextPageIndex--;
            } while (nextPageIndex >= 0 && !this.wizardPages[nextPageIndex].ShouldShowPage());

            if (nextPageIndex >= 0) {
                if (this.CurrentWizardPage == null || this.CurrentWizardPage.ShowingPreviousPage(wizardPages[nextPageIndex]))
                {
                    // The page is told once, and only when it is really left.
                    this.CurrentWizardPage.PageWillDisappear();
                    this.PageWillDisappearCalled = true;
                    this.CurrentPageIndex = nextPageIndex;
                }
            }
        }
        #endregion Page Navigation

        /// <summary>
        /// Sets the Next label to the install text when the following list entry is exactly an
        /// InstallationProgress, whatever that entry's ShouldShowPage returns. The last page hides
        /// Cancel, and nothing here shows it again.
        /// </summary>
        internal void UpdatePage(int index)
        {
            // change Content for NExt Button
            this.NextButtonText = Strings.WIZARD_BUTTON_NEXT;
            if (index + 1 < this.wizardPages.Count)
            {
                if (this.wizardPages[index + 1].GetType() == typeof(InstallationProgress))
                {
                    this.NextButtonText = Strings.WIZARD_BUTTON_NEXT_INSTALL;
                }
            }
            else
            {
                this.CancelButtonShown = false;
            }

            // Back is disabled when no earlier page is shown.
            this.BackButtonEnabled = this.wizardPages.Take(index).Any(x => x.ShouldShowPage());
        }

        private void CopyLogToClipboard()
        {
            // Splits each log entry on line breaks and joins all the pieces with "\n", giving one
            // log line per row.
            Clipboard.SetText(string.Join("\n", Logger.setupLog.SelectMany(x => x.Split('\n'))));
        }

        /// <summary>
        /// Filled once in OnCreated. The list order is the wizard order, and CurrentPageIndex
        /// indexes into it.
        /// </summary>
        public List<WizardPage> wizardPages;
        
        private void OnCreated()
        {
            // FinalPage comes just before InstallationProgress, so its Next button shows the
            // install label.
            this.wizardPages = new List<WizardPage>() {
                new StartPage(),
                new LicensePage(),
                new WindowsFeaturesPage(),
                new PrerequisiteProgressPage(),
                new WindowsFeaturesRestartPage(),
                new InstallDirPage(),
                new FinalPage(),
                new InstallationProgress(),
                new ResultPage()
            };

            // VerySilent mode hides the window and its taskbar entry, but the pages are still
            // built and navigated.
            if (UserConfigurations.installationMode == UserConfigurations.InstallationMode.VerySilent)
            {
                // VerySilent mode hides the window and its taskbar entry.
                this.Visibility = Visibility.Hidden;
                this.ShowInTaskbar = false;
            }

            // One-click runs hide progress, which makes every page change store 100 as
            // WizardProgress.
            if (isOneClickInstaller)
            {
                this.WizardProgressShown = false;
            }
        }
    }
}
