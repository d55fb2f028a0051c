/*
 * Describes one installable part: names, target file name, download URL, selection flag, shortcut
 * names, its prerequisites and an optional handler whose delegates supply extra package entries
 * and extra uninstall files. A new component starts selected, and its installation path is derived
 * from the current installation directory on each read.
 */
using System;
using System.Collections.Generic;

namespace DorroVik
{
    /// <summary>
    /// An installable part of the suite. Its file is placed under the chosen installation
    /// directory.
    /// </summary>
    public class Component
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string FileName { get; set; }
        public string UserDataDownloadUrl { get; set; }
        public bool Selected { get; set; }
        public bool alwaysOverwriteUserdata { get; set; }
        public string DesktopShortcut { get; set; }
        public string StartmenuShortcut { get; set; }

        /// <summary>
        /// Starts as an empty list, so a component without an initializer has no prerequisites; as
        /// an internal field, an object initializer in this assembly can replace it.
        /// </summary>
        internal List<Prerequisite> prerequisites = new List<Prerequisite>();

        public class CustomInstallationHandler
        {
            /// <summary>
            /// Both delegates stay null until assigned and run only when invoked, so the lists they
            /// return can reflect state at that moment.
            /// </summary>
            public Func<List<CustomComponentEntry>> customComponentsMap = null;
            public Func<List<string>> additionalUninstallFiles = null;

            public class CustomComponentEntry
            {
                public string packageEntry;
                public string targetPath;
                public bool overwrite;
                /// <summary>
                /// Entries are removed on uninstall unless uninstall is set to false.
                /// </summary>
                public bool uninstall = true;
                /// <summary>
                /// By default an entry does not overwrite an existing target and is removed on
                /// uninstall.
                /// </summary>
                public CustomComponentEntry(string packageEntry, string targetPath, bool overwrite = false, bool uninstall = true)
                {
                    this.packageEntry = packageEntry;
                    this.targetPath = targetPath;
                    this.overwrite = overwrite;
                    this.uninstall = uninstall;
                }
            }
        }

        public CustomInstallationHandler customInstallationHandler;

        public Component(string Name, string DisplayName, string FileName, string UserDataDownloadUrl)
        {
            this.Name = Name;
            this.DisplayName = DisplayName;
            this.FileName = FileName;
            this.UserDataDownloadUrl = UserDataDownloadUrl;



            //Defaults
            Selected = true;
        }

        public string InstallationPath
        {
            // Computed on every access, so it reflects an installation directory changed after
            // construction.
            get { return System.IO.Path.Combine(UserConfigurations.installationDirectory, this.FileName); }
        }

        /// <summary>
        /// Returning Name makes lists and logs show the internal name, not DisplayName.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

    }
}
