/*
 * Startup code for a WPF application. The constructor registers a handler that serves missing
 * assemblies from resources embedded in this executable. OnStartup then exits if another process
 * with the same name is running, loads the static configuration and the user configuration stored
 * in the registry, and applies command-line switches on top of those stored values. Finally it
 * copies the install directory into the uninstall directory and calls ConfigParser.UpdateConfig so
 * the final settings take effect.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;


namespace DorroVik
{
    public partial class App : Application
    {
        public App()
        {
            // Registered in the constructor so the handler is already in place when startup code
            // first touches an assembly that is not shipped beside the executable.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        //Reference Assemblies only as byte-arrays to avoid config and publish issues
        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var ns = Assembly.GetExecutingAssembly().GetName().Name;

            var requestedAssembly = new AssemblyName(args.Name);

            string assemblyResourcePath;
            if (requestedAssembly.Name == "DorroVik.resources")
            {
                // Satellite resource requests are mapped to a specific culture with dashes turned
                // into underscores; for example a neutral "de" becomes "de-DE" and then "de_DE",
                // giving "...Translations.de_DE.DorroVik.resources.txt".
                var localeTag = System.Globalization.CultureInfo.CreateSpecificCulture(requestedAssembly.CultureName).Name.Replace('-', '_');
                assemblyResourcePath = $"{ns}.Resources.Assemblies.Translations.{localeTag}.{requestedAssembly.Name}.txt";
            }
            else
            {
                // Any other assembly name maps directly to an embedded .dll, e.g. "Foo.Bar"
                // becomes "{ns}.Resources.Assemblies.Foo.Bar.dll".
                assemblyResourcePath = $"{ns}.Resources.Assemblies.{requestedAssembly.Name}.dll";
            }

            // The logging call is wrapped so that a logging failure cannot stop the assembly from
            // being resolved.
            try
            {
                Logger.Log($"Requesting Assembly:\n{requestedAssembly.ToString()}\n{assemblyResourcePath}");
            }
            catch { }

            using (var assemblyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyResourcePath))
            {
                try
                {
                    // Returning null tells the runtime that this handler could not supply the
                    // assembly, so the normal load failure follows.
                    if (assemblyStream == null || assemblyStream.Length == 0)
                    {
                        Logger.Log("Warning: Resource Stream is null or empty!");
                        return null;
                    }
                    Logger.Log($"Reading a stream of length {assemblyStream.Length} for the resource {assemblyResourcePath}");
                    byte[] dllByteArray = new byte[assemblyStream.Length];
                    assemblyStream.Read(dllByteArray, 0, dllByteArray.Length);

                    // The assembly is loaded from the byte array rather than from a file path.
                    return System.Reflection.Assembly.Load(dllByteArray);
                }
                catch
                {
                    // Any failure while reading or loading is also reported to the runtime as
                    // unresolved.
                    return null;
                }
            }

        }

        /// <summary>
        /// Returns true only when the switch contains the needle and a value follows it. The next
        /// argument is made absolute and stored in target only if the file exists; otherwise an
        /// error is shown. In both cases i is advanced past the value. A false result lets the
        /// caller's else-if chain go on testing the same switch.
        /// </summary>
        private bool CheckFile(System.Windows.StartupEventArgs e, string arg, string needle, string error, int len, ref int i, ref string target) {
            if (arg.Contains(needle) && len > (i + 1))
            {
                arg = System.IO.Path.GetFullPath(e.Args[i + 1]);
                if (File.Exists(arg))
                {
                    target = arg;
                }
                else
                {
                    System.Windows.MessageBox.Show(error);
                }
                i++;
                return true;
            }
            return false;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Runs first so a second instance exits before it reads the registry or parses
            // arguments.
            ExitIfNotSingleton();
            base.OnStartup(e);
            ConfigParser.StaticConfig.LoadStaticConfig();
            
            using (Microsoft.Win32.RegistryKey regKey = ZalvonixRegistry.OpenOrCreateZalvonixRegistryKey())
            {
                ZalvonixRegistry.LoadUserConfigurations(regKey);
            }

            {
                var n = e.Args.Length;
                for (int i = 0; i < n; i++) { 
                    // Lower-casing and substring matching make switches case-insensitive and
                    // independent of prefix, so "/Silent" and "-SILENT" both match.
                    var arg = e.Args[i].ToLowerInvariant();
                    if (arg.Contains("stable"))
                    {
                        UserConfigurations.customContainerTag = "stable";
                    }
                    else if (arg.Contains("latest"))
                    {
                        UserConfigurations.customContainerTag = "latest";
                    }
                    else if (arg.Contains("extjs"))
                    {
                        UserConfigurations.customContainerTag = "extjs";
                    }
                    else if (arg.Contains("verysilent"))
                    {
                        // The verysilent branch must stay ahead of the silent branch, because
                        // "verysilent" also contains "silent".
                        UserConfigurations.installationMode = UserConfigurations.InstallationMode.VerySilent;
                    }
                    else if (arg.Contains("silent"))
                    {
                        UserConfigurations.installationMode = UserConfigurations.InstallationMode.Silent;
                    }
                    else if (arg.Contains("noshortcut"))
                    {
                        UserConfigurations.createDesktopShortcut = false;
                    }
                    else if (CheckFile(e, arg, "connectionspath", "The connection file does not exist!", n, ref i, ref UserConfigurations.customConnectionsPath))
                    {
                        // we have already got it
                    }
                    else if (CheckFile(e, arg, "cert", "The targeted certificate file does not exist, it will be ignored", n, ref i, ref UserConfigurations.customCertificatePath))
                    {
                        // we have already got it
                    }
                    else if (CheckFile(e, arg, "sourceexceladdin", "The targeted Excel-Addin Sourcefile does not exist, it will be ignored", n, ref i, ref UserConfigurations.customSourceExcelAddinPath))
                    {
                        // we have already got it
                    }
                    else if (CheckFile(e, arg, "sourceofficeaddin", "The targeted Office-Addin Sourcefile does not exist, it will be ignored", n, ref i, ref UserConfigurations.customSourceOfficeAddinPath))
                    {
                        // we have already got it
                    }
                    else if ((arg.Contains("installationpath") && n > (i + 1)))
                    {
                        // When the append-name setting is on, the given directory must already
                        // exist, and the default folder name is appended to it (e.g. "D:\Tools"
                        // becomes "D:\Tools\<name>"). When the setting is off, the path is used as
                        // given without an existence check.
                        arg = System.IO.Path.GetFullPath(e.Args[i + 1]);
                        if (Config.defaultInstallationDirectoryAppendName)
                        {
                            if (Directory.Exists(arg))
                            {
                                UserConfigurations.installationDirectory = System.IO.Path.Combine(arg, Config.defaultInstallationDirectoryName);
                            }
                            else
                            {
                                MessageBox.Show("The targeted installation directory does not exist, it will be ignored");
                            }
                        }
                        else
                        {
                            UserConfigurations.installationDirectory = arg;
                        }
                        // Skips the consumed value argument, even when the directory was rejected.
                        i++;
                    }
                }
            }

            // set the uninstall dir to the install dir, because it differ,
            // when the user enters a custom path
            UserConfigurations.uninstallationDirectory = UserConfigurations.installationDirectory;

            // Overrides the download URL of the component named "ExcelAddin"; First throws if no
            // such component is configured.
            if (UserConfigurations.CustomExcelDownloadUrl != null)
                Config.availableClientComponents.First(x => x.Name == "ExcelAddin").UserDataDownloadUrl = UserConfigurations.CustomExcelDownloadUrl;

            // Called last so the update sees every override from the registry and the command
            // line.
            ConfigParser.UpdateConfig();
        }
        //Make sure only one instance of the setup is running at all times
        private void ExitIfNotSingleton()
        {
            Process proc = Process.GetCurrentProcess();
            // The list includes the current process, so a count above one means another instance
            // is already running.
            if (Process.GetProcesses().Where(p => p.ProcessName == proc.ProcessName).ToList().Count > 1)
            
            {
                Environment.Exit(0);
            }
        }

    }
}
