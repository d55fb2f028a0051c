/*
 * A wizard page for the install folder, desktop shortcut and all-users options, whose properties
 * read and write the shared UserConfigurations so later steps see the choices. The folder comes
 * from a folder-picker dialog opened by clicking either the text box or the browse button. Before
 * leaving, the page asks the user to stop the Office programs that the selected add-ins need
 * closed, and stays put if any request is refused. One-click installs skip the page.
 */
using DorroVik.Translations;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace DorroVik.Pages
{
    /// <summary>
    /// Interaction logic for InstallDirPage.xaml
    /// </summary>
    public partial class InstallDirPage : WizardPage
    {
        public override string PageTitle => Strings.PAGE_INSTALLDIR_TITLE;

        public string InstallationPath
        {
            get { return UserConfigurations.installationDirectory; }
            set
            {
                if (UserConfigurations.installationDirectory != value)
                {
                    UserConfigurations.installationDirectory = value;
                    OnPropertyChanged(nameof(InstallationPath));
                }
            }
        }

        public bool CreateDesktopShortcut
        {
            get { return UserConfigurations.createDesktopShortcut; }
            set
            {
                if (UserConfigurations.createDesktopShortcut != value)
                {
                    UserConfigurations.createDesktopShortcut = value;
                    OnPropertyChanged(nameof(CreateDesktopShortcut));
                }
            }
        }

        public bool AllUsers
        {
            get { return UserConfigurations.AllUsers; }
            set
            {
                if (UserConfigurations.AllUsers != value)
                {
                    UserConfigurations.AllUsers = value;
                    OnPropertyChanged(nameof(AllUsers));
                }
            }
        }

        public InstallDirPage()
        {
            InitializeComponent();
        }

        public override bool ShouldShowPage()
        {
            // One-click installs never show this page, so its settings keep their configured
            // defaults.
            return !MainWindow.instance.isOneClickInstaller;
        }

        public override bool ShowingNextPage(WizardPage page)
        {
            //if excel shouldbe installed: prompt for force shutdown of excel while processing
            if (Config.availableClientComponents.First(x => x.Name == "ExcelAddin").Selected)
            {
                // Returning false keeps the user on this page; the connection-overwrite notice
                // comes only after Excel has been stopped.
                if (!UIUtils.RequestExcelStop()) return false;
                if (!UIUtils.NotifyConnectionsOverwrite()) return false;
            }

            //if office addin should be installed, prompt for force shutdown of powerpoint/word while processing
            if (Config.availableClientComponents.First(x => x.Name == "OfficeAddin").Selected)
            {
                // Word is asked first; refusing it means PowerPoint is never asked.
                if (!UIUtils.RequestWordStop()) return false;
                if (!UIUtils.RequestPowerpointStop()) return false;
            }
            return true;
        }

        private void BrowseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            OpenBrowseDialog();
        }

        private void InstallationPathTextBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenBrowseDialog();
        }

        private void OpenBrowseDialog()
        {
            // On platforms without the common file dialog, clicking does nothing and the path is
            // unchanged.
            if (!CommonFileDialog.IsPlatformSupported)
            {
                return;
            }

            CommonOpenFileDialog dialog = new CommonOpenFileDialog();

            dialog.IsFolderPicker = true;
            // The dialog opens at the current path; cancelling leaves InstallationPath as it was.
            dialog.InitialDirectory = InstallationPath;

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // Example: if the default name is Foo, picking C:\Apps gives C:\Apps\Foo, while
                // C:\Apps\Foo is kept as picked. This is a plain string-ending test, so C:\MyFoo
                // is also kept as picked.
                if (Config.defaultInstallationDirectoryAppendName && !dialog.FileName.EndsWith(Config.defaultInstallationDirectoryName))
                    InstallationPath = Path.Combine(dialog.FileName, Config.defaultInstallationDirectoryName);
                else InstallationPath = dialog.FileName;
            }
        }
    }
}
