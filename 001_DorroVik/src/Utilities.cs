using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;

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
    }
}
