/*
 * Final wizard page that reports whether the installation succeeded and turns the shared wizard
 * buttons into close, open-Excel or troubleshooting actions. PageWillAppear picks one of three
 * outcomes from Installation.failedComponents and from whether the ExcelAddin component was
 * selected. It then fills the bound headline, image and failure-list properties and attaches this
 * page's click handlers. In one-click mode it skips all of that, may open Excel, and closes at
 * once. Closing removes the running executable afterward when it is the updater and the
 * installation and uninstallation directories differ.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DorroVik.Pages
{
    public partial class ResultPage : WizardPage
    {
        #region bindings
        /// <summary>
        /// Each bound property raises PropertyChanged only when its value actually changes, so the
        /// XAML refreshes without redundant notifications.
        /// </summary>
        private string _HeadlineText;
        public string HeadlineText
        {
            get => _HeadlineText;
            set
            {
                if (_HeadlineText != value)
                {
                    _HeadlineText = value;
                    OnPropertyChanged();
                }
            }
        }

        private HorizontalAlignment _HeadlineAlignment;
        public HorizontalAlignment HeadlineAlignment
        {
            get => _HeadlineAlignment;
            set
            {
                if (_HeadlineAlignment != value)
                {
                    _HeadlineAlignment = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _FailedComponentListVisible;
        public bool FailedComponentListVisible
        {
            get => _FailedComponentListVisible;
            set
            {
                if (_FailedComponentListVisible != value)
                {
                    _FailedComponentListVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _SuccessImageVisible;
        public bool SuccessImageVisible
        {
            get => _SuccessImageVisible;
            set
            {
                if (_SuccessImageVisible != value)
                {
                    _SuccessImageVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _FailedComponentList;
        public string FailedComponentList
        {
            get => _FailedComponentList;
            set
            {
                if (_FailedComponentList != value)
                {
                    _FailedComponentList = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion bindings

        /// <summary>
        /// Success means the add-in component was selected, which enables the open-Excel call to
        /// action; SuccessNoCTA means everything installed but there is nothing to open.
        /// </summary>
        enum PageResult
        {
            Success,
            SuccessNoCTA,
            Failed
        }

        public override string PageTitle { get => string.Empty; }

        private PageResult result;
        /// <summary>
        /// The selected ExcelAddin component, or null; OpenCTA does nothing while it is null.
        /// </summary>
        private Component ctaComponent;
        /// <summary>
        /// Guards SuccessImage_AnimationLoaded so the animation is replayed only after
        /// PageWillAppear has run.
        /// </summary>
        private bool pageHasAppeared = false;

        public ResultPage()
        {
            InitializeComponent();
        }

        public override void PageWillAppear()
        {
            ctaComponent = UserConfigurations.selectedClientComponents.FirstOrDefault(x => x.Name == "ExcelAddin");

            if (MainWindow.instance.isOneClickInstaller)
            {
                if (UserConfigurations.oneClickInstallationMode == OneClickInstallationMode.Fresh)
                {
                    // Only a fresh one-click installation opens Excel; other one-click modes close
                    // without launching it.
                    OpenCTA();
                }

                CloseWizard();

                return;
            }

            // Any failed component takes precedence over the add-in check; for example, one
            // failure with ExcelAddin selected still gives Failed.
            if (Installation.failedComponents.Count > 0)
            {
                result = PageResult.Failed;
            }
            else
            {
                result = ctaComponent != null ? PageResult.Success : PageResult.SuccessNoCTA;
            }

            MainWindow wizard = MainWindow.instance;

            if (result != PageResult.Failed)
            {
                HeadlineText = Translations.Strings.PAGE_RESULT_SUCCESSFUL_TITLE;
                HeadlineAlignment = HorizontalAlignment.Center;
                SuccessImageVisible = true;
                FailedComponentListVisible = false;

                if (result == PageResult.Success)
                {
                    wizard.NextButtonText = Translations.Strings.PAGE_RESULT_SUCCESSFUL_OPEN_CLOSE_EXCEL;
                    wizard.BackButtonText = Translations.Strings.PAGE_RESULT_SUCCESSFUL_CLOSE;
                    wizard.BackButtonEnabled = true;
                    // The wizard's default back handler is detached so the back button closes
                    // instead of navigating, and the next button gets this page's handler in
                    // addition to any handler it already has.
                    wizard.BackButton.Click -= wizard.BackButton_Click;
                    wizard.BackButton.Click += CloseButtonClick;
                    wizard.NextButton.Click += CTAButtonClick;
                }
                else if (result == PageResult.SuccessNoCTA)
                {
                    wizard.NextButtonText = Translations.Strings.PAGE_RESULT_SUCCESSFUL_CLOSE;
                    // With no call to action, the back button is hidden and the next button
                    // carries the close label.
                    wizard.BackButtonShown = false;
                }
            }
            else
            {
                HeadlineText = Translations.Strings.PAGE_RESULT_UNSUCCESSFUL_TITLE;
                HeadlineAlignment = HorizontalAlignment.Left;
                SuccessImageVisible = false;
                FailedComponentListVisible = true;
                // Example: two failed components shown as A and B become the two lines "• A" and
                // "• B".
                FailedComponentList = string.Join("\n", Installation.failedComponents.Select(x => "• " + x.DisplayName).ToArray());
                wizard.NextButtonText = Translations.Strings.PAGE_RESULT_UNSUCCESSFUL_TICKET_CLOSE;
                wizard.BackButtonText = Translations.Strings.PAGE_RESULT_UNSUCCESSFUL_CLOSE;
                wizard.BackButtonEnabled = true;
                wizard.BackButton.Click -= wizard.BackButton_Click;
                wizard.BackButton.Click += CloseButtonClick;
                wizard.NextButton.Click += TroubleshootingButtonClick;
            }

            pageHasAppeared = true;
            // The null-conditional Play copes with a controller that is not available yet;
            // SuccessImage_AnimationLoaded starts playback once the GIF loads.
            WpfAnimatedGif.ImageAnimationController resultImageAnimator = WpfAnimatedGif.ImageBehavior.GetAnimationController(SuccessImage);
            resultImageAnimator?.Play();
        }

        private void TroubleshootingButtonClick(object sender, RoutedEventArgs e)
        {
            // Opens the troubleshooting web page through the shell.
            Process.Start("https://support.example/suite/redirector.php?id=36");
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            CloseWizard();
        }

        private void CTAButtonClick(object sender, RoutedEventArgs e)
        {
            OpenCTA();

            CloseWizard();
        }

        private void CloseWizard()
        {
            // Self-deletion happens only when the running executable's file name matches the
            // updater name and the installation and uninstallation directories differ.
            if (Path.GetFileName(Assembly.GetEntryAssembly().Location) == Config.updaterFileName && UserConfigurations.installationDirectory != UserConfigurations.uninstallationDirectory)
            {
                DeleteSelf();
            }

            MainWindow.instance.Close();
        }

        private void DeleteSelf()
        {
            // A running executable cannot delete its own file, so a hidden cmd waits about three
            // seconds through choice's default-answer timeout and then deletes the file, which
            // gives the window time to close first.
            Process.Start(new ProcessStartInfo()
            {
                Arguments = "/C choice /C Y /N /D Y /T 3 & Del \"" + Assembly.GetEntryAssembly().Location + "\"",
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            });
        }

        private void OpenCTA()
        {
            if (ctaComponent != null)
            {
                if (ctaComponent.Name == "ExcelAddin")
                {
                    Process process = null;
                    try
                    {
                        process = new Process();
                        process.StartInfo.FileName = "Excel.exe";
                        process.StartInfo.Verb = "open";
                        // The demo installer opens Excel with the demo workbook, but only if that
                        // file exists; otherwise Excel starts without arguments.
                        if (MainWindow.instance.isDemoInstaller && File.Exists(Config.ExcelDemoFilePath))
                        {
                            process.StartInfo.Arguments = $"\"{Config.ExcelDemoFilePath}\"";
                        }
                        process.Start();
                        // Disposing releases only the Process object; the Excel instance that was
                        // started keeps running.
                        process.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // If Excel is missing or fails to start, the error is logged and
                        // swallowed, so closing the wizard still proceeds.
                        Logger.LogError(ex, 0);
                    }
                }
            }
        }

        private void SuccessImage_AnimationLoaded(object sender, RoutedEventArgs e)
        {
            // Load events that arrive before PageWillAppear are ignored. Later ones queue Play
            // through Task.Run, so it runs in a separate dispatcher call rather than inside the
            // load event.
            if (!pageHasAppeared) return;
            Image resultImage = sender as Image;
            Task.Run(() =>
            {
                // This fixes an issue where the WpfAnimatedGif animated too fast on a second launch of the setup in the same session.
                MainWindow.instance.Dispatcher.Invoke(() => WpfAnimatedGif.ImageBehavior.GetAnimationController(resultImage).Play());
            });
        }
    }
}
