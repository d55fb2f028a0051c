/*
 * Prepares the process before the window opens. OnStartup loads saved settings from the registry
 * into UserConfigurations, then reads command-line switches for silent modes and wipe. The
 * constructor hooks assembly resolution, so referenced assemblies and translation resources load
 * from resources embedded in this executable instead of from files beside it.
 */
using DorroVik;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace LansaRa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The key is disposed once loading ends; the values stay in the static
            // UserConfigurations fields that the rest of the program reads.
            using (var key = ZalvonixRegistry.OpenOrCreateZalvonixRegistryKey())
            {
                ZalvonixRegistry.LoadUserConfigurations(key);
            }

            for (int i = 0; i < e.Args.Length; i++)
            {
                // Arguments are lowercased and matched by substring, so "/VERYSILENT" and
                // "-verysilent" both match. "verysilent" is tested before "silent" because it
                // contains "silent" and would otherwise always give Silent. With several switches
                // the last mode wins, e.g. "/silent /verysilent" ends as VerySilent.
                string arg = e.Args[i].ToLowerInvariant();
                if (arg.Contains("verysilent"))
                    UserConfigurations.installationMode = UserConfigurations.InstallationMode.VerySilent;
                else if (arg.Contains("silent"))
                    UserConfigurations.installationMode = UserConfigurations.InstallationMode.Silent;

                else if (arg.Contains("wipe"))
                    UserConfigurations.Wipe = true;
            }

            // This runs after the registry load, so it copies whatever installationDirectory that
            // load left.
            UserConfigurations.uninstallationDirectory = UserConfigurations.installationDirectory;
        }

        public App()
        {
            // Registered in the constructor, which runs before OnStartup, so the first request for
            // an embedded assembly is already covered.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string executingAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            AssemblyName argsAssemblyName = new AssemblyName(args.Name);
            string lang;
            string resourceName;
            // For a satellite request with culture "de", CreateSpecificCulture gives "de-DE" and
            // the name becomes
            // "<exe>.Resources.Assemblies.Translations.de_DE.LansaRa.resources.txt".
            if (argsAssemblyName.Name == "LansaRa.resources")
            {
                lang = CultureInfo.CreateSpecificCulture(argsAssemblyName.CultureName).Name.Replace('-', '_');
                resourceName = executingAssemblyName + ".Resources.Assemblies.Translations." + lang + "." + argsAssemblyName.Name + ".txt";
            }
            else
            {
                // Any other assembly "Foo" maps to "<exe>.Resources.Assemblies.Foo.dll".
                resourceName = executingAssemblyName + ".Resources.Assemblies." + argsAssemblyName.Name + ".dll";
            }

            // A failure while logging is swallowed, so resolution goes on.
            try
            {
                Logger.Log("Requesting Assembly:\n" + argsAssemblyName.ToString() + "\n" + resourceName);
            }
            catch { }
            
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                try
                {
                    // Returning null lets the runtime treat the assembly as not found.
                    if (stream == null || stream.Length==0)
                    {
                        Logger.Log("Warning: Resource Stream is null or empty!");
                        return null;
                    }
                    else
                    {
                        Logger.Log(string.Format("Reading a stream of length {0} for the resource {1}", stream.Length, resourceName));
                    }
                    // The whole resource is read into one byte array and loaded from memory.
                    var block = new byte[stream.Length];
                    stream.Read(block, 0, block.Length);
                    return Assembly.Load(block);
                }
                catch
                {
                    // Any exception while reading or loading also yields null.
                    return null;
                }
            }
        }
    }
}
