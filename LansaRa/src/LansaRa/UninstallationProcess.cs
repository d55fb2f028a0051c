/*
 * Removes the product in three progress steps. First it removes add-in components and user
 * registry values, then the installed files, then it either wipes configuration or re-enables
 * older add-in installations. Start must run first because it stores the progress page the status
 * helpers write to. Status and progress updates go through the window's Dispatcher so they reach
 * the page on the UI thread. DeleteSelf removes the Uninstall registry entry, starts a delayed
 * delete of the executable and exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using DorroVik;
using DorroVik.Pages;
using Microsoft.Win32;

namespace LansaRa
{
	internal static class UninstallationProcess
	{
        private static readonly string installationPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
        private static InstallationProgress installationProgressPage;

        public static void Start()
		{
            // First throws if the wizard has no InstallationProgress page.
            installationProgressPage = MainWindow.instance.wizardPages.OfType<InstallationProgress>().First();
            // Three steps match the three IncreaseInstallationProgress calls below.
            installationProgressPage.NumberOfInstallationSteps = 3;

            SetupStatus(Translations.Strings.UNINSTALLATION_STEP_REMOVING_COMPONENTS);
            RemoveComponents();
            RemoveRegistryKeys();
            IncreaseInstallationProgress();

			SetupStatus(Translations.Strings.UNINSTALLATION_STEP_REMOVING_FILES);
			RemoveFiles();
			IncreaseInstallationProgress();
			// Wipe comes from the "wipe" command-line switch read in App.OnStartup.
			if (UserConfigurations.Wipe)
            {
				SetupStatus(Translations.Strings.UNINSTALLATION_STEP_WIPING);
				RemoveConfigurationFiles();
				RemoveConfigurationRegistryKeys();
			}
            else
            {
				SetupStatus(Translations.Strings.UNINSTALLATION_STEP_REVERTING);
				// Without wipe, older add-in installations are re-enabled for both product
				// directory types.
				ExcelAddinRegister.enableOldAddinInstallation(ExcelAddinRegister.ProductDirectoryType.ExcelAddin);
				ExcelAddinRegister.enableOldAddinInstallation(ExcelAddinRegister.ProductDirectoryType.OfficeAddin);
			}
			IncreaseInstallationProgress();
		}

		private static void RemoveComponents()
		{
			// Only components named "ExcelAddin" or "OfficeAddin" are handled; any other name is
			// ignored.
			foreach (Component comp in Config.availableClientComponents)
			{
				switch (comp.Name)
				{
					case "ExcelAddin":
						RemoveExcelAddin( comp);
						break;
					case "OfficeAddin":
						RemoveOfficeAddin( comp);
						break;
				}
			}
		}

		private static void RemoveExcelAddin( Component component)
		{
			// If the stop request returns false, the component stays registered and the uninstall
			// goes on.
			if (!UIUtils.RequestExcelStop())
				return;
			DisableOfficeComponent(component);
		}

		private static void RemoveOfficeAddin(Component component)
		{
			// RequestPowerpointStop is called only when RequestWordStop returns true.
			if (!UIUtils.RequestWordStop() || !UIUtils.RequestPowerpointStop())
				return;
			DisableOfficeComponent( component);
		}

		private static void DisableOfficeComponent(Component component)
		{
			string componentPath = component.InstallationPath;
			// Both scripts run when present and missing ones are skipped.
			string[] batchPaths =
			{
				Path.Combine( componentPath, "Unregister32.cmd"),
				Path.Combine( componentPath, "Unregister64.cmd")
			};

			try
			{
                foreach (string path in batchPaths)
                {
                    if (File.Exists(path))
                    {
                        // "runas" requests elevation. Each script is waited for, so they run one
                        // after another.
                        ProcessStartInfo info = new ProcessStartInfo()
                        {
                            CreateNoWindow = true,
                            FileName = path,
                            ErrorDialog = false,
                            Verb = "runas",
                            WindowStyle = ProcessWindowStyle.Hidden,
                            WorkingDirectory = componentPath,
                        };
                        using (Process process = Process.Start(info))
                            process.WaitForExit();
                    }
                }
			}
            catch (Exception ex)
			{
				Console.WriteLine("Could not unregister excel addin: " + ex.Message);
			}
		}

        private static void RemoveFiles()
        {
            Uninstall.DeleteInstalledFiles();
            Uninstall.DeleteAdditionalFiles(Config.additionalUninstallFiles);
        }

        private static void RemoveRegistryKeys()
        {
            using (RegistryKey zalvonixKey = ZalvonixRegistry.OpenOrCreateZalvonixRegistryKey())
            {
                ZalvonixRegistry.DeleteUserConfigurations(zalvonixKey);
                // The key is removed only when nothing is left in it after the user configurations
                // are deleted.
                if (zalvonixKey.ValueCount == 0 && zalvonixKey.SubKeyCount == 0)
                {
                    zalvonixKey.DeleteSubKey("", false);
                }
            }
        }

        private static void RemoveConfigurationFiles()
        {
            Uninstall.DeleteAdditionalFiles(Config.additionalWipeUninstallFiles);
        }

        private static void RemoveConfigurationRegistryKeys()
        {
            // Both the current user's tree and the .DEFAULT user's tree are deleted; passing false
            // means a missing tree does not throw.
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            using (RegistryKey defaultUserKey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Default))
            {
                defaultUserKey.DeleteSubKeyTree(@".DEFAULT\Software\Zalvonix", false);
                key.DeleteSubKeyTree(@"SOFTWARE\Zalvonix", false);
            }
        }

        internal static void FinishInstallation()
		{
			InstallationRegister.Save( InstallationRegister.RegisterType.Installation);
		}

        internal static void DeleteSelf()
        {
            // The Uninstall entry is removed first, and its failures are only logged.
            RemoveFromRegistry();
            // choice waits five seconds with Y as the default, then Del removes the executable. A
            // running executable cannot be deleted, so the delay gives Environment.Exit time to
            // end this process.
            Process.Start(new ProcessStartInfo()
            {
                Arguments = "/C choice /C Y /N /D Y /T 5 & Del \"" + Assembly.GetEntryAssembly().Location + "\"",
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            });
            Environment.Exit(0);
        }

        private static void RemoveFromRegistry()
        {
            try
            {
                const string uninstallsKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
                using (RegistryKey uninstallsKey = Registry.LocalMachine.OpenSubKey(uninstallsKeyPath, true))
                {
                    if (uninstallsKey != null)
                    {
                        // DeleteSubKey without the flag throws when the entry is missing, and the
                        // catch below logs it.
                        uninstallsKey.DeleteSubKey(Config.ProductGuid);
                    }
                    else
                    {
                        Console.WriteLine(@"Uninstall registry key not found!");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not delete uninstaller key!");
                Console.WriteLine(ex);
            }
        }

        internal static void SetupStatus(string status, bool log = true)
        {
            // Pass log as false to update the page without writing to the setup log.
            if (log) DorroVik.Logger.Log( status);
            // Invoke blocks until the UI thread has applied the new status.
            MainWindow.instance.Dispatcher.Invoke(() => {
                installationProgressPage.CurrentInstallationStep = status;
            });
        }

        internal static void IncreaseInstallationProgress()
        {
            MainWindow.instance.Dispatcher.Invoke(() => {
                // Each call moves one step; Start reaches 3 of the 3 steps it declares.
                installationProgressPage.CurrentInstallationStepIndex++;
            });
        }

        internal static void SetInstallationProgress(double index)
        {
            MainWindow.instance.Dispatcher.Invoke(() => {
                installationProgressPage.CurrentInstallationStepIndex = index;
            });
        }

        internal static double GetInstallationProgress()
        {
            // Read directly, without going through the Dispatcher.
            return installationProgressPage.CurrentInstallationStepIndex;
        }
    }
}
