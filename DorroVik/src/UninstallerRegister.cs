using Microsoft.Win32;
using System.IO;

namespace DorroVik
{
    internal static class UninstallerRegister
    {
        /// <summary>
        /// The Windows uninstall entry under Config.ProductGuid, the key that the uninstaller
        /// deletes when it is done.
        /// </summary>
        public static void RegisterUninstaller(string uninstallerPath)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + Config.ProductGuid))
            {
                key.SetValue("DisplayName", Config.defaultInstallationDirectoryName);
                key.SetValue("UninstallString", "\"" + uninstallerPath + "\"");
                key.SetValue("InstallLocation", Path.GetDirectoryName(uninstallerPath));
                key.SetValue("Publisher", "Zalvonix");
            }
        }
    }
}
