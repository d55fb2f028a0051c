/*
 * Welcome page of the wizard; it is skipped whenever the installer runs in one-click mode.
 */
namespace DorroVik.Pages
{
    public partial class StartPage : WizardPage
    {
        public override string PageTitle { get => Translations.Strings.PAGE_START_TITLE; }

        public StartPage()
        {
            InitializeComponent();
        }

        public override bool ShouldShowPage()
        {
            return !MainWindow.instance.isOneClickInstaller;
        }
    }
}
