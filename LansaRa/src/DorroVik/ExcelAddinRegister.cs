/*
 * Finds, checks and switches on the spreadsheet and office add-ins during setup. Add-in folders
 * come from two registry locations, and IsAddinInstalled looks in them for the shim DLLs. Enabling
 * runs helper programs from the add-in folder elevated and hidden, and waits for each one to
 * finish. The main one is a ChangeTo32 or ChangeTo64 script chosen by the bitness of the installed
 * Excel; CES.exe also runs first for a component when it is present. CreateExcelRegistryEntries
 * and CreateOfficeRegistryEntries write default add-in settings either for the current user or
 * under the .DEFAULT profile, as allUsers decides, and only when the matching component is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Linq;
using System.Dynamic;
using System.Security.Cryptography;
using System.Globalization;

using LansaRa.Translations;

namespace DorroVik
{
	public static class ExcelAddinRegister
	{
		/// <summary>
		/// Chooses the folder names that findCurrentExcelInstallationPaths probes: "excel-addin"
		/// and "xladdin" for ExcelAddin, and "office-addin" and "oaddin" for any other value.
		/// </summary>
		public enum ProductDirectoryType
		{
			ExcelAddin,
			OfficeAddin
		}
		/// <summary>
		/// Collects existing add-in folders for the given product: first the current layout under
		/// the 64-bit Software\Zalvonix key, then the older layout under the 32-bit PaloSuite key;
		/// the list may be empty or hold both.
		/// </summary>
		internal static List<string> findCurrentExcelInstallationPaths(ProductDirectoryType productDirectoryType)
		{
			List<string> availableAddinPaths = new List<string>();
			using (RegistryKey zalvonixRegKey = ZalvonixRegistry.OpenOrCreateZalvonixRegistryKey())
			{
				// A missing value gives the default "", which skips the probe of the current
				// layout.
				string zalvonixBasePath = zalvonixRegKey.GetValue("InstallationPath", "") as string;
				if (zalvonixBasePath != "")
				{
					string subFolder;
					switch (productDirectoryType)
					{
						case ProductDirectoryType.ExcelAddin:
							subFolder = "excel-addin";
							break;
						default:
							subFolder = "office-addin";
							break;
					}
					var addinPath = Path.Combine(zalvonixBasePath, subFolder);
					// Only folders that exist are added, so a registry value that points at a
					// removed folder adds nothing.
					if (Directory.Exists(addinPath))
					{
						availableAddinPaths.Add(addinPath);
					}
				}
			}
			// The old key can be absent, so reg is checked for null; a using block with a null
			// resource simply disposes nothing.
			using (RegistryKey reg = ZalvonixRegistry.OpenOldZalvonixRegistryKey())
			{
				if (reg != null)
				{
					string zalvonixBasePath = reg.GetValue("PaloSuiteDir", "") as string;
					if (zalvonixBasePath != "")
					{
						string subFolder;
						switch (productDirectoryType)
						{
							case ProductDirectoryType.ExcelAddin:
								subFolder = "xladdin";
								break;
							default:
								subFolder = "oaddin";
								break;
						}
						var addinPath = Path.Combine(zalvonixBasePath, subFolder);
						if (Directory.Exists(addinPath))
						{
							availableAddinPaths.Add(addinPath);
						}
					}
				}
			}

			return availableAddinPaths;
		}
		/// <summary>
		/// Maps the product type to the path saved from a previous installation. Any other enum
		/// value gives null, which enableOldInstallation turns into false.
		/// </summary>
		private static string getOldAddinInstallationPath(ProductDirectoryType productType)
		{
			switch (productType)
			{
				case ProductDirectoryType.ExcelAddin:
					return UserConfigurations.PreviousExcelAddinPath;
				case ProductDirectoryType.OfficeAddin:
					return UserConfigurations.PreviousOfficeAddinPath;
				default:
					return null;
			}
		}
		/// <summary>
		/// Returns false without running anything when path is null or Excel's folder cannot be
		/// found. Any exception thrown while starting or waiting for the script is logged and also
		/// gives false.
		/// </summary>
		public static bool enableOldInstallation(ProductDirectoryType productType, string path)
		{
			if (path == null)
				return false;

			string excelPath = WindowsUtils.getExcelPath();
			if (excelPath == null)
				return false;

			// The script name follows the bitness of excel.exe; for a 64-bit Excel it is
			// path\ChangeTo64.cmd.
			bool excel64Bit = WindowsUtils.is64BitApplication(Path.Combine(excelPath, "excel.exe"));
			string changeToScriptPath = Path.Combine(path, "ChangeTo" + (excel64Bit ? "64" : "32") + ".cmd");
			try
			{
				Process changeTo = Process.Start(new ProcessStartInfo
				{
					FileName = changeToScriptPath,
					Verb = "runas",
					CreateNoWindow = true,
					WindowStyle = ProcessWindowStyle.Hidden,
					ErrorDialog = false,
					WorkingDirectory = path

				});
				// Waiting makes the script finish before shortcuts are made and true is returned.
				// The script's exit code is not checked.
				changeTo.WaitForExit();
			}
			catch (Exception err)
			{
				Logger.LogError(err);
				return false;
			}

			// Only the Excel add-in gets desktop and start menu shortcuts.
			if (productType == ProductDirectoryType.ExcelAddin)
				createOldAddinShortcuts(path);

			return true;
		}
		/// <summary>
		/// Does nothing unless Starter.exe exists. A file named LOCAL in the folder selects the
		/// current user's desktop and start menu; without it, the common all-users folders are
		/// used. Shortcuts are made only when ExcelAddin is among the selected client components,
		/// and their file names come from that component.
		/// </summary>
		private static void createOldAddinShortcuts(string addinPath)
		{
			string starterPath = Path.Combine(addinPath, "Starter.exe");
			string localFilePath = Path.Combine(addinPath, "LOCAL");
			if (!File.Exists(starterPath))
				return;
			bool allUsers = !File.Exists(localFilePath);
			string desktopFolder = allUsers ? Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) : Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			string startMenuFolder = allUsers ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu), Config.startmenuDirectory) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), Config.startmenuDirectory);
			Component excelAddin = UserConfigurations.selectedClientComponents.FirstOrDefault(x => x.Name == "ExcelAddin");
		
			if (excelAddin != null)
			{
				WindowsUtils.CreateShortcut(Path.Combine(desktopFolder, excelAddin.DesktopShortcut), starterPath, Strings.SHORTCUT_DESCRIPTION_EXCEL_ADDIN, null);
				// The product's start menu subfolder may not exist yet, and the shortcut cannot be
				// written without it.
				if (!Directory.Exists(startMenuFolder))
				{
					Directory.CreateDirectory(startMenuFolder);
				}

				WindowsUtils.CreateShortcut(Path.Combine(startMenuFolder, excelAddin.StartmenuShortcut), starterPath, Strings.SHORTCUT_DESCRIPTION_EXCEL_ADDIN, null);
			}
		}
		public static bool enableOldAddinInstallation(ProductDirectoryType productType)
		{
			string path = getOldAddinInstallationPath(productType);
			return enableOldInstallation(productType, path);
		}

		/// <summary>
		/// Returns true as soon as any found folder holds either the 32-bit or the 64-bit shim DLL.
		/// Returns false when no folder is found.
		/// </summary>
		public static bool IsAddinInstalled(ProductDirectoryType productDirectoryType)
		{
			foreach (string availablePath in findCurrentExcelInstallationPaths(productDirectoryType))
			{
				string dllPath = Path.Combine(availablePath, "ZalvonixXlAddinShim.dll");
				string dllPath64 = Path.Combine(availablePath, "ZalvonixXlAddinShim64.dll");
				if (File.Exists(dllPath) || File.Exists(dllPath64))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// If bitness detection throws, the error is logged and the 32-bit script is used. A
		/// CES.exe failure is only logged, but a failure of the ChangeTo script returns false.
		/// After that, an all-users install has its LOCAL marker deleted, because
		/// createOldAddinShortcuts reads that marker as a per-user install.
		/// </summary>
		public static bool EnableMSOfficeComponent(Component component)
		{
			bool is64Bit = false;
			try
			{
				is64Bit = WindowsUtils.isExcel64Bit();
			}
			catch (Exception e)
			{
				Logger.LogError(e);
			}
			string cesPath = Path.Combine(component.InstallationPath, "CES.exe");
			string changeToScriptPath = Path.Combine(component.InstallationPath, "ChangeTo" + (is64Bit ? "64" : "32") + ".cmd");
			if (File.Exists(cesPath))
			{
				try
				{
					using (Process ces = Process.Start(new ProcessStartInfo
					{
						FileName = cesPath,
						Verb = "runas",
						CreateNoWindow = true,
						WindowStyle = ProcessWindowStyle.Hidden,
						ErrorDialog = false,
						WorkingDirectory = component.InstallationPath

					}))
						ces.WaitForExit();
				}
				catch (Exception e)
				{
					Logger.LogError(e);
				}
			}
			// This runs after CES.exe has exited, because CES.exe is waited for inside its using
			// block.
			try
			{
				using (Process changeTo = Process.Start(new ProcessStartInfo
				{
					FileName = changeToScriptPath,
					Verb = "runas",
					CreateNoWindow = true,
					WindowStyle = ProcessWindowStyle.Hidden,
					ErrorDialog = false,
					WorkingDirectory = component.InstallationPath

				}))
					changeTo.WaitForExit();
			}
			catch (Exception e)
			{
				Logger.LogError(e);
				return false;
			}

			try
			{
				string localPath = Path.Combine(component.InstallationPath, "LOCAL");
				// A failed delete is only logged; the method still returns true.
				if (UserConfigurations.AllUsers && File.Exists(localPath))
				{
					File.Delete(localPath);
				}
			}
			catch (Exception e)
			{
				Logger.LogError(e);
			}

			return true;
		}


		// these registry entries are global and not user specific so we cannot use the UserRegistryInformation object
		public static void CreateExcelRegistryEntries(bool allUsers)
		{
			// Both views of LocalMachine are opened. The suite key is written in the 32-bit view,
			// and the ODBC entry is removed from both views.
			RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
			RegistryKey baseKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
			RegistryKey CUbaseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
			RegistryKey Ubase = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Default); // registry values under this key will be shared among all logged in users
			RegistryKey Cbase = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default); // registry values in this key belong to the registered app for a specific file extension

			Component excelAddin = Config.availableClientComponents.FirstOrDefault(x => x.Name == "ExcelAddin");
			if (excelAddin != null && excelAddin.Selected)
			{
				// Current User Registy
				RegistryKey CUManager = CUbaseKey.OpenSubKey("Software\\Zalvonix\\Palo\\Manager", true);
				// With allUsers set, the current-user keys are only opened if they already exist,
				// never created; the .DEFAULT keys are created only when allUsers is set. As a
				// result, the key chosen at 273 exists for the selected mode.
				if (CUManager == null && !allUsers)
					CUManager = CUbaseKey.CreateSubKey("Software\\Zalvonix\\Palo\\Manager");
				RegistryKey UManager = Ubase.OpenSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\Manager", true);
				if (UManager == null && allUsers)
					UManager = Ubase.CreateSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\Manager");

				RegistryKey CUxlAddin = CUbaseKey.OpenSubKey("Software\\Zalvonix\\Palo\\XlAddin", true);
				if (CUxlAddin == null && !allUsers)
					CUxlAddin = CUbaseKey.CreateSubKey("Software\\Zalvonix\\Palo\\XlAddin");
				RegistryKey UxlAddin = Ubase.OpenSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\XlAddin", true);
				if (UxlAddin == null && allUsers)
					UxlAddin = Ubase.CreateSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\XlAddin");

				// Local Machine registry
				RegistryKey suiteKey = baseKey.OpenSubKey("Software\\Zalvonix\\PaloSuite", true);
				if (suiteKey == null)
					suiteKey = baseKey.CreateSubKey("Software\\Zalvonix\\PaloSuite");
				RegistryKey manager = allUsers ? UManager : CUManager;
				RegistryKey xlAddin = allUsers ? UxlAddin : CUxlAddin;

				try
				{
					Utilities.SetValue(suiteKey, "Machine_ID", "3a4ab584e16857df", false);
					if (!allUsers) // seams to be a default for all users
					{
						// Threshold is written only in per-user mode.
						Utilities.SetValue(manager, "Threshold", 5000, true);
					}
					Utilities.SetValue(xlAddin, "Active", 1, false);
					Utilities.SetValue(xlAddin, "ActiveCube", "Sales", allUsers);
					Utilities.SetValue(xlAddin, "ActiveDB", "Demo", allUsers);
					// Uses the current culture's name, for example "de-DE".
					Utilities.SetValue(xlAddin, "ActiveLanguage", CultureInfo.CurrentCulture.Name, allUsers);
					Utilities.SetValue(xlAddin, "LogFilePath", UserConfigurations.logDirectory, false);
					// The value is derived from the log directory, so it differs when
					// UserConfigurations.logDirectory differs.
					Utilities.SetValue(xlAddin, "DisableModeller", GenerateDisableModellerHash(), false);
					Utilities.SetValue(xlAddin, "TemplatePath", UserConfigurations.ZalvonixDocumentsPath, false);
					Utilities.SetValue(xlAddin, "EnableWebDialogPreview", 1, false);
					Utilities.SetValue(xlAddin, "EnableFormulaValidation", 1, false);
					Utilities.SetValue(xlAddin, "ExcelPath", "EXCEL.EXE", true);
					Utilities.SetValue(xlAddin, "ShowInfoBox", "True", false);
					Utilities.SetValue(xlAddin, "ActiveConnection", "localhost", allUsers);

					// delete Forms keys (prompts should be active after installation)
					xlAddin.DeleteSubKeyTree("Forms\\ClearCube", false);
					xlAddin.DeleteSubKeyTree("Forms\\ImportWizard", false);
					xlAddin.DeleteSubKeyTree("Forms\\ExportWizard", false);
					xlAddin.DeleteSubKeyTree("Forms\\SVSEditor", false);

                    //Remove wipe DSN, if there
                    baseKey64.DeleteSubKeyTree("SOFTWARE\\ODBC\\ODBC.INI\\DWH_BIKER", false);
                    baseKey.DeleteSubKeyTree("SOFTWARE\\ODBC\\ODBC.INI\\DWH_BIKER", false);
                }
                catch (Exception e)
				{
					Logger.LogError(e);
				}
				// The null-conditional call covers the keys that were not opened for the mode in
				// use, which stay null.
				foreach (RegistryKey key in new[] { CUManager, UManager, CUxlAddin, UxlAddin, suiteKey })
					key?.Dispose();
			}
			// The base keys are disposed whether or not the component was selected.
			foreach (RegistryKey key in new[] { baseKey, baseKey64, CUbaseKey, Ubase, Cbase })
				key.Dispose();
		}

		// these registry entries are global and not user specific so we cannot use the UserRegistryInformation object
		public static void CreateOfficeRegistryEntries(bool allUsers)
		{
			RegistryKey CUbaseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
			RegistryKey Ubase = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Default); // registry values under this key will be shared among all logged in users

			// Office values are written when the OfficeAddin component is selected.
			Component officeAddin = Config.availableClientComponents.FirstOrDefault(x => x.Name == "OfficeAddin");
			if (officeAddin != null && officeAddin.Selected)
			{
				RegistryKey CUoAddin = CUbaseKey.OpenSubKey("Software\\Zalvonix\\Palo\\OAddin", true);
				if (CUoAddin == null && !allUsers)
					CUoAddin = CUbaseKey.CreateSubKey("Software\\Zalvonix\\Palo\\OAddin");
				RegistryKey UoAddin = Ubase.OpenSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\OAddin", true);
				if (UoAddin == null && allUsers)
					UoAddin = Ubase.CreateSubKey(".DEFAULT\\Software\\Zalvonix\\Palo\\OAddin");

				RegistryKey oAddin = allUsers ? UoAddin : CUoAddin;

				try
				{
					oAddin.SetValue("Active", 1);
					oAddin.SetValue("UpdateBookmarks", "False");
				}
				catch (Exception e)
				{
					Logger.LogError(e);
				}
				CUoAddin?.Dispose();
				UoAddin?.Dispose();
			}
			CUbaseKey.Dispose();
			Ubase.Dispose();
		}
				
		/// <summary>
		/// The hash input is the fixed key text followed by the log directory with each backslash
		/// changed to '|'; for example, C:\Logs becomes key + "C:|Logs".
		/// </summary>
		private static string GenerateDisableModellerHash()
		{
			string key = "DISABLE_MODELLER_KEY_PLACEHOLDER";
			string directory = UserConfigurations.logDirectory.Replace('\\', '|');
			return GetMd5Hash(key + directory);
		}
		/// <summary>
		/// Returns 32 lowercase hex characters: MD5 yields 16 bytes, and "x2" writes each byte as
		/// two digits, so 0x0A becomes "0a".
		/// </summary>
		private static string GetMd5Hash(string input)
		{
			using (MD5 md5Hash = MD5.Create())
			{
				// Convert the input string to a byte array and compute the hash.
				byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

				// Create a new Stringbuilder to collect the bytes
				// and create a string.
				System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

				// Loop through each byte of the hashed data 
				// and format each one as a hexadecimal string.
				for (int i = 0; i < data.Length; i++)
				{
					sBuilder.Append(data[i].ToString("x2"));
				}

				// Return the hexadecimal string.
				return sBuilder.ToString();
			}
		}
	}
}
