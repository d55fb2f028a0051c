namespace DorroVik.Translations {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DorroVik.Translations.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Excel is running. Please close Excel before continuing. ähnelt.
        /// </summary>
        public static string ERROR_EXCEL_RUNNING_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_EXCEL_RUNNING_CONTENT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Shutdown Excel ähnelt.
        /// </summary>
        public static string ERROR_EXCEL_RUNNING_TITLE {
            get {
                return ResourceManager.GetString("ERROR_EXCEL_RUNNING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Excel is installed but was never opened once. It is necessary to open it once before installing the Excel addin and OLAP server. Please open Excel once and redo the installation. ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Excel not started ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_TITLE {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_TRIAL_EXCEL_INSTALLED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die You are using a Trial Setup but don&apos;t have provided any ID/ Connection String. Please configure your component before installing. ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_TRIAL_NO_ID_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_TRIAL_NO_ID_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No ID / No Connection String ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_TRIAL_NO_ID_TITLE {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_TRIAL_NO_ID_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An unhandled error occured while installing: 
        ///
        ///Installation process will abort! ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_UNHANDLED_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_UNHANDLED_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unexpected Error ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_UNHANDLED_TITLE {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_UNHANDLED_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die There was an error while setting up OLAP.Server.Workspace. Skipping installation. ähnelt.
        /// </summary>
        public static string ERROR_INSTALLATION_WORKSPACE_SETUP {
            get {
                return ResourceManager.GetString("ERROR_INSTALLATION_WORKSPACE_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Powerpoint is running. Please close Powerpoint before continuing. ähnelt.
        /// </summary>
        public static string ERROR_POWERPOINT_RUNNING_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_POWERPOINT_RUNNING_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Shutdown Powerpoint ähnelt.
        /// </summary>
        public static string ERROR_POWERPOINT_RUNNING_TITLE {
            get {
                return ResourceManager.GetString("ERROR_POWERPOINT_RUNNING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Word is running. Please close Word before continuing. ähnelt.
        /// </summary>
        public static string ERROR_WORD_RUNNING_CONTENT {
            get {
                return ResourceManager.GetString("ERROR_WORD_RUNNING_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Shutdown Word ähnelt.
        /// </summary>
        public static string ERROR_WORD_RUNNING_TITLE {
            get {
                return ResourceManager.GetString("ERROR_WORD_RUNNING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All steps completed ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_COMPLETED {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testing connection ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_CONNECTION_TEST {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_CONNECTION_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Downloading ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_DOWNLOAD {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unpacking, hang on ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_EXTRACTION {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_EXTRACTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Finalising ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_FINISHING {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_FINISHING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preparing ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_PREPARATION {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_PREPARATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registering ähnelt.
        /// </summary>
        public static string INSTALLATION_STEP_REGISTRATION {
            get {
                return ResourceManager.GetString("INSTALLATION_STEP_REGISTRATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PORT ähnelt.
        /// </summary>
        public static string PAGE_COMPONENTS_FIELD_PORT {
            get {
                return ResourceManager.GetString("PAGE_COMPONENTS_FIELD_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Some services are depracted and will be deleted. ähnelt.
        /// </summary>
        public static string PAGE_COMPONENTS_MESSAGE_DEPRECATED_SERVICES {
            get {
                return ResourceManager.GetString("PAGE_COMPONENTS_MESSAGE_DEPRECATED_SERVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select the components ähnelt.
        /// </summary>
        public static string PAGE_COMPONENTS_TITLE {
            get {
                return ResourceManager.GetString("PAGE_COMPONENTS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installation ähnelt.
        /// </summary>
        public static string PAGE_INSTALLATION_TITLE {
            get {
                return ResourceManager.GetString("PAGE_INSTALLATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All users (requires Admin-Privileges) ähnelt.
        /// </summary>
        public static string PAGE_INSTALLDIR_ALLUSERS_CHECKBOX {
            get {
                return ResourceManager.GetString("PAGE_INSTALLDIR_ALLUSERS_CHECKBOX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup will install Zalvonix Connect in the following folder. ähnelt.
        /// </summary>
        public static string PAGE_INSTALLDIR_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_INSTALLDIR_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Desktop Shortcut ähnelt.
        /// </summary>
        public static string PAGE_INSTALLDIR_SHORTCUT {
            get {
                return ResourceManager.GetString("PAGE_INSTALLDIR_SHORTCUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Select Installation Folder ähnelt.
        /// </summary>
        public static string PAGE_INSTALLDIR_TITLE {
            get {
                return ResourceManager.GetString("PAGE_INSTALLDIR_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please read the following license agreement. ähnelt.
        /// </summary>
        public static string PAGE_LICENSE_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_LICENSE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die If you agree with these terms and conditions, check the box and proceed with the installation. ähnelt.
        /// </summary>
        public static string PAGE_LICENSE_FOOTER_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_LICENSE_FOOTER_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Accept the license agreements ähnelt.
        /// </summary>
        public static string PAGE_LICENSE_TITLE {
            get {
                return ResourceManager.GetString("PAGE_LICENSE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installing prerequisites ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please accept the license agreement from the manufacturer. ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_FOOTER_AUTOMATIC {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_FOOTER_AUTOMATIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please confirm the license terms and conditions. ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_FOOTER_MANUAL {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_FOOTER_MANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please wait until this is finished. This could take a while. ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_PROGRESS_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_PROGRESS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installing Prerequisites ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_PROGRESS_TITLE {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_PROGRESS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Continue ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_RESTART_BUTTON {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_RESTART_BUTTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup could not install a prerequisite. You must restart your computer to complete the installation. After your computer restarts, Setup will finish the installation. ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_RESTART_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_RESTART_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup must initiate a restart ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_RESTART_TITLE {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_RESTART_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setup Missing Prerequisites ähnelt.
        /// </summary>
        public static string PAGE_PREREQUISITES_TITLE {
            get {
                return ResourceManager.GetString("PAGE_PREREQUISITES_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string PAGE_RESULT_SUCCESSFUL_CLOSE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_SUCCESSFUL_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open Zalvonix Web und schließen ähnelt.
        /// </summary>
        public static string PAGE_RESULT_SUCCESSFUL_OPEN_CLOSE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_SUCCESSFUL_OPEN_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open Excel and close ähnelt.
        /// </summary>
        public static string PAGE_RESULT_SUCCESSFUL_OPEN_CLOSE_EXCEL {
            get {
                return ResourceManager.GetString("PAGE_RESULT_SUCCESSFUL_OPEN_CLOSE_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} has been suceessfully installed on your computer ähnelt.
        /// </summary>
        public static string PAGE_RESULT_SUCCESSFUL_TITLE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_SUCCESSFUL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Close ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_CLOSE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die List of failed components: ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_COMPONENTS_LIST_TITLE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_COMPONENTS_LIST_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open log directory and close ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_OPEN_CLOSE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_OPEN_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open support ticket and close ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_TICKET_CLOSE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_TICKET_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installation incomplete ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_TITLE {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Troubleshooting: ähnelt.
        /// </summary>
        public static string PAGE_RESULT_UNSUCCESSFUL_TROUBLESHOOTING {
            get {
                return ResourceManager.GetString("PAGE_RESULT_UNSUCCESSFUL_TROUBLESHOOTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This setup will guide you throughout the installation process. It is recommended that you close all open applications before starting the installation. Click Next to continue. ähnelt.
        /// </summary>
        public static string PAGE_START_DESCRIPTION {
            get {
                return ResourceManager.GetString("PAGE_START_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Welcome to the {0} Setup ähnelt.
        /// </summary>
        public static string PAGE_START_TITLE {
            get {
                return ResourceManager.GetString("PAGE_START_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uninstallation ähnelt.
        /// </summary>
        public static string PAGE_UNINSTALLATION_RESULT_TITLE {
            get {
                return ResourceManager.GetString("PAGE_UNINSTALLATION_RESULT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UnInstallation ähnelt.
        /// </summary>
        public static string PAGE_UNINSTALLATION_TITLE {
            get {
                return ResourceManager.GetString("PAGE_UNINSTALLATION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UnInstaller Settings ähnelt.
        /// </summary>
        public static string PAGE_UNINSTALLER_SETTINGS_TITLE {
            get {
                return ResourceManager.GetString("PAGE_UNINSTALLER_SETTINGS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Microsoft Excel ähnelt.
        /// </summary>
        public static string PREREQUISITES_EXCEL {
            get {
                return ResourceManager.GetString("PREREQUISITES_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Microsoft Visual C++ 2015-2019 Redistributable (x64) ähnelt.
        /// </summary>
        public static string PREREQUISITES_VCREDIST_2017_X64 {
            get {
                return ResourceManager.GetString("PREREQUISITES_VCREDIST_2017_X64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Microsoft Visual C++ 2015-2019 Redistributable (x86) ähnelt.
        /// </summary>
        public static string PREREQUISITES_VCREDIST_2017_X86 {
            get {
                return ResourceManager.GetString("PREREQUISITES_VCREDIST_2017_X86", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Windows 8.1 Update KB2919442 ähnelt.
        /// </summary>
        public static string PREREQUISITES_WINDOWS_8 {
            get {
                return ResourceManager.GetString("PREREQUISITES_WINDOWS_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zalvonix Excel AddIn ähnelt.
        /// </summary>
        public static string SHORTCUT_DESCRIPTION_EXCEL_ADDIN {
            get {
                return ResourceManager.GetString("SHORTCUT_DESCRIPTION_EXCEL_ADDIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Removing Components ähnelt.
        /// </summary>
        public static string UNINSTALLATION_STEP_REMOVING_COMPONENTS {
            get {
                return ResourceManager.GetString("UNINSTALLATION_STEP_REMOVING_COMPONENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Removing Files ähnelt.
        /// </summary>
        public static string UNINSTALLATION_STEP_REMOVING_FILES {
            get {
                return ResourceManager.GetString("UNINSTALLATION_STEP_REMOVING_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reverting OfficeAddIn Registrations, only this user.. ähnelt.
        /// </summary>
        public static string UNINSTALLATION_STEP_REVERTING {
            get {
                return ResourceManager.GetString("UNINSTALLATION_STEP_REVERTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiping File Registrations ähnelt.
        /// </summary>
        public static string UNINSTALLATION_STEP_WIPING {
            get {
                return ResourceManager.GetString("UNINSTALLATION_STEP_WIPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browse Files ähnelt.
        /// </summary>
        public static string UTILITIES_BUTTON_BROWSE_FILES {
            get {
                return ResourceManager.GetString("UTILITIES_BUTTON_BROWSE_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warning! This installation overwrites any existing connections! ähnelt.
        /// </summary>
        public static string WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_CONTENT {
            get {
                return ResourceManager.GetString("WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warning! Overwriting connections ähnelt.
        /// </summary>
        public static string WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_TITLE {
            get {
                return ResourceManager.GetString("WARNING_INSTALLATION_CONNECTIONS_OVERWRITING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warning! You are using a setup with a custom Enterprise Server. To install a Trial Server, you must use the trial setup. ähnelt.
        /// </summary>
        public static string WARNING_TRIAL_CUSTON_CERTIFICATE_DESCRIPTION {
            get {
                return ResourceManager.GetString("WARNING_TRIAL_CUSTON_CERTIFICATE_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Changing certificate registration ähnelt.
        /// </summary>
        public static string WARNING_TRIAL_CUSTON_CERTIFICATE_TITLE {
            get {
                return ResourceManager.GetString("WARNING_TRIAL_CUSTON_CERTIFICATE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zalvonix Connect Setup ähnelt.
        /// </summary>
        public static string WINDOW_TITLE_CONTAINER {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_CONTAINER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zalvonix Excel Setup ähnelt.
        /// </summary>
        public static string WINDOW_TITLE_EXCEL {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_EXCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt; Back ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_BACK {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_BACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_CANCEL {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Next &gt; ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_NEXT {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_NEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die I Agree ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_NEXT_ACCEPT_LICENSE {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_NEXT_ACCEPT_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Install ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_NEXT_INSTALL {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_NEXT_INSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UnInstall ähnelt.
        /// </summary>
        public static string WIZARD_BUTTON_NEXT_UNINSTALL {
            get {
                return ResourceManager.GetString("WIZARD_BUTTON_NEXT_UNINSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Are you sure you want to exit the setup? ähnelt.
        /// </summary>
        public static string WIZARD_MESSAGE_QUIT_CONTENT {
            get {
                return ResourceManager.GetString("WIZARD_MESSAGE_QUIT_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exit Setup? ähnelt.
        /// </summary>
        public static string WIZARD_MESSAGE_QUIT_TITLE {
            get {
                return ResourceManager.GetString("WIZARD_MESSAGE_QUIT_TITLE", resourceCulture);
            }
        }
    }
}
