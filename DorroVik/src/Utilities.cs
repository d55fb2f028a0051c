using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace DorroVik
{
    public static class Utilities
    {
        /// <summary>
        /// True when a process of that name, or of that executable's name, runs; case is ignored.
        /// </summary>
        public static bool ApplicationRunning(string processName, string exeName)
        {
            return Process.GetProcesses().Any(x => string.Equals(x.ProcessName, processName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(x.ProcessName + ".exe", exeName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Writes the value, unless keepExisting is true and the value exists already.
        /// </summary>
        public static void SetValue(RegistryKey key, string name, object value, bool keepExisting)
        {
            if (keepExisting && key.GetValue(name) != null)
            {
                return;
            }
            key.SetValue(name, value);
        }

        /// <summary>
        /// Copies a resource of this assembly, named by its path below the project with '/' for
        /// '.', to a file; an existing file is kept unless overwrite is true.
        /// </summary>
        public static void CopyEmbeddedResourceToFile(string resourcePath, string targetPath, bool overwrite)
        {
            if (!overwrite && File.Exists(targetPath))
            {
                return;
            }
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream resource = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + resourcePath.Replace('/', '.')))
            using (FileStream file = File.Create(targetPath))
            {
                resource.CopyTo(file);
            }
        }

        /// <summary>
        /// Lower-case hex, as the known hashes are written.
        /// </summary>
        public static string CalculateFileMD5Hash(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream file = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Waits for the task and rethrows its exception as it is.
        /// </summary>
        public static void ExecuteSynchronously(Task task)
        {
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Writes the entry, or every entry under a folder entry, below targetPath. Existing files
        /// are kept unless overwrite is true; with uninstall, each written file is registered for
        /// removal.
        /// </summary>
        public static void ExtractToDirectory(ZipArchiveEntry zipEntry, string targetPath, bool overwrite, bool uninstall)
        {
            string folder = zipEntry.FullName.Substring(0, zipEntry.FullName.Length - zipEntry.Name.Length);
            foreach (var entry in zipEntry.Archive.Entries.Where(x => x.Name != "" && (zipEntry.Name == "" ? x.FullName.StartsWith(folder) : x == zipEntry)))
            {
                string path = Path.Combine(targetPath, entry.FullName.Substring(folder.Length));
                if (!overwrite && File.Exists(path))
                {
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                entry.ExtractToFile(path, true);
                if (uninstall)
                {
                    InstallationRegister.Register(path, InstallationRegister.RegisterType.Installation);
                }
            }
        }

        /// <summary>
        /// Deletes the directory with all it holds, read-only files included.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(path, true);
        }

        public static bool IsInternetAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// True when every domain answers over https; an HTTP error status counts as an answer.
        /// </summary>
        public static bool TestServerConnection(List<string> domains)
        {
            return domains.All(domain =>
            {
                try
                {
                    var request = WebRequest.Create("https://" + domain);
                    request.Method = "HEAD";
                    request.Timeout = 10000;
                    using (request.GetResponse())
                    {
                        return true;
                    }
                }
                catch (WebException e)
                {
                    return e.Response != null;
                }
            });
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> key) => source.GroupBy(key).Select(x => x.First());
    }
}
