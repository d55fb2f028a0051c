/*
 * Keeps two path lists, one for installation and one for uninstallation, each cached in memory and
 * backed by a hidden ".register" file in its data directory. Get loads a list on first use and
 * returns the same list object after that. Register and Remove therefore change the cache, and
 * nothing reaches disk until Save is called. Entries are stored relative to the installation
 * directory where possible, and GetFullPaths joins them back to the matching base directory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace DorroVik
{
	public static class InstallationRegister
	{
		public enum RegisterType
		{
			Installation,
			Uninstallation
		}
		internal static string registerFileName = ".register";
		/// <summary>
		/// Holds the loaded list for each register type; Get fills it on first use.
		/// </summary>
		private static Dictionary<RegisterType, List<string>> buffer = new Dictionary<RegisterType, List<string>>();
		public static string RegisterPath(RegisterType registerType)
		{
			return Path.Combine(registerType == RegisterType.Installation ? UserConfigurations.InstallationDataDirectory : UserConfigurations.UninstallationDataDirectory, registerFileName);
		}
		/// <summary>
		/// Turns slashes into backslashes, then removes the installation directory wherever it
		/// occurs, along with leading backslashes. With installationDirectory "C:\App", the entry
		/// "C:/App/bin/x.dll" becomes "bin\x.dll". Paths outside that directory stay absolute.
		/// </summary>
		private static string CorrectEntryPath(string entryPath)
		{
			string registerPath = entryPath.Replace('/', '\\');

			if (registerPath.Contains(UserConfigurations.installationDirectory))
			{
				registerPath = registerPath.Replace(UserConfigurations.installationDirectory, "").TrimStart(new char[] { '\\' });
			}
			return registerPath;
		}
		/// <summary>
		/// Duplicate entries are ignored, and errors are logged and swallowed.
		/// </summary>
		public static void Register(string entryPath, RegisterType registerType = RegisterType.Installation)
		{
			try
			{
				var installationRegister = Get(registerType);
				string registerPath = CorrectEntryPath(entryPath);
				if (!installationRegister.Contains(registerPath))
				{
					installationRegister.Add(registerPath);
				}
			}
			catch (Exception e)
			{
				Logger.LogError(e);
			}

		}
		public static void Save(RegisterType registerType = RegisterType.Installation)
		{
			try
			{
				string path = RegisterPath(registerType);
				var installationRegister = Get(registerType);
				FileInfo file = new FileInfo(path);
				// The Hidden attribute is cleared first, because .NET refuses to overwrite an
				// existing hidden file and throws UnauthorizedAccessException.
				if (file.Exists)
				{
					file.Attributes = file.Attributes & (~FileAttributes.Hidden);
				}

				File.WriteAllLines(path, installationRegister);

				file.Attributes = File.GetAttributes(path) | FileAttributes.Hidden;

			}
			catch (Exception e)
			{
				Logger.Log("Could not save Installation Register");
				Logger.LogError(e);
			}
		}
		public static List<string> Get(RegisterType registerType)
		{
			try
			{
				// If reading fails, the catch returns a fresh empty list that is not cached, so a
				// later call tries to read the file again.
				if (!buffer.ContainsKey(registerType) || buffer[registerType] == null)
				{
					var path = RegisterPath(registerType);

					if (File.Exists(path))
					{
						buffer.Add(registerType, File.ReadAllLines(path).ToList());
					}
					else
					{
						buffer.Add(registerType, new List<string>());
					}
				}
				return buffer[registerType];
			}
			catch (Exception e)
			{
				Logger.Log("Could not read Installation Register");
				Logger.LogError(e);
				return new List<string>();
			}
		}
		public static List<string> GetFullPaths(RegisterType registerType = RegisterType.Installation)
		{
			var baseDirectory = registerType == RegisterType.Installation ? UserConfigurations.installationDirectory : UserConfigurations.uninstallationDirectory;

			// Rooted entries are kept as they are; relative ones are joined to the directory for
			// the chosen type.
			return Get(registerType).Select(x => Path.IsPathRooted(x) ? x : Path.Combine(baseDirectory, x)).ToList();
		}
		public static void Remove(string entryPath, RegisterType registerType = RegisterType.Installation)
		{
			var installationRegister = Get(registerType);
			string registerPath = CorrectEntryPath(entryPath);
			if (installationRegister.Contains(registerPath))
			{
				installationRegister.Remove(registerPath);
			}
		}
	}
}
