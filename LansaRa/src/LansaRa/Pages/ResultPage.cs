/*
 * Final wizard page. Its appearance marks the uninstall successful, changes Next into a close
 * button, and closes the window at once for one-click runs.
 */
using DorroVik;
using DorroVik.Pages;
using LansaRa.Translations;
using System.Windows.Controls;

namespace LansaRa.Pages
{
    /// <summary>
    /// Interaction logic for ResultPage.xaml
    /// </summary>
    public partial class ResultPage : WizardPage
    {
        public override string PageTitle
        {
            get
            {
                return Strings.PAGE_UNINSTALLATION_RESULT_TITLE;
            }
        }

        public ResultPage() : base()
        {
            InitializeComponent();
        }

        public override void PageWillAppear()
        {
            MainWindow.instance.NextButtonText = Strings.PAGE_RESULT_SUCCESSFUL_CLOSE;
            // Closing the window later then calls DeleteSelf.
            MainWindow.instance.uninstallationSuccessful = true;
            if (MainWindow.instance.isOneClickInstaller)
            {
                // This is the last page, so Window_Closing asks no quit question.
                MainWindow.instance.Close();
                return;
            }
        }
    }
}
