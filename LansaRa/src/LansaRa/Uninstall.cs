using DorroVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LansaRa
{
    public static class Uninstall
    {
        /// <summary>
        /// Removes what the uninstallation register lists: files first, then the directories
        /// (entries ending in '\') that are left empty, deepest first. Each removed entry leaves
        /// the register; what can't be deleted, such as the running uninstaller, is skipped.
        /// </summary>
        public static void DeleteInstalledFiles()
        {
            var type = InstallationRegister.RegisterType.Uninstallation;
            var register = InstallationRegister.Get(type);
            // Entries paired with their full paths, so each is taken out under its own name.
            var entries = register.Zip(InstallationRegister.GetFullPaths(type), (entry, path) => new { entry, path }).ToList();
            foreach (var item in entries.Where(x => !x.path.EndsWith("\\")).Concat(entries.Where(x => x.path.EndsWith("\\")).OrderByDescending(x => x.path.Length)))
            {
                string path = item.path;
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    else if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any())
                    {
                        Directory.Delete(path);
                    }
                    if (!File.Exists(path) && !Directory.Exists(path))
                    {
                        register.Remove(item.entry);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Could not delete " + path);
                    Logger.LogError(e);
                }
            }
            InstallationRegister.Save(type);
        }

        /// <summary>
        /// Deletes each file or folder of the list that exists.
        /// </summary>
        public static void DeleteAdditionalFiles(List<string> paths)
        {
            foreach (var path in paths)
            {
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
        }
    }
}
