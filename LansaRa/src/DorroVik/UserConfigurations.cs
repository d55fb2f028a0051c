using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace DorroVik
{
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

        /// <summary>
        /// The trial installer downloads its connections with this ID; set by the static config.
        /// </summary>
        public static string TrialId;

        /// <summary>
        /// A connections file given on the command line replaces the add-in's existing one.
        /// </summary>
        public static bool ShouldOverwriteConnectionsFile => customConnectionsPath != null && File.Exists(ExcelConnectionsFilePath);

        /// <summary>
        /// Set when the installation starts: Update when the Excel add-in's files were there already.
        /// </summary>
        public static OneClickInstallationMode oneClickInstallationMode = OneClickInstallationMode.Fresh;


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

    public enum OneClickInstallationMode { Fresh, Update }
}
