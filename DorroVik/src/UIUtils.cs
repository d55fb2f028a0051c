using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using DorroVik.Translations;

namespace DorroVik
{
    internal static class UIUtils
    {
        /// <summary>
        /// Returns a list of all children of a wpf element
        /// </summary>
        /// <param name="where">criteria of found elements</param>
        public static List<FrameworkElement> GetChildrenWhere(this FrameworkElement element, Func<FrameworkElement, bool> where, bool recursive = true)
        {
            // A null element gives an empty list rather than throwing, which lets the recursion
            // pass null children straight through.
            if (element == null) return new List<FrameworkElement>();

            int childrenCount = VisualTreeHelper.GetChildrenCount(element);
            // Non-FrameworkElement children stay null here but are still recursed into, where they
            // return an empty list, so their subtrees are not searched.
            var children = new FrameworkElement[childrenCount];
            var foundChildren = new List<FrameworkElement>();

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                children[i] = child;

                // Parents are added before their descendants, and each level is listed before the
                // next: the result is breadth-then-depth by sibling order, not strict document
                // order.
                if (child != null && where(child)) foundChildren.Add(child);
            }

            if (recursive)
            {
                // Only the top-level call passes recursive; the nested call uses the default, so
                // the search always goes to the full depth. Null slots in children are handled by
                // the null check at the start.
                foreach (var child in children) foundChildren.AddRange(GetChildrenWhere(child, where));
            }
            return foundChildren;
        }

        // Request the installer to wait until the user has closed Excel
        /// <summary>
        /// Returns true if Excel is closed. Otherwise user will be repeatedly asked to close it until he does or until he presses "cancel" in the dialog.
        /// </summary>
        /// <returns>
        /// true if the installer should continue, false otherwise</returns>
        public static bool RequestExcelStop()
        {
            // The check runs again after every OK, so the dialog keeps coming back while any
            // matching process is still alive. Cancel or closing the dialog stops the loop.
            while (Utilities.ApplicationRunning("EXCEL", "EXCEL.EXE"))
            {
                var response = MessageBox.Show(Strings.ERROR_EXCEL_RUNNING_CONTENT, Strings.ERROR_EXCEL_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                if (response != MessageBoxResult.OK) return false;
            }
            return true;
        }

        // Request the installer to wait until the user has closed Word
        /// <summary>
        /// Returns true if Word is closed. Otherwise user will be repeatedly asked to close it until he does or until he presses "cancel" in the dialog.
        /// </summary>
        /// <returns>
        /// true if the installer should continue, false otherwise</returns>
        public static bool RequestWordStop()
        {
            while (Utilities.ApplicationRunning("WINWORD", "WINWORD.EXE"))
            {
                var response = MessageBox.Show(Strings.ERROR_WORD_RUNNING_CONTENT, Strings.ERROR_WORD_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                if (response != MessageBoxResult.OK) return false;
            }
            return true;
        }

        // Request the installer to wait until the user has closed Powerpoint
        /// <summary>
        /// Returns true if Powerpoint is closed. Otherwise user will be repeatedly asked to close it until he does or until he presses "cancel" in the dialog.
        /// </summary>
        /// <returns>
        /// true if the installer should continue, false otherwise</returns>
        public static bool RequestPowerpointStop()
        {
            while (Utilities.ApplicationRunning("POWERPNT", "POWERPNT.EXE"))
            {
                var response = MessageBox.Show(Strings.ERROR_POWERPOINT_RUNNING_CONTENT, Strings.ERROR_POWERPOINT_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                if (response != MessageBoxResult.OK) return false;
            }
            return true;
        }

        /// <summary>
        /// Notifies user if they are about to overwrite an existing connections file. 
        /// user will be notified if a connections file exist, ExcelAddin is selected and "Not overwriting connections file" is not selected in the installation configurations.
        /// </summary>
        /// <returns>
        /// true if the installation should continue, false if the user rejected</returns>
        public static bool NotifyConnectionsOverwrite()
        {
            var Selected = Config.availableClientComponents.First(x => x.Name == "ExcelAddin").Selected;
            // The short-circuit order matters: the dialog is shown only when the add-in is
            // selected and overwriting is configured. Otherwise the method returns true without
            // asking. First throws if no component named "ExcelAddin" exists.
            return !(Selected && UserConfigurations.ShouldOverwriteConnectionsFile && MessageBox.Show(Strings.WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_CONTENT, Strings.WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel);
        }

        public static bool NotifyExcelOverwrite()
        {
            // This fails only when no trial is recorded and the Excel add-in directory already
            // holds an install. The user can only acknowledge the dialog, not override it.
            if (!ZalvonixRegistry.IsTrialInstalled() && ExcelAddinRegister.IsAddinInstalled(ExcelAddinRegister.ProductDirectoryType.ExcelAddin))
            {
                MessageBox.Show(Strings.ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_CONTENT, Strings.ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This always returns false, so callers can write "return NotifyNoTrialId();" to abort
        /// after showing the error.
        /// </summary>
        public static bool NotifyNoTrialId()
        {
            MessageBox.Show(Strings.ERROR_INSTALLATION_TRIAL_NO_ID_CONTENT, Strings.ERROR_INSTALLATION_TRIAL_NO_ID_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }
    }
}
