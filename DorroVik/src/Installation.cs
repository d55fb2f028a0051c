using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace DorroVik
{
    internal static class Installation
    {
        public static string tempDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        static Pages.InstallationProgress installationProgressPage;
        static string trialConnectionContent = null;

        internal enum InstallationResult
        {
            Success = 0
          , Failed = 1
          , Canceled = 2
        };

        internal static List<Component> failedComponents = new List<Component>();

        private class InstallationProgressHandler
        {
            public Action<Component, int> downloadProgressChanged;
            public Action<Component> downloadCompleted;
            public Action<Component> extractCompleted;
            public Action<Component> installationCompleted;

            public Dictionary<string, Action<Component>> customProgressActions = new Dictionary<string, Action<Component>>();
        }

        public static InstallationResult InstallationProcess()
        {
            UserConfigurations.oneClickInstallationMode = ComponentFilesInstalled(Config.availableClientComponents.First(x => x.Name == "ExcelAddin")) ? OneClickInstallationMode.Update : OneClickInstallationMode.Fresh;
            ZalvonixRegistry.CreateRegistryInformation();
            
            const int stepsForDownloadProgress = 10;
            int steps = 4 + (2 + stepsForDownloadProgress); // + 2 for extra steps at the beginning and end
            installationProgressPage = MainWindow.instance.wizardPages.OfType<Pages.InstallationProgress>().First();
            installationProgressPage.NumberOfInstallationSteps = steps;
            SetupStatus(Translations.Strings.INSTALLATION_STEP_PREPARATION, true);
            {
                var result = DestructiveAction(() => { SetupWorkspace(); }, Translations.Strings.ERROR_INSTALLATION_WORKSPACE_SETUP);
                if (result != InstallationResult.Success) return result;

                IncreaseInstallationProgress();
            }

            bool excel = !string.IsNullOrEmpty(UserConfigurations.customSourceExcelAddinPath);
            bool office = !string.IsNullOrEmpty(UserConfigurations.customSourceOfficeAddinPath);
            var installResult = !excel && !office ? DoDownloadPart(stepsForDownloadProgress) : DoLocalPart(excel, office);
            // Provided after the install part, which removes the old version's registered files.
            ProvideUninstaller();
            ProvideUpdaterExecutable();
            if (installResult != InstallationResult.Success) return InstallationResult.Failed;
            IncreaseInstallationProgress();

            SetupStatus(Translations.Strings.INSTALLATION_STEP_FINISHING, true);
            IncreaseInstallationProgress();

            return InstallationResult.Success;
        }

        static InstallationResult DoDownloadPart(int stepsForDownloadProgress)
        {
            // Connection Test
            SetupStatus(Translations.Strings.INSTALLATION_STEP_CONNECTION_TEST, true);
            {
                var result = CheckServerConnections();
                if (result != InstallationResult.Success) return InstallationResult.Failed;
                IncreaseInstallationProgress();
            }

            // handle demo connection string
            SetupStatus(Translations.Strings.INSTALLATION_STEP_DOWNLOAD, true);
            if (MainWindow.instance.isDemoInstaller && UserConfigurations.TrialId != null)
            {
                trialConnectionContent = (DownloadTrialConnection(UserConfigurations.TrialId) ?? string.Empty).Trim();
                if (trialConnectionContent.Length == 0 || trialConnectionContent == "{}" || trialConnectionContent == "[]" || trialConnectionContent == "[{}]")
                {
                    UIUtils.NotifyNoTrialId();
                    Environment.Exit(1);
                    return InstallationResult.Failed;
                }
            }

            // Uninstall files of old versions
            LansaRa.Uninstall.DeleteInstalledFiles();
            if (UserConfigurations.installationDirectory != UserConfigurations.uninstallationDirectory)
            {
                LansaRa.Uninstall.DeleteAdditionalFiles(Config.additionalUninstallFiles);
            }

            // Install Components
            var components = Config.availableClientComponents;
            var baseDownloadProgressStep = GetInstallationProgress();
            var res = InstallComponentsSync(components, new InstallationProgressHandler
            {
                downloadProgressChanged = (component, progress) =>
                {
                    if (component.Name == "ExcelAddin")
                    {
                        SetupStatus($"{Translations.Strings.INSTALLATION_STEP_DOWNLOAD} ({progress}%)", false);
                        var excelDownloadSteps = stepsForDownloadProgress / 100.0 * progress;
                        SetInstallationProgress(baseDownloadProgressStep + excelDownloadSteps);
                    }
                },
                downloadCompleted = component =>
                {
                    if (component.Name == "ExcelAddin")
                    {
                        IncreaseInstallationProgress();
                        SetupStatus(Translations.Strings.INSTALLATION_STEP_EXTRACTION, true);
                    }
                },
                extractCompleted = component =>
                {
                    if (component.Name == "ExcelAddin")
                    {
                        IncreaseInstallationProgress();
                        SetupStatus(Translations.Strings.INSTALLATION_STEP_REGISTRATION, true);
                    }
                }
            });

            failedComponents = res.Where(x => x.Value != InstallationResult.Success).Select(x => x.Key).ToList();

            try
            {
                if (MainWindow.instance.isDemoInstaller) { }
            }
            catch (Exception e)
            {
                Logger.LogError(e, 0);
            }

            return InstallationResult.Success;
        }

        static InstallationResult DoLocalCore(Component component, bool isExcel)
        {
            var original = isExcel ? UserConfigurations.customSourceExcelAddinPath : UserConfigurations.customSourceOfficeAddinPath;
            var fileName = Path.GetFileName(original);
            var tmpPath = GetTmpFileName(fileName);
            File.Copy(original, tmpPath, true);

            IncreaseInstallationProgress();
            SetupStatus(Translations.Strings.INSTALLATION_STEP_EXTRACTION, true);
            var extractResult = DestructiveAction(() => UnzipCore(component, tmpPath), retries: Config.defaultExceptionRetries);
            if (extractResult != InstallationResult.Success) return extractResult;

            IncreaseInstallationProgress();
            SetupStatus(Translations.Strings.INSTALLATION_STEP_REGISTRATION, true);
            return isExcel ? InstallExcelComponent(component) : InstallOfficeComponent(component);
        }

        static InstallationResult DoLocalPart(bool doExcel, bool doOffice)
        {
            var components = Config.availableClientComponents;
            if (doExcel)
            {
                var installResult = DoLocalCore(components.Find(c => c.Name == "ExcelAddin"), true);
                if (installResult != InstallationResult.Success) return installResult;
            }

            if (doOffice)
            {
                var installResult = DoLocalCore(components.Find(c => c.Name == "OfficeAddin"), false);
                if (installResult != InstallationResult.Success) return installResult;
            }

            return InstallationResult.Success;
        }

        static Dictionary<Component, Task<InstallationResult>> InstallComponentsAsync(List<Component> components, InstallationProgressHandler progressHandler)
        {
            var results = new Dictionary<Component, Task<InstallationResult>>();
            foreach (var component in components)
            {
                var result = Task.Run(() => InstallComponent(component, progressHandler));
                results.Add(component, result);
            }
            return results;
        }

        static Dictionary<Component, InstallationResult> InstallComponentsSync(List<Component> components, InstallationProgressHandler progressHandler)
        {
            var results = InstallComponentsAsync(components, progressHandler);
            var taskArray = results.Select(x => x.Value).ToArray();
            Task.WaitAll(taskArray);

            return results.ToDictionary(x => x.Key, x => x.Value.Result);
        }

        static string ProvideUninstaller()
        {
            string uninstallerPath = Path.Combine(UserConfigurations.installationDirectory, Config.uninstallerFileName);
            Utilities.CopyEmbeddedResourceToFile("Resources/Uninstaller/LansaRa.exe", uninstallerPath, true);
            UninstallerRegister.RegisterUninstaller(uninstallerPath);
            InstallationRegister.Register(uninstallerPath, InstallationRegister.RegisterType.Installation);
            return uninstallerPath;
        }

        static void SetupWorkspace()
        {
            Directory.CreateDirectory(tempDirectory);
            if (!Directory.Exists(UserConfigurations.installationDirectory))
            {
                Directory.CreateDirectory(UserConfigurations.installationDirectory);
            }

            if (!Directory.Exists(UserConfigurations.logDirectory))
            {
                Directory.CreateDirectory(UserConfigurations.logDirectory);
            }

            InstallationRegister.Register(UserConfigurations.logDirectory + @"\", InstallationRegister.RegisterType.Installation);

            DirectorySecurity dSecurity = Directory.GetAccessControl(UserConfigurations.logDirectory);
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(UserConfigurations.AllUsers ? WellKnownSidType.WorldSid : WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow));
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(UserConfigurations.AllUsers ? WellKnownSidType.WorldSid : WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow));
            Directory.SetAccessControl(UserConfigurations.logDirectory, dSecurity);

            if (File.Exists(UserConfigurations.LogFilePath))
            {
                File.WriteAllText(UserConfigurations.LogFilePath, string.Empty);
            }

            if (!Directory.Exists(UserConfigurations.InstallationDataDirectory))
            {
                Directory.CreateDirectory(UserConfigurations.InstallationDataDirectory).Attributes
                    = FileAttributes.Hidden | FileAttributes.Directory;
            }
        }

        static InstallationResult InstallComponent(Component component, InstallationProgressHandler progressHandler)
        {
            if (DownloadAndExtractComponent(component, progressHandler) != InstallationResult.Success) return InstallationResult.Failed;

            var installationResult = InstallationResult.Success;
            switch (component.Name)
            {
                case "ExcelAddin":
                    installationResult = InstallExcelComponent(component);
                    break;

                case "OfficeAddin":
                    installationResult = InstallOfficeComponent(component);
                    break;

                default:
                    Logger.Log("Unknown Client Component: " + component.Name);
                    break;
            }

            if (component.customInstallationHandler != null && component.customInstallationHandler.additionalUninstallFiles != null)
            {
                foreach (var file in component.customInstallationHandler.additionalUninstallFiles())
                {
                    InstallationRegister.Register(file, InstallationRegister.RegisterType.Installation);
                }
            }

            progressHandler?.installationCompleted?.Invoke(component);
            return installationResult;
        }

        static InstallationResult InstallExcelComponent(Component component)
        {
            InstallationResult r = InstallationResult.Success;

            UIUtils.RequestExcelStop();
            if (!ExcelAddinRegister.EnableMSOfficeComponent(component))
            {
                return InstallationResult.Failed;
            }

            string certDirectory = Path.Combine(component.InstallationPath, "cert");
            string certPath = Path.Combine(certDirectory, "client.pem");
            if (UserConfigurations.customCertificatePath != null && File.Exists(UserConfigurations.customCertificatePath))
            {
                File.Copy(UserConfigurations.customCertificatePath, certPath, true);
            }
            else
            {
                bool replaceCertWithSample = true;
                bool isOldTrialCertificate = false;
                string[] knownOldTrialCertificateHashes = { "945efa0ad460bd7c7759085638cf176a", "4b021556429bc9b75c3bc03c8ad98b3e" };
                string demoUserCertificateHash = "49663dfc9275d6a5e8e6aca7aa086525";
                if (File.Exists(certPath))
                {
                    // In case the user runned the demo installer and still wants to install already created environments,
                    // we must keep his certificate even if it is different from the trial certificate for demo user accounts!

                    string md5 = Utilities.CalculateFileMD5Hash(certPath);

                    replaceCertWithSample = knownOldTrialCertificateHashes.Contains(md5);
                    isOldTrialCertificate = !replaceCertWithSample && md5 != demoUserCertificateHash;
                }

                if (replaceCertWithSample)
                {
                    File.Copy(Path.Combine(certDirectory, "client.pem.sample"), certPath, true);
                }

                if (MainWindow.instance.isDemoInstaller && isOldTrialCertificate)
                {
                    MessageBox.Show(Translations.Strings.WARNING_TRIAL_CUSTON_CERTIFICATE_DESCRIPTION,
                        Translations.Strings.WARNING_TRIAL_CUSTON_CERTIFICATE_TITLE,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            r = DestructiveAction(() =>
            {
                try
                {
                    ExcelAddinRegister.CreateExcelRegistryEntries(UserConfigurations.AllUsers);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, 0);
                    ExcelAddinRegister.CreateExcelRegistryEntries(false);
                }
            });
            if (r != InstallationResult.Success) return r;

            var templatePath = Path.Combine(component.InstallationPath, "connections.template");
            if (File.Exists(templatePath))
            {
                File.Delete(templatePath);
            }

            var connectionsPath = Path.Combine(component.InstallationPath, "connections.json");
            r = DestructiveAction(() =>
            {
                if (UserConfigurations.customConnectionsPath != null && File.Exists(UserConfigurations.customConnectionsPath))
                {
                    File.Copy(UserConfigurations.customConnectionsPath, connectionsPath, true);

                    return;
                }

                if (MainWindow.instance.isDemoInstaller && trialConnectionContent != null)
                {
                    File.WriteAllText(connectionsPath, trialConnectionContent);
                    return;
                }

                Utilities.CopyEmbeddedResourceToFile("Resources/Templates/connections.json", connectionsPath, true);
            });
            if (r != InstallationResult.Success) return r;

            // handle pre-existing connection string file
            if (MainWindow.instance.isDemoInstaller || UserConfigurations.ShouldOverwriteConnectionsFile)
            {
                DestructiveAction(() =>
                {
                    var existingConnFile = UserConfigurations.ExcelConnectionsFilePath;
                    if (File.Exists(existingConnFile) && File.Exists(connectionsPath))
                    {
                        var existing = File.ReadAllText(existingConnFile);
                        var added = File.ReadAllText(connectionsPath);
                        var merged = ExcelUtils.MergeConnectionStrings(existing, added);
                        File.WriteAllText(existingConnFile, merged);
                    }
                });
            }

            foreach (var platform in new string[2] { "32", "64" })
            {
                string folderPath = Path.Combine(component.InstallationPath, platform);
                string[] dirs = Directory.GetDirectories(folderPath, "*", SearchOption.AllDirectories);
                foreach (var file in Directory.GetFiles(folderPath, "*.*", SearchOption.AllDirectories).Concat(dirs))
                {
                    string relativePath = file.Replace(folderPath, "").TrimStart('\\').TrimStart('/');
                    string absolutePath = Path.Combine(component.InstallationPath, relativePath);
                    if (dirs.Contains(file))
                    {
                        absolutePath += "\\";
                    }

                    InstallationRegister.Register(absolutePath, InstallationRegister.RegisterType.Installation);
                }
            }

            return r;
        }

        static InstallationResult InstallOfficeComponent(Component component)
        {
            if (!ExcelAddinRegister.EnableMSOfficeComponent(component))
            {
                return InstallationResult.Failed;
            }

            return DestructiveAction(() =>
            {
                try
                {
                    ExcelAddinRegister.CreateOfficeRegistryEntries(UserConfigurations.AllUsers);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, 0);
                    ExcelAddinRegister.CreateOfficeRegistryEntries(false);
                }
            });
        }

        public static string DownloadTrialConnection(string trialId)
        {
            var url = "http://cloud.vendor.example/user/connection_string?user_id=" + trialId;
            using (var webClient = new System.Net.WebClient())
            {
                try
                {
                    return webClient.DownloadString(url);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, 0);
                }
            }
            return null;
        }

        public static string GetTrialConnectionName()
        {
            if (trialConnectionContent == null)
            {
                return null;
            }

            var connectionNames = Regex.Matches(trialConnectionContent, @"""Name""\s*:\s*""(.+?)""");
            if (connectionNames.Count < 1)
            {
                return null;
            }

            var firstName = connectionNames[0];
            if (firstName.Groups.Count < 2)
            {
                return null;
            }

            return firstName.Groups[1].Value;
        }

        static InstallationResult DownloadAndExtractComponent(Component component, InstallationProgressHandler progressHandler = null)
        {
            if (UserConfigurations.updateUserData == false
                && ComponentFilesInstalled(component)
                && !component.alwaysOverwriteUserdata)
                return InstallationResult.Success;

            var downloadUrl = component.UserDataDownloadUrl;
            var isZip = downloadUrl == component.UserDataDownloadUrl;

            var fullName = component.FileName;

            string tmpPath = GetTmpFileName(fullName, isZip);

            var r = DestructiveAction(() =>
                                      {
                                          using (var webClient = new WebClient())
                                          {
                                              webClient.DownloadProgressChanged += (sender, e) => { progressHandler?.downloadProgressChanged?.Invoke(component, e.ProgressPercentage); };
                                              Utilities.ExecuteSynchronously(webClient.DownloadFileTaskAsync(downloadUrl, tmpPath
                                                ));
                                              progressHandler?.downloadCompleted?.Invoke(component);
                                          }
                                      }, retries: Config.defaultExceptionRetries);
            if (r != InstallationResult.Success) return r;

            r = DestructiveAction(() =>
                                  {
                                      if (isZip)
                                      {
                                          UnzipCore(component, tmpPath);
                                      }

                                      progressHandler?.extractCompleted?.Invoke(component);
                                  }, retries: Config.defaultExceptionRetries);

            return r;
        }

        static string GetTmpFileName(string fileName, bool? isZip = null)
        {
            string tmpPath = Path.Combine(tempDirectory, fileName);

            if (isZip.HasValue)
                tmpPath += (isZip.Value ? ".zip" : ".tar.gz");

            return tmpPath;
        }

        static void UnzipCore(Component component, string tmpPath)
        {
            if (component.customInstallationHandler == null || component.customInstallationHandler.customComponentsMap == null)
            {
                // Files of an earlier installation are overwritten; entries stay inside the folder.
                using (var archive = ZipFile.OpenRead(tmpPath))
                {
                    foreach (var entry in archive.Entries)
                    {
                        string path = Path.GetFullPath(Path.Combine(component.InstallationPath, entry.FullName));
                        if (!path.StartsWith(Path.GetFullPath(component.InstallationPath) + Path.DirectorySeparatorChar)) throw new IOException("Archive entry outside the installation folder: " + entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        if (entry.Name != "") entry.ExtractToFile(path, true);
                    }
                }
                return;
            }
            
            var customMap = component.customInstallationHandler.customComponentsMap();

            using (var archive = ZipFile.OpenRead(tmpPath))
            {
                foreach (var prepackageEntry in customMap)
                {
                    var entry = archive.GetEntry(prepackageEntry.packageEntry);
                    var targetPath = prepackageEntry.targetPath;

                    if (!Path.IsPathRooted(targetPath))
                    {
                        targetPath = Path.Combine(component.InstallationPath, targetPath);
                    }

                    Utilities.ExtractToDirectory(entry, targetPath, prepackageEntry.overwrite, prepackageEntry.uninstall);
                }
            }
        }

        internal static void FinishInstallation()
        {
            if (UserConfigurations.createDesktopShortcut)
            {
                var desktop = UserConfigurations.AllUsers ?
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) : Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                var startMenu = UserConfigurations.AllUsers ?
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu), Config.startmenuDirectory) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), Config.startmenuDirectory);
                var excelAddin = UserConfigurations.selectedClientComponents.FirstOrDefault(x => x.Name == "ExcelAddin");
                if (excelAddin != null)
                {
                    var desktopShortcutPath = Path.Combine(desktop, excelAddin.DesktopShortcut);
                    var starterPath = Path.Combine(excelAddin.InstallationPath, "Starter.exe");
                    WindowsUtils.CreateShortcut(desktopShortcutPath, starterPath, Translations.Strings.SHORTCUT_DESCRIPTION_EXCEL_ADDIN, null);
                    if (!Directory.Exists(startMenu))
                    {
                        Directory.CreateDirectory(startMenu);
                    }
                    WindowsUtils.CreateShortcut(Path.Combine(startMenu, excelAddin.StartmenuShortcut), starterPath, Translations.Strings.SHORTCUT_DESCRIPTION_EXCEL_ADDIN, null);
                }
            }

            InstallationRegister.Save(InstallationRegister.RegisterType.Installation);

            DestructiveAction(() =>
            {
                if (Directory.Exists(tempDirectory))
                    Utilities.DeleteDirectory(tempDirectory);
            }, retries: 0);
        }

        internal static bool _HandleException(Exception e)
        {
#if DEBUG
            Logger.LogError(e, 0);
#endif
            return false;
        }

        static InstallationResult CheckServerConnections()
        {
            if (!Utilities.IsInternetAvailable())
            {
                Logger.Alert("Please make sure you have a valid internet connection.", "Internet connection required.", Logger.AlertStyle.Error);
                return InstallationResult.Failed;
            }

            if (!Utilities.TestServerConnection(new List<string> { Config.downloadDomain }))
            {
                Logger.Alert("Our download Servers could not be reached.\nPlease make sure they are not blocked by your Firewall.", "Download Servers not reached.", Logger.AlertStyle.Error);
                return InstallationResult.Failed;
            }

            return InstallationResult.Success;
        }

        internal static void SetupStatus(string status, bool log = true)
        {
            if (log) Logger.Log(status);
            MainWindow.instance.Dispatcher.Invoke(() => { installationProgressPage.CurrentInstallationStep = status; });
        }

        internal static void IncreaseInstallationProgress()
        {
            MainWindow.instance.Dispatcher.Invoke(() => { installationProgressPage.CurrentInstallationStepIndex++; });
        }

        internal static void SetInstallationProgress(double index)
        {
            MainWindow.instance.Dispatcher.Invoke(() => { installationProgressPage.CurrentInstallationStepIndex = index; });
        }

        internal static double GetInstallationProgress()
        {
            return installationProgressPage.CurrentInstallationStepIndex;
        }

        public static InstallationResult DestructiveAction(Action action, string caption = null, string text = null, int? retries = null)
        {
            bool retry;
            int tries = 0;

            do
            {
                retry = false;
                try
                {
                    action();
                    return InstallationResult.Success;
                }
                catch (Exception e)
                {
                    Logger.Log($"Exception thrown in DestructiveAction():\n{e.Message}");
                    Logger.Log(e.StackTrace);
                    if (caption != null)
                    {
                        if (!Logger.AlertQuestion(text ?? "Do you want to retry?", caption, Logger.AlertQuestionStyle.YesNo, Logger.AlertStyle.Error))
                        {
                            return InstallationResult.Failed;
                        }

                        retry = true;
                    }
                    else
                    {
                        tries++;
                        if (tries < (retries ?? Config.defaultExceptionRetries))
                        {
                            retry = true;
                        }
                    }
                }
            } while (retry);

            return InstallationResult.Failed;
        }

        public static bool ComponentFilesInstalled(Component component)
        {
            return Directory.Exists(Path.Combine(UserConfigurations.installationDirectory, component.FileName));
        }

        static void ProvideUpdaterExecutable()
        {
            // dynamically copy the current (running) exectuable to be a part of the installation under this name
            string currentLocation = System.Reflection.Assembly.GetEntryAssembly().Location;
            string destLocation = Path.Combine(UserConfigurations.installationDirectory, Config.updaterFileName);
            if (currentLocation != destLocation)
            {
                try
                {
                    File.Copy(currentLocation, destLocation, true);
                    FileAttributes attributes = File.GetAttributes(destLocation);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(destLocation, attributes & ~FileAttributes.ReadOnly);
                    }
                    InstallationRegister.Register(destLocation, InstallationRegister.RegisterType.Installation);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, 0);
                }
            }
        }
    }
}
