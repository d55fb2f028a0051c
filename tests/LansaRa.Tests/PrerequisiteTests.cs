/*
 * Checks that the ExcelAddin prerequisites detect installation from keys in the 32-bit view of
 * HKLM. The test creates those keys and removes them in finally. It needs write access to that
 * hive.
 */
using DorroVik;
using Microsoft.Win32;
using System.Linq;
using Xunit;

namespace LansaRa.Tests
{
    public class PrerequisiteTests
    {
        private const string RuntimesPath = "SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes";
        private const string AppPaths = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\excel.exe";

        [Fact]
        public void PrerequisitesAreFoundFromTheRegistry()
        {
            var prerequisites = Config.availableClientComponents.First(x => x.Name == "ExcelAddin").prerequisites;
            var excel = prerequisites.OfType<ManualPrerequisite>().Single();
            // The last VC redistributable entry is the one read from the x64 subkey. The first one
            // stays uninstalled at the end, because only x64 is created.
            var x64 = prerequisites.OfType<VCRedistPrerequisite>().Last();
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            try
            {
                // Assumes neither key exists on the machine beforehand.
                Assert.False(excel.CheckIfInstalled());
                Assert.False(x64.CheckIfInstalled());

                baseKey.CreateSubKey(AppPaths).SetValue("Path", "C:\\Office\\");
                // An Installed value of 0 does not count as installed.
                baseKey.CreateSubKey(RuntimesPath + "\\x64").SetValue("Installed", 0);
                Assert.True(excel.CheckIfInstalled());
                Assert.False(x64.CheckIfInstalled());

                baseKey.CreateSubKey(RuntimesPath + "\\x64").SetValue("Installed", 1);
                Assert.True(x64.CheckIfInstalled());
                Assert.False(prerequisites.OfType<VCRedistPrerequisite>().First().CheckIfInstalled());
            }
            finally
            {
                // With false, a key that is already gone causes no exception.
                baseKey.DeleteSubKeyTree(AppPaths, false);
                baseKey.DeleteSubKeyTree(RuntimesPath, false);
            }
        }
    }
}
