// Stand-in for the folder picker of the Microsoft.WindowsAPICodePack-Shell package, which NuGet
// does not serve here: the members that the installer calls, over Windows Forms' FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public abstract class CommonFileDialog
    {
        public static bool IsPlatformSupported => true;

        public string InitialDirectory { get; set; }

        public string FileName { get; protected set; }

        public abstract CommonFileDialogResult ShowDialog();
    }

    /// <summary>
    /// Picks folders only, the one use the installer makes of it.
    /// </summary>
    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public override CommonFileDialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = dialog.SelectedPath;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
