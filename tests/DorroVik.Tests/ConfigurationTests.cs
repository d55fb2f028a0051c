/*
 * xUnit tests that drive the configuration parser, the registry savers and the add-in registrars,
 * then check the static settings and real registry keys they change. Every test changes static
 * state in UserConfigurations or Config, or writes to the live registry, and undoes it in a
 * finally block so that later tests start from the defaults again.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DorroVik.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void StaticConfigSetsUserConfigurationsAndTheTagFillsTheDownloadUrls()
        {
            string configPath = Path.GetTempFileName();
            // The unknown NoSuchSetting key is in the file, so the test passes only if loading
            // does not throw on it.
            File.WriteAllText(configPath, "{ \"TrialId\": \"T-42\", \"installationMode\": \"Silent\", \"AllUsers\": false, \"NoSuchSetting\": 1 }");
            // The URLs are saved before UpdateConfig rewrites them in place, so the finally block
            // can restore the template with its {tag} placeholder.
            var urls = Config.availableClientComponents.Select(x => x.UserDataDownloadUrl).ToList();
            try
            {
                ConfigParser.StaticConfig.LoadStaticConfig(configPath);
                Assert.Equal("T-42", UserConfigurations.TrialId);
                Assert.Equal(UserConfigurations.InstallationMode.Silent, UserConfigurations.installationMode);
                Assert.False(UserConfigurations.AllUsers);

                // With no custom tag set, the first URL's {tag} is expected to become "stable",
                // while the second URL has no placeholder and must come through unchanged.
                Config.availableClientComponents[1].UserDataDownloadUrl = "https://example.invalid/custom.zip";
                ConfigParser.UpdateConfig();
                Assert.Equal(urls[0].Replace("{tag}", "stable"), Config.availableClientComponents[0].UserDataDownloadUrl);
                Assert.Equal("https://example.invalid/custom.zip", Config.availableClientComponents[1].UserDataDownloadUrl);
            }
            finally
            {
                File.Delete(configPath);
                UserConfigurations.TrialId = null;
                UserConfigurations.installationMode = UserConfigurations.InstallationMode.Visible;
                UserConfigurations.AllUsers = true;
                for (int i = 0; i < urls.Count; i++)
                    Config.availableClientComponents[i].UserDataDownloadUrl = urls[i];
            }
        }

        [Fact]
        public void TheChosenReleaseChannelNamesTheDownload()
        {
            var component = Config.availableClientComponents[0];
            string url = component.UserDataDownloadUrl;
            // With customContainerTag set, its value replaces {tag} in the URL instead of
            // "stable".
            UserConfigurations.customContainerTag = "latest";
            try
            {
                ConfigParser.UpdateConfig();
                Assert.Equal(url.Replace("{tag}", "latest"), component.UserDataDownloadUrl);
            }
            finally
            {
                // Resetting the tag to null and restoring the URL returns the default channel and
                // the placeholder for the other tests.
                UserConfigurations.customContainerTag = null;
                component.UserDataDownloadUrl = url;
            }
        }

        [Fact]
        public void ChosenSettingsAreKeptInTheRegistryForTheNextRun()
        {
            // A fresh GUID subkey keeps each run apart from others and from real settings.
            string keyPath = "Software\\DorroVikTests\\" + Guid.NewGuid();
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
                {
                    // The stale value is written first, so the assertion below shows that saving a
                    // null PreviousExcelAddinPath removes the value from the key.
                    key.SetValue("PreviousExcelAddinPath", "C:\\Old\\excel-addin");
                    UserConfigurations.installationDirectory = "C:\\New";
                    UserConfigurations.PreviousExcelAddinPath = null;
                    ZalvonixRegistry.SaveUserConfigurations(key);
                    // The directory is reset to the default before loading, so the later assertion
                    // can only pass if the value comes back from the registry.
                    UserConfigurations.installationDirectory = Config.defaultInstallationDirectory;
                    ZalvonixRegistry.LoadUserConfigurations(key);

                    Assert.Equal("C:\\New", UserConfigurations.installationDirectory);
                    Assert.Null(key.GetValue("PreviousExcelAddinPath"));
                }
            }
            finally
            {
                // The false argument makes cleanup skip without throwing when the key is missing.
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
                UserConfigurations.installationDirectory = Config.defaultInstallationDirectory;
            }
        }

        [Fact]
        public void TheUninstallerIsRegisteredWithWindows()
        {
            const string uninstallPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
            try
            {
                string folder = Path.Combine(Path.GetTempPath(), "Zalvonix");
                // The expected UninstallString is the uninstaller path wrapped in quotes, and
                // InstallLocation is its folder.
                UninstallerRegister.RegisterUninstaller(Path.Combine(folder, Config.uninstallerFileName));
                using (var key = Registry.LocalMachine.OpenSubKey(uninstallPath + Config.ProductGuid))
                {
                    Assert.Equal("\"" + Path.Combine(folder, Config.uninstallerFileName) + "\"", key.GetValue("UninstallString"));
                    Assert.Equal(folder, key.GetValue("InstallLocation"));
                    Assert.NotNull(key.GetValue("DisplayName"));
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(uninstallPath + Config.ProductGuid, false);
            }
        }

        [Fact]
        public void AnExcelAddinForAllUsersGetsItsValuesAndPromptsResetInTheDefaultProfile()
        {
            const string defaultXlAddinPath = ".DEFAULT\\Software\\Zalvonix\\Palo\\XlAddin";
            try
            {
                // A leftover form key is planted, so the empty Forms list asserted below shows
                // that the all-users call clears it.
                Registry.Users.CreateSubKey(defaultXlAddinPath + "\\Forms\\ClearCube").Dispose();
                ExcelAddinRegister.CreateExcelRegistryEntries(true);
                using (var key = Registry.Users.OpenSubKey(defaultXlAddinPath))
                {
                    Assert.Equal(1, key.GetValue("Active"));
                    Assert.Equal(new string[0], key.OpenSubKey("Forms").GetSubKeyNames());
                }
                // The all-users call must write only under the default profile and create nothing
                // under the current user.
                Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\Zalvonix\\Palo\\XlAddin"));
            }
            finally
            {
                Registry.Users.DeleteSubKeyTree(".DEFAULT\\Software\\Zalvonix", false);
                // The call also writes a PaloSuite key in the 32-bit view of HKLM, so that key is
                // removed here too.
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).DeleteSubKeyTree("Software\\Zalvonix\\PaloSuite", false);
            }
        }

        [Fact]
        public void TheOfficeAddinAloneGetsItsOfficeRegistryValues()
        {
            const string officeAddinPath = "Software\\Zalvonix\\Palo\\OAddin";
            var excelAddin = Config.availableClientComponents.First(x => x.Name == "ExcelAddin");
            // With the Excel add-in deselected, the Office entries are written alone, and
            // UpdateBookmarks is expected to be the string "False".
            excelAddin.Selected = false;
            try
            {
                ExcelAddinRegister.CreateOfficeRegistryEntries(false);
                using (var key = Registry.CurrentUser.OpenSubKey(officeAddinPath))
                {
                    Assert.Equal(1, key.GetValue("Active"));
                    Assert.Equal("False", key.GetValue("UpdateBookmarks"));
                }
            }
            finally
            {
                // Config components are shared static objects, so the selection is restored for
                // the other tests.
                excelAddin.Selected = true;
                Registry.CurrentUser.DeleteSubKeyTree("Software\\Zalvonix", false);
            }
        }
    }
}
