/*
 * Tests saving, loading and deleting user settings in a fresh HKCU key for each test. Also tests
 * the keep-existing flag of Utilities.SetValue. Wipe is static, so it is reset before and after
 * every test.
 */
using DorroVik;
using Microsoft.Win32;
using System;
using Xunit;

namespace LansaRa.Tests
{
    public class RegistryTests : IDisposable
    {
        /// <summary>
        /// A GUID keeps each test instance's key separate from the others.
        /// </summary>
        private readonly string keyPath = "Software\\LansaRaTests\\" + Guid.NewGuid();
        private readonly RegistryKey key;

        public RegistryTests()
        {
            key = Registry.CurrentUser.CreateSubKey(keyPath);
            UserConfigurations.Wipe = false;
        }

        public void Dispose()
        {
            key.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            UserConfigurations.Wipe = false;
        }

        [Fact]
        public void RemovingStoredSettingsKeepsThoseNotMarkedForUninstallUnlessWiped()
        {
            UserConfigurations.installationDirectory = "C:\\Zalvonix";
            ZalvonixRegistry.SaveUserConfigurations(key);
            // This value is written directly, not through SaveUserConfigurations.
            key.SetValue("CustomExcelDownloadUrl", "https://example.invalid/addin.zip");

            ZalvonixRegistry.DeleteUserConfigurations(key);
            // A delete without Wipe removes the saved settings but leaves CustomExcelDownloadUrl.
            Assert.Equal(new[] { "CustomExcelDownloadUrl" }, key.GetValueNames());

            UserConfigurations.Wipe = true;
            // With Wipe set, that value is removed as well.
            ZalvonixRegistry.DeleteUserConfigurations(key);
            Assert.Empty(key.GetValueNames());
        }

        [Fact]
        public void StoredSettingsRoundTripThroughTheirConverterAndModes()
        {
            UserConfigurations.createDesktopShortcut = false;
            UserConfigurations.installationDirectory = "C:\\Custom";
            UserConfigurations.CustomExcelDownloadUrl = "https://example.invalid/not-saved.zip";
            ZalvonixRegistry.SaveUserConfigurations(key);
            // The boolean is stored as the integer 0.
            Assert.Equal(0, key.GetValue("DesktopShortcut"));
            // Save does not write the download URL, even though it is set.
            Assert.Null(key.GetValue("CustomExcelDownloadUrl"));

            key.SetValue("CustomExcelDownloadUrl", "https://example.invalid/stored.zip");
            UserConfigurations.createDesktopShortcut = true;
            // These values are deliberately different, so the load below must overwrite them with
            // the saved ones.
            UserConfigurations.installationDirectory = null;
            ZalvonixRegistry.LoadUserConfigurations(key);

            Assert.False(UserConfigurations.createDesktopShortcut);
            Assert.Equal("C:\\Custom", UserConfigurations.installationDirectory);
            // Load does read the URL that was stored directly.
            Assert.Equal("https://example.invalid/stored.zip", UserConfigurations.CustomExcelDownloadUrl);
            // Resets the shared statics so other tests start from the usual values.
            UserConfigurations.CustomExcelDownloadUrl = null;
            UserConfigurations.createDesktopShortcut = true;
        }

        [Fact]
        public void SetValueKeepsAnExistingValueOnlyWhenAsked()
        {
            Utilities.SetValue(key, "Threshold", 5000, true);
            // With true, the existing 5000 is kept.
            Utilities.SetValue(key, "Threshold", 1, true);
            Assert.Equal(5000, key.GetValue("Threshold"));
            Utilities.SetValue(key, "Threshold", 1, false);
            Assert.Equal(1, key.GetValue("Threshold"));
        }
    }
}
