using IWshRuntimeLibrary;
using Microsoft.Dism;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Data;

namespace DorroVik
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        /// <summary>
        /// A null value maps to true only when the target is bool?; for a plain bool target null
        /// throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(bool))
                return !(bool)value;
            else if (targetType == typeof(bool?))
                return !(bool)(value ?? false);
            else
                throw new InvalidOperationException("The target must be a boolean");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(bool) || targetType == typeof(bool?))
                return !(bool)value;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }
    }

    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // true collapses the element, false shows it; null only counts as false for a
            // Visibility? target.
            if (targetType == typeof(Visibility))
                return (bool)value ? Visibility.Collapsed : Visibility.Visible;
            else if (targetType == typeof(Visibility?))
                return (bool)(value ?? false) ? Visibility.Collapsed : Visibility.Visible;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Collapsed maps back to true; Hidden and Visible both give false.
            if (targetType == typeof(bool) || targetType == typeof(bool?))
                return ((Visibility)(value ?? Visibility.Collapsed)) == Visibility.Collapsed;
            else
                throw new InvalidOperationException("The target must be a boolean");
        }
    }

    class HideIfNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses Hidden rather than Collapsed, so the element keeps its layout space when the
            // value is null.
            return value == null ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Expects three bindings: the value for true, the value for false, and a bool selector at
    /// index 2.
    /// </summary>
    public class BooleanMultiConverter : IMultiValueConverter
    {
        object trueValue;
        object falseValue;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The last pair is stored so ConvertBack can rebuild the inputs; the instance
            // therefore holds state between calls.
            this.trueValue = values[0];
            this.falseValue = values[1];

            if (!(bool)values[2])
                return falseValue;
            else
                return trueValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Uses reference equality, so a boxed value equal to trueValue but a different object
            // gives false.
            return new object[] { trueValue, falseValue, value == trueValue };
        }
    }

    /// <summary>
    /// Static holder of the user's choices; members marked SavePropertyValue carry a stored name, a
    /// converter and a read/write mode.
    /// </summary>
    public static class UserConfigurations
    {
        public static ObservableCollection<Component> selectedComponents = new ObservableCollection<Component>(Config.availableClientComponents);

        public static List<Component> selectedClientComponents => selectedComponents.ToList();

        public static string customContainerTag;
        public static string customConnectionsPath;
        public static string customCertificatePath;
        public static string customSourceExcelAddinPath;
        public static string customSourceOfficeAddinPath;
        [SavePropertyValue(converter: typeof(BoolToIntRegistryConverter))]
        public static bool IsTrial
        {
            // Backed by the IsTrialInstalled field, so both always hold the same value.
            get { return IsTrialInstalled; }
            set { IsTrialInstalled = value; }
        }
        [SavePropertyValue(customName: "DesktopShortcut", converter: typeof(BoolToIntRegistryConverter))]
        public static bool createDesktopShortcut = true;
        [SavePropertyValue(customName: "InstallationPath")]
        public static string installationDirectory = Config.defaultInstallationDirectory;
        public static string uninstallationDirectory = Config.defaultInstallationDirectory;


        /// <summary>
        /// Derived paths follow installationDirectory, so they change whenever it is reassigned.
        /// </summary>
        public static string logDirectory => Path.Combine(installationDirectory, "log");
        public static string LogFilePath => Path.Combine(logDirectory, "Installation.log");

        public static string InstallationDataDirectory => Path.Combine(installationDirectory, ".install");

        public static string UninstallationDataDirectory => Path.Combine(uninstallationDirectory, ".install");
        private static bool _AllUsers = true;

        public static bool AllUsers
        {
            get { return _AllUsers; }
            set
            {
                _AllUsers = value;
            }
        }
        /// <summary>
        /// AllUsers chooses between the shared and the per-user Documents folder.
        /// </summary>
        public static string ZalvonixDocumentsPath => Path.Combine(
                Environment.GetFolderPath(AllUsers ? Environment.SpecialFolder.CommonDocuments : Environment.SpecialFolder.MyDocuments),
                "Zalvonix", "Zalvonix Suite"
            );

        public static string ExcelConnectionsFilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Zalvonix", "xlAddin", "connections.json"
            );

        public static bool updateUserData = false;

        public enum InstallationMode { Visible, Silent, VerySilent }
        public static InstallationMode installationMode = InstallationMode.Visible;


        [SavePropertyValue(mode: SavePropertyValueAttribute.SavePropertyMode.ReadOnly, uninstall: false)]
        public static string CustomExcelDownloadUrl = null;

        public static bool IsTrialInstalled = false;
        public static bool Wipe = false;


        [SavePropertyValue(customName: null, converter: null, mode: SavePropertyValueAttribute.SavePropertyMode.ReadWrite)]
        public static string PreviousExcelAddinPath;

        [SavePropertyValue(customName: null, converter: null, mode: SavePropertyValueAttribute.SavePropertyMode.ReadWrite)]
        public static string PreviousOfficeAddinPath;

        internal class BoolToIntRegistryConverter : SavePropertyValueAttribute.Converter
        {
            public object ReadConverter(object input)
            {
                // Expects a boxed int; any stored value other than 1 reads as false.
                return (int)input == 1;
            }

            public object WriteConverter(object input)
            {
                return (bool)input ? 1 : 0;
            }
        }
    }
}
