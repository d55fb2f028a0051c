/*
 * Tests that a component archive is extracted into the installation folder and recorded in the
 * installation register, that embedded resources are copied out, and that connection lists are
 * merged. Each test gets a new temporary folder, which both UserConfigurations directories point
 * to, so register paths resolve inside it. Dispose puts both directories back to the Config
 * default. Parallel runs are disabled because these settings are shared static state.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorroVik.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor and Dispose wrap every single
    /// test.
    /// </summary>
    public class InstallationTests : IDisposable
    {
        // A Windows-style path, as the installation register stores its entries relative to it;
        // MONO_IOMAP lets Mono use it.
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()).Replace('/', '\\');

        public InstallationTests()
        {
            Directory.CreateDirectory(directory);
            UserConfigurations.installationDirectory = UserConfigurations.uninstallationDirectory = directory;
        }

        public void Dispose()
        {
            Directory.Delete(directory, true);
            // Restoring the default keeps later tests from using a folder that has just been
            // deleted.
            UserConfigurations.installationDirectory = UserConfigurations.uninstallationDirectory = Config.defaultInstallationDirectory;
        }

        [Fact]
        public void ComponentFilesAreExtractedAndRegisteredForUninstall()
        {
            string zipPath = Path.Combine(directory, "addin.zip");
            using (var archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                // Two files sit under package/, and one sits under a folder that is never
                // extracted. The cert file is also created on disk beforehand, so the test can
                // check that it is not overwritten.
                foreach (var name in new[] { "package/32/addin.dll", "package/64/addin.dll", "other/readme.txt", "cert/client.pem" })
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write("new " + name);
                }
                // Only this folder entry is passed to the extractor. The package/ prefix is
                // stripped, so package/64/addin.dll ends up at InstallationPath\64\addin.dll.
                archive.CreateEntry("package/");
            }
            var component = Config.availableClientComponents.First(x => x.Name == "ExcelAddin");
            Directory.CreateDirectory(UserConfigurations.InstallationDataDirectory);
            Directory.CreateDirectory(Path.Combine(component.InstallationPath, "cert"));
            File.WriteAllText(Path.Combine(component.InstallationPath, "cert", "client.pem"), "user's own");

            using (var archive = ZipFile.OpenRead(zipPath))
            {
                Utilities.ExtractToDirectory(archive.GetEntry("package/"), component.InstallationPath, false, true);
                // This call differs only in its last argument. With false, the existing client.pem
                // keeps its content, as asserted below.
                Utilities.ExtractToDirectory(archive.GetEntry("cert/client.pem"), Path.Combine(component.InstallationPath, "cert"), false, false);
            }
            InstallationRegister.Save();

            Assert.Equal("new package/64/addin.dll", File.ReadAllText(Path.Combine(component.InstallationPath, "64", "addin.dll")));
            Assert.Equal("user's own", File.ReadAllText(Path.Combine(component.InstallationPath, "cert", "client.pem")));
            Assert.False(File.Exists(Path.Combine(component.InstallationPath, "readme.txt")));
            // The register lists only the two package DLLs, relative to the installation folder
            // and with backslashes. It lists neither the kept cert file nor the unextracted
            // readme.
            Assert.Equal(new[] { "excel-addin\\32\\addin.dll", "excel-addin\\64\\addin.dll" }, File.ReadAllLines(InstallationRegister.RegisterPath(InstallationRegister.RegisterType.Installation)));
            // GetFullPaths must turn every registered entry back into a file that exists.
            Assert.All(InstallationRegister.GetFullPaths(), path => Assert.True(File.Exists(path), path));
        }

        [Fact]
        public void EmbeddedTemplateAndUninstallerAreProvided()
        {
            string template = Path.Combine(directory, "connections.json");
            string uninstaller = Path.Combine(directory, Config.uninstallerFileName);
            Utilities.CopyEmbeddedResourceToFile("Resources/Templates/connections.json", template, true);
            Utilities.CopyEmbeddedResourceToFile("Resources/Uninstaller/LansaRa.exe", uninstaller, true);

            // The template must be a JSON array whose first element has a Name.
            Assert.NotNull((string)Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(template))[0]["Name"]);
            // The uninstaller resource must load as a managed assembly named LansaRa.
            Assert.Equal("LansaRa", System.Reflection.AssemblyName.GetAssemblyName(uninstaller).Name);

            File.WriteAllText(template, "kept");
            // With false, an existing file is left as it is.
            Utilities.CopyEmbeddedResourceToFile("Resources/Templates/connections.json", template, false);
            Assert.Equal("kept", File.ReadAllText(template));
        }

        [Fact]
        public void ExistingConnectionsAreKeptReplacedByNameAndExtended()
        {
            string existing = "[{\"Name\":\"a\",\"Host\":\"old\"},{\"Name\":\"b\",\"Host\":\"old\"}]";
            string added = "[{\"Name\":\"b\",\"Host\":\"new\"},{\"Name\":\"c\",\"Host\":\"new\"}]";

            var merged = Newtonsoft.Json.Linq.JArray.Parse(ExcelUtils.MergeConnectionStrings(existing, added));

            // Existing entries keep their order. An added entry with the same Name replaces the
            // existing one in place, and new names are appended. So a stays old, b becomes new and
            // c is added.
            Assert.Equal(new[] { "a:old", "b:new", "c:new" }, merged.Select(x => x["Name"] + ":" + x["Host"]));
        }
    }
}
