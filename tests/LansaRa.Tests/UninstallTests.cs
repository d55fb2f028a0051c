/*
 * Tests that uninstalling deletes the files and folders listed in the uninstallation register,
 * plus extra given paths. Also tests that Logger.Log calls from two threads all reach the log
 * file, each thread's lines in order. Each test sets the static directories itself. Dispose
 * removes the temporary folder if a test created it.
 */
using DorroVik;
using LansaRa;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LansaRa.Tests
{
    public class UninstallTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            if (Directory.Exists(directory))
                Directory.Delete(directory, true);
        }

        [Fact]
        public void UninstallingRemovesRegisteredFilesAndEmptiedFoldersAndTheAdditionalFiles()
        {
            // Both directories point to the same folder, so relative register entries resolve
            // inside it.
            UserConfigurations.installationDirectory = UserConfigurations.uninstallationDirectory = directory;
            Directory.CreateDirectory(Path.Combine(directory, "addin", "bin"));
            Directory.CreateDirectory(Path.Combine(directory, "log"));
            Directory.CreateDirectory(UserConfigurations.UninstallationDataDirectory);
            File.WriteAllText(Path.Combine(directory, "addin", "a.dll"), "a");
            File.WriteAllText(Path.Combine(directory, "addin", "bin", "b.dll"), "b");
            File.WriteAllText(Path.Combine(directory, "log", "user.txt"), "not registered");
            // A trailing backslash marks a folder. missing.txt does not exist and must not stop
            // the removal. log\ still holds an unregistered user file.
            File.WriteAllLines(InstallationRegister.RegisterPath(InstallationRegister.RegisterType.Uninstallation),
                new[] { "addin\\", "addin\\bin\\", "addin\\a.dll", "addin\\bin\\b.dll", "log\\", "missing.txt" });
            string shortcut = Path.Combine(directory, "shortcut.lnk");
            string startMenu = Path.Combine(directory, "menu");
            File.WriteAllText(shortcut, "");
            Directory.CreateDirectory(Path.Combine(startMenu, "sub"));

            Uninstall.DeleteInstalledFiles();
            // The list holds a file, a folder with a subfolder, and a path that does not exist.
            // The folder must go despite its subfolder, and the absent path must not throw.
            Uninstall.DeleteAdditionalFiles(new List<string> { shortcut, startMenu, Path.Combine(directory, "absent") });

            // addin is gone because both of its registered files, and so its folders, were
            // removed.
            Assert.False(Directory.Exists(Path.Combine(directory, "addin")));
            Assert.True(File.Exists(Path.Combine(directory, "log", "user.txt")));
            // The register is rewritten to keep only the entry still on disk. log\ stays because
            // user.txt remains inside it.
            Assert.Equal(new[] { "log\\" }, File.ReadAllLines(InstallationRegister.RegisterPath(InstallationRegister.RegisterType.Uninstallation)));
            Assert.False(File.Exists(shortcut));
            Assert.False(Directory.Exists(startMenu));
        }

        [Fact]
        public void LogLinesFromThePageAndTheRemovalThreadAreAllWrittenInTheirOrder()
        {
            UserConfigurations.installationDirectory = directory;
            Directory.CreateDirectory(UserConfigurations.logDirectory);
            // 200 lines come from a worker thread while 200 more come from the test thread.
            var removal = Task.Run(() => { for (int i = 0; i < 200; i++) Logger.Log("removal " + i); });
            for (int i = 0; i < 200; i++) Logger.Log("page " + i);
            removal.Wait();
            string[] lines = new string[0];
            // Polls every 100 ms, for up to about 10 seconds, until all 400 lines appear. This
            // allows writes to land after Log returns.
            for (int wait = 0; wait < 100 && lines.Length < 400; wait++)
            {
                Thread.Sleep(100);
                lines = File.ReadAllLines(UserConfigurations.LogFilePath);
            }

            // Substring(22) skips a fixed 22-character prefix on each line. Only each source's own
            // order is checked, not how the two sources interleave.
            foreach (var source in new[] { "page ", "removal " })
                Assert.Equal(Enumerable.Range(0, 200).Select(i => source + i), lines.Select(x => x.Substring(22)).Where(x => x.StartsWith(source)));
        }
    }
}
