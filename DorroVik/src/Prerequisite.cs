/*
 * Models machine requirements with a display name, an installed check and an install step that
 * returns an OptInstallationResult. Manual requirements report Unavailable from Install and leave
 * installing to the user; the Excel check passes when WindowsUtils.getExcelPath finds a path. The
 * Visual C++ runtime check reads a registry flag for its architecture, and its install downloads
 * the redistributable to the temp folder, runs it quietly and maps its exit code to a result.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace DorroVik
{
    /// <summary>
    /// Something a component needs on the machine before it can be installed.
    /// </summary>
    public abstract class Prerequisite
    {
        public string displayName;

        protected Prerequisite(string displayName)
        {
            this.displayName = displayName;
        }

        public abstract bool CheckIfInstalled();

        public abstract OptInstallationResult Install();
    }

    /// <summary>
    /// A prerequisite the user installs himself; the setup cannot install it.
    /// </summary>
    public abstract class ManualPrerequisite : Prerequisite
    {
        protected ManualPrerequisite(string displayName) : base(displayName)
        {
        }

        public override OptInstallationResult Install()
        {
            return OptInstallationResult.Unavailable;
        }
    }

    public class ExcelPrerequisite : ManualPrerequisite
    {
        public ExcelPrerequisite(string displayName) : base(displayName)
        {
        }

        public override bool CheckIfInstalled()
        {
            return WindowsUtils.getExcelPath() != null;
        }
    }

    /// <summary>
    /// The Visual C++ 2015-2019 runtime of one architecture (x86 or x64).
    /// </summary>
    public class VCRedistPrerequisite : Prerequisite
    {
        /// <summary>
        /// Spliced into the registry key, the temp file name and the download URL; for example
        /// "x64" gives vc_redist.x64.exe.
        /// </summary>
        private string architecture;

        public VCRedistPrerequisite(string displayName, string architecture) : base(displayName)
        {
            this.architecture = architecture;
        }

        public override bool CheckIfInstalled()
        {
            // The 32-bit registry view is opened for both architectures, so on 64-bit Windows the
            // x64 key is also read from that view.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey runtimeKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\" + architecture))
            {
                // Equals compares boxed values, so a DWORD of 1 passes, while a missing key, a
                // missing value or any other value fails.
                return runtimeKey != null && Equals(runtimeKey.GetValue("Installed"), 1);
            }
        }

        public override OptInstallationResult Install()
        {
            // The fixed file name means a later run overwrites an earlier download.
            string setupPath = Path.Combine(Path.GetTempPath(), "vc_redist." + architecture + ".exe");
            try
            {
                using (var webClient = new WebClient())
                {
                    webClient.DownloadFile("https://aka.ms/vs/16/release/vc_redist." + architecture + ".exe", setupPath);
                }
                // WaitForExit blocks the calling thread until the setup ends.
                using (Process process = Process.Start(new ProcessStartInfo(setupPath, "/install /quiet /norestart") { UseShellExecute = false, CreateNoWindow = true }))
                {
                    process.WaitForExit();
                    switch (process.ExitCode)
                    {
                        // 1638: a newer version is installed already.
                        case 0:
                        case 1638:
                            return OptInstallationResult.Success;
                        // 3010 is the standard Windows installer code for success with a reboot
                        // required.
                        case 3010:
                            return OptInstallationResult.SuccessRestartNeeded;
                        default:
                            Logger.Log("Installing " + displayName + " failed with exit code " + process.ExitCode);
                            return OptInstallationResult.Failed;
                    }
                }
            }
            catch (Exception e)
            {
                // Download, start or wait errors are logged and returned as Failed rather than
                // thrown.
                Logger.LogError(e);
                return OptInstallationResult.Failed;
            }
        }
    }
}
