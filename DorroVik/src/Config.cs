using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorroVik.Translations;

namespace DorroVik
{
    /// <summary>
    /// Fixed settings of the suite. Values that depend on the user's choices are computed when
    /// read, so reading UserConfigurations never runs into this class's initialisation.
    /// </summary>
    public static class Config
    {
        public static string ProductGuid = "{5E1C2D8A-7B3F-4C61-9A0E-2F4B6D8C1A37}";
        public static string downloadDomain = "download.zalvonix.example";
        public static string defaultInstallationDirectoryName = "Zalvonix Connect";
        public static bool defaultInstallationDirectoryAppendName = true;
        public static string defaultInstallationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), defaultInstallationDirectoryName);
        public static string startmenuDirectory = "Zalvonix";
        public static string uninstallerFileName = "LansaRa.exe";
        public static string updaterFileName = "Updater.exe";
        public static int defaultExceptionRetries = 3;

        public static List<Component> availableClientComponents = new List<Component>
        {
            new Component("ExcelAddin", "Zalvonix Excel AddIn", "excel-addin", "https://" + downloadDomain + "/{tag}/excel-addin.zip")
            {
                DesktopShortcut = "Zalvonix Excel.lnk",
                StartmenuShortcut = "Zalvonix Excel.lnk",
                prerequisites = new List<Prerequisite>
                {
                    new ExcelPrerequisite(Strings.PREREQUISITES_EXCEL),
                    new VCRedistPrerequisite(Strings.PREREQUISITES_VCREDIST_2017_X86, "x86"),
                    new VCRedistPrerequisite(Strings.PREREQUISITES_VCREDIST_2017_X64, "x64")
                }
            },
            new Component("OfficeAddin", "Zalvonix Office AddIn", "office-addin", "https://" + downloadDomain + "/{tag}/office-addin.zip")
        };

        public static string ExcelDemoFilePath => Path.Combine(UserConfigurations.ZalvonixDocumentsPath, "Demo.xlsx");

        /// <summary>
        /// What the installation creates outside its folder: the desktop shortcuts of both the
        /// per-user and the all-users install, and the start menu folder.
        /// </summary>
        public static List<string> additionalUninstallFiles => availableClientComponents.Where(x => x.DesktopShortcut != null)
            .SelectMany(x => new[] { Environment.SpecialFolder.Desktop, Environment.SpecialFolder.CommonDesktopDirectory }.Select(folder => Path.Combine(Environment.GetFolderPath(folder), x.DesktopShortcut)))
            .Concat(new[] { Environment.SpecialFolder.StartMenu, Environment.SpecialFolder.CommonStartMenu }.Select(folder => Path.Combine(Environment.GetFolderPath(folder), startmenuDirectory)))
            .ToList();

        /// <summary>
        /// The user's configuration outside the installation folder, removed only by a wipe.
        /// </summary>
        public static List<string> additionalWipeUninstallFiles => new List<string>
        {
            Path.GetDirectoryName(UserConfigurations.ExcelConnectionsFilePath),
            UserConfigurations.ZalvonixDocumentsPath
        };
    }
}
