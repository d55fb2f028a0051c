/*
 * Wizard step that shows the license as rich text, relabels the Next button as acceptance, and is
 * skipped for one-click installs.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace DorroVik.Pages
{
    public partial class LicensePage : WizardPage
    {
        public override string PageTitle => Translations.Strings.PAGE_LICENSE_TITLE;

        public LicensePage()
        {
            this.InitializeComponent();

            // The license resource is encoded as UTF-8 and parsed as RTF, so it must contain RTF
            // markup.
            this.LicenseBox.Selection.Load(new MemoryStream(Encoding.UTF8.GetBytes(DorroVik.Resources.LICENSE)), DataFormats.Rtf);
        }

        public override void PageWillAppear()
        {
            MainWindow.instance.NextButtonText = Translations.Strings.WIZARD_BUTTON_NEXT_ACCEPT_LICENSE;
        }

        public override bool ShouldShowPage()
        {
            return !MainWindow.instance.isOneClickInstaller;
        }
    }
}
