/*
 * Hosts the install wizard and serves as its own binding source, with every button text,
 * visibility and progress value raised through PropertyChanged. ShowNextPage and ShowPreviousPage
 * skip pages whose ShouldShowPage is false and let the current page refuse the move. They then set
 * CurrentPageIndex, which updates the buttons, swaps the page and recomputes progress. Swapping
 * the page through CurrentWizardPage calls PageWillDisappear on the old page and PageWillAppear on
 * the new one. The static instance lets pages and the uninstall code reach the window, and
 * OnCreated must fill wizardPages before the first navigation.
 */
using DorroVik;
using DorroVik.Pages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace LansaRa
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Points to the most recently constructed window; pages and UninstallationProcess change
        /// buttons and close the wizard through it.
        /// </summary>
        public static MainWindow instance;

        /// <summary>
        /// Set by ShowNextPage and ShowPreviousPage after they have called PageWillDisappear, so
        /// the CurrentWizardPage setter does not call it a second time. It is reset on every page
        /// change.
        /// </summary>
        private bool PageWillDisappearCalled;

        private WizardPage _currentWizardPage;

        public WizardPage CurrentWizardPage
        {
            get
            {
                return _currentWizardPage;
            }
            set
            {
                if (this._currentWizardPage != value)
                {
                    // Navigation methods already notify the outgoing page and set the flag, so
                    // this covers only direct assignments. The flag is cleared on every change.
                    if (this._currentWizardPage != null && !PageWillDisappearCalled)
                        this._currentWizardPage.PageWillDisappear();
                    PageWillDisappearCalled = false;
                    this._currentWizardPage = value;
                    value.PageWillAppear();
                    this.OnPropertyChanged("CurrentWizardPage");
                }
            }
        }
        private Page _currentPage;

        public Page CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                if (this._currentPage != value)
                {
                    _currentPage = value;
                    // Every page placed here must be a WizardPage or the cast throws. Assigning
                    // through the property runs the appear and disappear hooks.
                    CurrentWizardPage = (WizardPage)value;
                    this.OnPropertyChanged("CurrentPage");
                }
            }
        }

        private double _wizardProgress;

        public double WizardProgress
        {
            get
            {
                return _wizardProgress;
            }
            set
            {
                if (this._wizardProgress != value)
                {
                    // While progress is hidden any value is stored as 100, e.g. setting 33.3 keeps
                    // 100.
                    if(WizardProgressShown)
                        this._wizardProgress = value;
                    else
                        this._wizardProgress = 100;
                    this.OnPropertyChanged("WizardProgress");
                }
            }
        }

        /// <summary>
        /// -1 means no page is shown yet, so the first ShowNextPage scan starts at index 0.
        /// </summary>
        private int _currentPageIndex = -1;

        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }
            set
            {
                if (this._currentPageIndex != value)
                {
                    // Out-of-range indexes are ignored, e.g. with 3 pages the value 3 fails 3 >= 4
                    // and nothing changes.
                    if (this.wizardPages.Count >= (value + 1))
                    {
                        // Buttons are reset before the page changes, so the new page's
                        // PageWillAppear can still override them, as ResultPage does with
                        // NextButtonText.
                        UpdatePage(value);
                        _currentPageIndex = value;
                        this.CurrentPage = wizardPages[value];
                        // Progress is the share of the list reached, with hidden pages counted:
                        // with 3 pages, index 1 gives 100 / 3 * 2 ≈ 66.7.
                        this.WizardProgress = ( 100.0 / wizardPages.Count ) * (value+1);
                        this.OnPropertyChanged("CurrentPageIndex");
                        return;
                    }
                }
            }
        }

        private bool _wizardProgressShown = true;

        public bool WizardProgressShown
        {
            get
            {
                return _wizardProgressShown;
            }
            set
            {
                if(_wizardProgressShown != value)
                {
                    _wizardProgressShown = value;
                    // Toggling in either direction stores 100, because the WizardProgress setter
                    // also stores 100 while progress is hidden.
                    WizardProgress = 100;
                    this.OnPropertyChanged("WizardProgressShown");
                }
            }
        }

        private bool _BackButtonEnabled = true;

        public bool BackButtonEnabled
        {
            get
            {
                return _BackButtonEnabled;
            }
            set
            {
                if (_BackButtonEnabled != value)
                {
                    _BackButtonEnabled = value;
                    this.OnPropertyChanged("BackButtonEnabled");
                }
            }
        }

        private bool _BackButtonShown = true;

        public bool BackButtonShown
        {
            get
            {
                return _BackButtonShown;
            }
            set
            {
                if (_BackButtonShown != value)
                {
                    _BackButtonShown = value;
                    this.OnPropertyChanged("BackButtonShown");
                }
            }
        }

        private bool _InstallationStarted = false;

        public bool InstallationStarted
        {
            get
            {
                return _InstallationStarted;
            }
            set
            {
                if (_InstallationStarted != value)
                {
                    _InstallationStarted = value;
                    // Back is disabled while installation runs and re-enabled when it stops, until
                    // UpdatePage recomputes it on the next page change.
                    BackButtonEnabled = !value;
                    this.OnPropertyChanged("InstallationStarted");
                }
            }
        }

        private string _NextButtonText = LansaRa.Translations.Strings.WIZARD_BUTTON_NEXT;

        public string NextButtonText
        {
            get
            {
                return _NextButtonText;
            }
            set
            {
                if (_NextButtonText != value)
                {
                    _NextButtonText = value;
                    this.OnPropertyChanged("NextButtonText");
                }
            }
        }

        private string _BackButtonText = LansaRa.Translations.Strings.WIZARD_BUTTON_BACK;

        public string BackButtonText
        {
            get
            {
                return _BackButtonText;
            }
            set
            {
                if (_BackButtonText != value)
                {
                    _BackButtonText = value;
                    this.OnPropertyChanged("BackButtonText");
                }
            }
        }

        private string _CancelButtonText = LansaRa.Translations.Strings.WIZARD_BUTTON_CANCEL;

        public string CancelButtonText
        {
            get
            {
                return _CancelButtonText;
            }
            set
            {
                if (_CancelButtonText != value)
                {
                    _CancelButtonText = value;
                    this.OnPropertyChanged("CancelButtonText");
                }
            }
        }

        private bool _CancelButtonShown = true;

        public bool CancelButtonShown
        {
            get
            {
                return _CancelButtonShown;
            }
            set
            {
                if (_CancelButtonShown != value)
                {
                    _CancelButtonShown = value;
                    this.OnPropertyChanged("CancelButtonShown");
                }
            }
        }

        /// <summary>
        /// Falls back to an empty string if the translated title is null.
        /// </summary>
        private string _WindowTitle = LansaRa.Translations.Strings.WINDOW_TITLE_EXCEL ?? "";

        public string WindowTitle
        {
            get
            {
                return _WindowTitle;
            }
            set
            {
                if (_WindowTitle != value)
                {
                    _WindowTitle = value;
                    this.OnPropertyChanged("WindowTitle");
                }
            }
        }

        /// <summary>
        /// The factory always yields false, so isOneClickInstaller depends only on the installation
        /// mode.
        /// </summary>
        private Lazy<bool> _isDemoInstaller = new Lazy<bool>(() => false);

        public bool isDemoInstaller
        {
            get
            {
                return _isDemoInstaller.Value;
            }
        }

        public bool isOneClickInstaller
        {
            get
            {
                // Any mode other than Visible, that is Silent or VerySilent, counts as one-click.
                return isDemoInstaller || UserConfigurations.installationMode != UserConfigurations.InstallationMode.Visible;
            }
        }

        /// <summary>
        /// Filled by OnCreated; list order is wizard order.
        /// </summary>
        public List<WizardPage> wizardPages;

        /// <summary>
        /// Set by ResultPage and read when the window closes to decide whether the executable
        /// removes itself.
        /// </summary>
        public bool uninstallationSuccessful = false;

        public MainWindow()
        {
            // instance and DataContext are set before InitializeComponent so XAML bindings resolve
            // to this window from the start.
            instance = this;
            DataContext = this;
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            // OnCreated builds wizardPages, which ShowNextPage needs, and may hide the window for
            // VerySilent runs.
            OnCreated();
            ShowNextPage();
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Adds title-bar menu entries, including one that copies the setup log.
            WindowTitleBarContextHandler.AddMenuItems(
                this,
                new Dictionary<string, Action>()
                {
                    { "" , null },
                    { "Copy installation log" , () => CopyLogToClipboard() }
                }
            );
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged([CallerMemberName] string propertyName = null, object sender = null)
        {
            // Listeners see this window as sender unless another is passed.
            PropertyChanged?.Invoke(sender ?? this, new PropertyChangedEventArgs(propertyName));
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
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Confirmation is asked only while a later page exists. With 3 pages, index 1 prompts
            // because 2 < 3, and the last page closes without asking.
            if (CurrentPageIndex + 1 < this.wizardPages.Count)
            {
                // The default button is No, and answering No cancels the close.
                if (MessageBox.Show(Translations.Strings.WIZARD_MESSAGE_QUIT_CONTENT, Translations.Strings.WIZARD_MESSAGE_QUIT_TITLE, MessageBoxButton.YesNo, MessageBoxImage.Exclamation, MessageBoxResult.No) == MessageBoxResult.No)
                    e.Cancel = true;
            }
        }

        internal void ShowNextPage()
        {
            if (CurrentWizardPage != null)
            {
                // The outgoing page is notified before the scan, and the flag stops the
                // CurrentWizardPage setter from notifying it again.
                CurrentWizardPage.PageWillDisappear();
                PageWillDisappearCalled = true;
            }

            int i = CurrentPageIndex;
            // Scans forward past hidden pages. Running past the last page closes the window, so
            // Next on the final page ends the wizard.
            do
            {
                if (i + 1 < wizardPages.Count)
                    i++;
                else
                {
                    Close();
                    return;
                }
            } while (!wizardPages[i].ShouldShowPage());
            // The current page can refuse the move by returning false from ShowingNextPage; the
            // very first move has no current page and always goes ahead.
            if(CurrentWizardPage == null || CurrentWizardPage.ShowingNextPage(wizardPages[i]))
                CurrentPageIndex = i;
        }

        internal void ShowPreviousPage()
        {
            int i = CurrentPageIndex;
            // Scans backward past hidden pages; if i drops below 0 there is no visible earlier
            // page and nothing changes.
            do
            {
                i--;
            } while (i >= 0 && !wizardPages[i].ShouldShowPage());
            if (i >= 0)
            {
                if(CurrentWizardPage == null || CurrentWizardPage.ShowingPreviousPage(wizardPages[i]))
                {
                    // The outgoing page is notified once, and only when it is really left.
                    CurrentWizardPage.PageWillDisappear();
                    // The flag keeps the CurrentWizardPage setter from notifying the outgoing page
                    // again.
                    PageWillDisappearCalled = true;
                    CurrentPageIndex = i;
                }
            }
        }

        internal void UpdatePage(int index)
        {
            // The default text is restored on every change and swapped for the install text only
            // when the directly following list entry is InstallationProgress. On the last entry
            // Cancel is hidden instead.
            NextButtonText = Translations.Strings.WIZARD_BUTTON_NEXT;
            if (index + 1 < wizardPages.Count)
            {
                if (wizardPages[index + 1].GetType() == typeof(InstallationProgress))
                    NextButtonText = Translations.Strings.WIZARD_BUTTON_NEXT_INSTALL;
            }
            else
                CancelButtonShown = false;
            // Back is disabled when no earlier page is shown.
            BackButtonEnabled = wizardPages.Take(index).Any(x => x.ShouldShowPage());
        }

        private void CopyLogToClipboard()
        {
            // Each log entry is split on newlines and all pieces joined with "\n".
            Clipboard.SetText(string.Join("\n", Logger.setupLog.SelectMany(x => x.Split('\n'))));
        }
    }
}
