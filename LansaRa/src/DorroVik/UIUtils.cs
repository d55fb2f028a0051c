/*
 * Extension helper that collects matching elements from the WPF visual tree, plus three prompts
 * that repeat while Excel, Word or PowerPoint is running. Each prompt returns true once the
 * application is no longer detected and false as soon as the user does not press OK.
 */
using LansaRa;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DorroVik
{
    static class UIUtils
    {
        /// <summary>
        /// Results list this level's matches first, then each child's matching descendants in child
        /// order; recursive calls use the default recursive = true.
        /// </summary>
        public static List<FrameworkElement> GetChildrenWhere(this FrameworkElement element, System.Func<FrameworkElement, bool> where, bool recursive = true)
        {
            if (element == null) return new List<FrameworkElement>();
            int childrenCount = VisualTreeHelper.GetChildrenCount(element);
            FrameworkElement[] children = new FrameworkElement[childrenCount];
            List<FrameworkElement> results = new List<FrameworkElement>();
            for (int index = 0; index < childrenCount; index++)
            {
                // Visual children that are not FrameworkElements become null here, fail the check
                // below and give an empty list when recursed into.
                FrameworkElement child = VisualTreeHelper.GetChild(element, index) as FrameworkElement;
                children[index] = child;
                if (child is FrameworkElement && where(child))
                    results.Add(child);
            }
            if (!recursive)
                return results;
            foreach (FrameworkElement child in children)
                results.AddRange(child.GetChildrenWhere(where));
            return results;
        }

        public static bool RequestExcelStop()
        {
            // Each OK checks the process again, so the dialog keeps coming back until the
            // application is closed; if it is not running, no dialog appears and the method
            // returns true.
            while (Utilities.ApplicationRunning("EXCEL", "EXCEL.EXE"))
            {
                if (
                    MessageBox.Show(Translations.Strings.ERROR_EXCEL_RUNNING_CONTENT, Translations.Strings.ERROR_EXCEL_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation)
                    != MessageBoxResult.OK
                )
                {
                    return false;
                }
            }
            return true;
        }

        public static bool RequestWordStop()
        {
            // Same loop as the Excel prompt, checking for Word.
            while (Utilities.ApplicationRunning("WINWORD", "WINWORD.EXE"))
            {
                if (
                    MessageBox.Show(Translations.Strings.ERROR_WORD_RUNNING_CONTENT, Translations.Strings.ERROR_WORD_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation)
                    != MessageBoxResult.OK
                )
                {
                    return false;
                }
            }
            return true;
        }

        public static bool RequestPowerpointStop()
        {
            // Same loop as the Excel prompt, checking for PowerPoint.
            while (Utilities.ApplicationRunning("POWERPNT", "POWERPNT.EXE"))
            {
                if (
                    MessageBox.Show(Translations.Strings.ERROR_POWERPOINT_RUNNING_CONTENT, Translations.Strings.ERROR_POWERPOINT_RUNNING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation)
                    != MessageBoxResult.OK
                )
                {
                    return false;
                }
            }
            return true;
        }
    }
}
