/*
 * Holds the settings an installation wizard collects for a set of web modules and services in one
 * mutable object, which is shared through a lazily created static instance. The Install flags
 * drive most of the behavior: they pick which module lines GetCurrentStepInfo adds to the HTML
 * step guide, which sections ToStringReport writes, which sections ImportFromFile expects to read
 * back, and which modules GetNextModule and GetPreviousModule visit. ToStringReport and
 * ImportFromFile form a pair, because the importer walks the report text forward label by label,
 * so both must keep the same labels and the same section order. Navigation walks two ordered name
 * lists that the constructor builds, web modules first and then services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace PacsInstallTool.Models
{
    /// <summary>
    /// A plain settings holder with a few methods on top. GetInstance hands out one shared object,
    /// but the constructor is public, so any separately created instance keeps its own independent
    /// settings.
    /// </summary>
    public class HelperModels
    {
        #region Main Properties
        /// <summary>
        /// MSA endpoint, written as the "MSA Url" line of the report. It is read back only when
        /// InstallRIS is true, because it sits in the RIS.WEB site section.
        /// </summary>
        public String MSAUrl { get; set; }
        /// <summary>
        /// The explicit values 0 and 1 keep the numbers fixed even if members are reordered. The
        /// constructor starts ServerType at LocalServer.
        /// </summary>
        public enum PACSServerType
        {
            LocalServer = 0,
            CloudServer = 1
        }
        public PACSServerType ServerType { get; set; }

        /// <summary>
        /// The constructor starts MSAType at MSAReal. Neither this nor ServerType appears in the
        /// report, so an import leaves both unchanged.
        /// </summary>
        public enum MSAServerType
        {
            MSAReal = 0,
            MSATest = 1
        }
        public MSAServerType MSAType { get; set; }

        /// <summary>
        /// SiteName and SiteDomain are reported under RIS.WEB SITE INFO. They are restored from the
        /// "Site name" and "Domain" lines only when InstallRIS is true.
        /// </summary>
        public String SiteName { get; set; }
        public String SiteDomain { get; set; }

        /// <summary>
        /// DownloadCodeFolder is reported as "Folder code". SiteCodeFolder is not part of the
        /// report and keeps its value across an import.
        /// </summary>
        public String DownloadCodeFolder { get; set; }
        public String SiteCodeFolder { get; set; }

        /// <summary>
        /// Neither check flag is read or written by the report, import, help or navigation methods
        /// in this class.
        /// </summary>
        public bool ServerTypeCheck { get; set; }
        public bool MSATypeCheck { get; set; }

        /// <summary>
        /// Reported as "MSA domain" and restored with the RIS.WEB section.
        /// </summary>
        public String MSAMainDomain { get; set; }
        #endregion

        #region Main folders
        /// <summary>
        /// The Dicom, media and temp-media folders are reported with the labels shown in
        /// ToStringReport and restored from the Folders block. The importer matches the whole label
        /// text, parenthesised part included.
        /// </summary>
        public String DicomFolder { get; set; }
        public String MediaFolder { get; set; }
        public String TempMediaFolder { get; set; }

        /// <summary>
        /// Log4netFolder is not in the report. InitialDicomPath, Path3DFilesFolder and
        /// UpgradeLogsFolder are, under the labels "InitialDicomPath", "3DPath" and
        /// "PathUpgradeLogs".
        /// </summary>
        public String Log4netFolder { get; set; }
        public String Path3DFilesFolder { get; set; }
        public String InitialDicomPath { get; set; }
        public String UpgradeLogsFolder { get; set; }

        /// <summary>
        /// Both tool paths are reported and restored under labels that begin with an executable
        /// file name. That name is part of the search text, not part of the value.
        /// </summary>
        public string ToolPdfAppPath { get; set; }
        public string Tool3DFile { get; set; }
        #endregion

        /// <summary>
        /// Written to the report as the AuthLocalService user and password in plain text, which is
        /// how ImportFromFile can restore them. They are restored only with the RIS.WEB section.
        /// </summary>
        public String AuthUser { get; set; }
        public String AuthPassword { get; set; }
        /// <summary>
        /// Neither flag is part of the report, so an import keeps whatever value is already set.
        /// </summary>
        public bool ServiceBasicAuthentication { get; set; }
        public bool SendUploadFile2PACS { get; set; }

        /// <summary>
        /// Set to 12 by the constructor and not written to the report.
        /// </summary>
        public int LicenseFailedlMaximum { get; set; }
        public bool UseFilterFolder { get; set; }
        /// <summary>
        /// When true, ToStringReport adds the log4net database name, its derived user and its
        /// password after the PACS database lines. ImportFromFile does not read those lines back,
        /// and UseLog4net itself is not reported.
        /// </summary>
        public bool UseLog4net { get; set; }

        /// <summary>
        /// None of the Svn settings are written to the report. Of the source-control settings, only
        /// GitUrl is reported, as "URL git".
        /// </summary>
        public String SvnUrl { get; set; }
        public String SvnUserName { get; set; }
        public String SvnPassword { get; set; }
        public String TortoiseSvnPath { get; set; }

        /// <summary>
        /// GitUrl is restored with the RIS.WEB section. The Git user name and password are not
        /// reported.
        /// </summary>
        public String GitUrl { get; set; }
        public String GitUserName { get; set; }
        public String GitPassword { get; set; }

        #region Database Properties
        /// <summary>
        /// Reported and restored as the "Server: " line of the Database block. DbServerLogin and
        /// DbServerPassword are not part of the report.
        /// </summary>
        public String DbServerName { get; set; }
        public String DbServerLogin { get; set; }
        public String DbServerPassword { get; set; }

        /// <summary>
        /// The report prints a DB user line built as "user_" plus this name, so a DbNamePacs of
        /// "pacs" shows as "user_pacs". That line is never parsed back, since it follows from the
        /// name.
        /// </summary>
        public String DbNamePacs { get; set; }
        /// <summary>
        /// The Arr and Pacsdb names are written only when IsNewRISPACS is false, and the importer
        /// never reads them.
        /// </summary>
        public String DbNameArrdb { get; set; }
        public String DbNamePacsdb { get; set; }
        /// <summary>
        /// Restored from the first "DB pass: " after the "PACS db: " line. That line holds this
        /// value because the log4net password, when present, is written later.
        /// </summary>
        public String DbUserPass { get; set; }
        public String DbLogPath { get; set; }

        /// <summary>
        /// The log4net database settings appear in the report only when UseLog4net is true, and
        /// ImportFromFile does not restore them.
        /// </summary>
        public String DbNameLog4net { get; set; }
        public String DbUserLog4netPass { get; set; }
        public String DbLog4netPath { get; set; }
        #endregion

        #region MSA Properties
        /// <summary>
        /// Of these MSA settings, only SystemId is written to and read from the report. The keys
        /// and LicenseKey keep their current values across an import.
        /// </summary>
        public String PublicKey { get; set; }
        public String PrivateKeyEndcoded { get; set; }
        public String PublicKeyEndcoded { get; set; }
        public String PublicKeyPEMEndcoded { get; set; }
        public String SystemId { get; set; }
        public String MSAPublicKeyEncoded { get; set; }
        public String LicenseKey { get; set; }
        #endregion

        #region RIS configurations
        /// <summary>
        /// Of the RIS binding, only BindingIP is reported, as "BindingIP". BindingProtocol and
        /// BindingPort are not.
        /// </summary>
        public String BindingProtocol { get; set; }
        public String BindingPort { get; set; }
        public String BindingIP { get; set; }

        /// <summary>
        /// Neither value is part of the report.
        /// </summary>
        public String ListTestUsers { get; set; }
        public String ChromeVersion { get; set; }
        #endregion

        /// <summary>
        /// Initialized to true here and again in the constructor. ImportFromFile also sets it to
        /// true instead of parsing the report's "Server type" line, so after an import the flag is
        /// true even if the report said "old".
        /// </summary>
        public bool IsNewRISPACS = true;

        #region Auto discard properties
        /// <summary>
        /// The AutoDiscard section is written and read whatever the Install flags say. The two
        /// times and the socket port are ints, so their report lines must hold plain integers for
        /// int.Parse.
        /// </summary>
        public String AutoDiscardServiceName { get; set; }
        public int AutoDiscardReportingTime { get; set; }
        public int AutoDiscardApprovingTime { get; set; }
        public int AutoDiscardSocketPort { get; set; }
        public String AutoDiscardSocketIP { get; set; }
        #endregion

        #region MSA.Web configurations
        public String MSAWeb_SiteName { get; set; }
        public String MSAWeb_BindingProtocol { get; set; }
        public String MSAWeb_BindingPort { get; set; }
        public String MSAWeb_BindingIP { get; set; }
        public String MSAWeb_LocalIP { get; set; }
        /// <summary>
        /// Kept as a string, so it is reported and restored verbatim with no number parsing.
        /// </summary>
        public String MSAWeb_LoginFailedCount { get; set; }

        public String MSAWeb_DbServerName { get; set; }
        /// <summary>
        /// Restored with int.Parse, so a "DB port" line that is not a number makes the import fail.
        /// </summary>
        public int MSAWeb_DbServerPort { get; set; }
        public String MSAWeb_DbName { get; set; }
        public String MSAWeb_DbServerLogin { get; set; }
        public String MSAWeb_DbServerPassword { get; set; }
        #endregion

        #region PACS.Web configurations
        public String PACSWeb_SiteName { get; set; }
        public String PACSWeb_BindingProtocol { get; set; }
        public String PACSWeb_BindingPort { get; set; }
        public String PACSWeb_BindingIP { get; set; }

        public String PACSWeb_DbServerName { get; set; }
        /// <summary>
        /// Parsed back with int.Parse, like the MSA.Web port.
        /// </summary>
        public int PACSWeb_DbServerPort { get; set; }
        public String PACSWeb_DbName { get; set; }
        public String PACSWeb_DbServerLogin { get; set; }
        public String PACSWeb_DbServerPassword { get; set; }

        /// <summary>
        /// Reported as "Dicom libs path", the same label CacheManager uses. The importer keeps the
        /// two apart because each lookup starts inside its own section.
        /// </summary>
        public String PACSWeb_DicomLibsPath { get; set; }
        #endregion

        #region RISAPI.Web configurations
        /// <summary>
        /// RISAPI.Web has site and binding settings but no database settings. Its section appears
        /// only when InstallRISAPI is true.
        /// </summary>
        public String RISAPI_SiteName { get; set; }
        public String RISAPI_BindingProtocol { get; set; }
        public String RISAPI_BindingPort { get; set; }
        public String RISAPI_BindingIP { get; set; }

        public String RISAPI_HISName { get; set; }

        public String RISAPI_DefaultSiteCode { get; set; }
        #endregion

        #region MDWorklist configurations
        /// <summary>
        /// MDWorklist settings are reported and restored only when InstallMDWorklist is true. On
        /// import, the port and the maximum string length go through int.Parse.
        /// </summary>
        public String MDWorklist_ServiceName { get; set; }
        public int MDWorklist_MyPort { get; set; }
        public String MDWorklist_MyAETitle { get; set; }
        public int MDWorklist_MaxDicomStringLength { get; set; }
        /// <summary>
        /// Reported through bool's ToString, which gives "True" or "False". Boolean.Parse accepts
        /// both forms on import.
        /// </summary>
        public bool MDWorklist_UseAccNo4PatientId { get; set; }
        #endregion

        #region MDStorage configurations
        /// <summary>
        /// MDStorage shares the "Service name", "AETitle" and "Port" labels with MDWorklist. The
        /// importer therefore finds the MDStorage header first and reads these labels after it.
        /// </summary>
        public String MDStorage_ServiceName { get; set; }
        public int MDStorage_MyPort { get; set; }
        public String MDStorage_MyAETitle { get; set; }
        #endregion

        #region CacheManager properties
        /// <summary>
        /// CacheManager settings are reported under the header "MDStorage.CacheManager service
        /// info:", which is the exact text the importer searches for.
        /// </summary>
        public String CacheManager_ServiceName { get; set; }
        /// <summary>
        /// Restored with int.Parse.
        /// </summary>
        public int CacheManager_ProcessHour { get; set; }
        public String CacheManager_DicomLibsPath { get; set; }
        #endregion

        /// <summary>
        /// The members have no explicit values, so they number 0 through 5 in declaration order.
        /// Reordering them changes those numbers.
        /// </summary>
        public enum SetupStep
        {
            SystemCheck,
            DownloadCode,
            CreateDatabase,
            OpenMSA,
            EditWebConfig,
            Complete
        }

        /// <summary>
        /// Public fields that pick which modules are installed. The constructor turns InstallRIS
        /// on, and the rest start false. InstallRIS also stands for the AutoDiscardReport service
        /// in the help text, the report and navigation.
        /// </summary>
        public bool InstallPACS;
        public bool InstallMSA;
        public bool InstallRIS;
        public bool InstallRISAPI;
        public bool InstallMDWorklist;
        public bool InstallMDStorage;
        public bool InstallCacheManager;

        /// <summary>
        /// The order of this list sets the order in which GetNextModule and GetPreviousModule walk
        /// the web modules. Each name must match a string that IsModuleInstalling tests.
        /// </summary>
        private List<String> lstWebModules;
        /// <summary>
        /// Services are visited after all web modules, in this order. IsModuleInstalling ties
        /// "AutoDiscardReport" to InstallRIS.
        /// </summary>
        private List<String> lstServices;

        /// <summary>
        /// Backing field for GetInstance. It stays null until the first call.
        /// </summary>
        private static HelperModels _instance = null;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static HelperModels GetInstance()
        {
            if (_instance == null)
            {
                _instance = new HelperModels();
            }
            return _instance;
        }

        /// <summary>
        /// Sets the defaults the wizard starts from and builds the two navigation lists. A fresh
        /// object has every Install flag false except InstallRIS.
        /// </summary>
        public HelperModels()
        {
            IsNewRISPACS = true;
            this.ServerType = PACSServerType.LocalServer;
            this.MSAType = MSAServerType.MSAReal;
            InstallRIS = true;

            // These names are the module identifiers that the navigation methods accept and
            // return.
            lstWebModules = new List<String>() { "RIS", "PACS", "RISAPI", "MSA" };
            lstServices = new List<string>() { "AutoDiscardReport", "MDWorklist", "MDStorage", "CacheManager" };
            LicenseFailedlMaximum = 12;
        }

        /// <summary>
        /// Opening tag for each optional-module line inserted into HelperInfo. Each use closes it
        /// with "&lt;/p&gt;".
        /// </summary>
        private String pBigModule = "<p style='font-size:14px;margin:2px 0 2px 16px;'>";
        #region HelperInfo
        /// <summary>
        /// HTML template for the step guide. Its single {0} placeholder receives the
        /// optional-module lines. Because the text is passed to String.Format, any literal brace
        /// added to it must be doubled, or formatting throws FormatException.
        /// </summary>
        public static String HelperInfo = @"
            <html>
                <body style=""font-family:sans-serif;font-size:12px;background-color:#cde8df"">
                    <p style='font-size:15px;margin:2px;'>* Step 1: System checking</p>
                    <p style='font-size:15px;margin:2px;'>* Step 2: Download code</p>
                    <p style='font-size:15px;margin:2px;'>* Step 3: Configuration</p>
                    <p style='font-size:14px;margin:2px 0 2px 24px;'>- RIS.WEB</p>
                    <p style='font-size:14px;margin:2px 0 2px 36px;'>+ Site general info </p>
                    <p style='font-size:14px;margin:2px 0 2px 36px;'>+ Database info </p>
                    <p style='font-size:14px;margin:2px 0 2px 36px;'>+ MSA info and keys </p>
                    <p style='font-size:14px;margin:2px 0 2px 36px;'>+ RIS settings </p>
                    <p style='font-size:14px;margin:2px 0 2px 36px;'>+ Other settings </p>
                    {0}
                    <p style='font-size:15px;margin:2px;'>* Step 4: Processing setup</p>
                    <p style='font-size:15px;margin:2px;'>* Step 5: Register license key</p>
                    <p style='font-size:15px;margin:2px;'>* Step 6: RIS PostInstall</p>
                    <p style='font-size:15px;margin:2px;'>* Step 7: Automation test</p> 
                    <br/>
                    <span style='font-size:14px;color:red;'>Hãy cẩn thận làm từng bước.<br/>Good luck!</span>
                </body>
            </html>
        ";
        #endregion

        /// <summary>
        /// Returns the step guide with the module lines filled in and the first occurrence of
        /// currentStep wrapped in a bold blue span. currentStep must be text present in the
        /// rendered HTML, for example "Step 2: Download code". If it is not found, IndexOf gives -1
        /// and Substring throws ArgumentOutOfRangeException, which this method does not catch.
        /// </summary>
        public string GetCurrentStepInfo(string currentStep)
        {
            string helpContent = HelperInfo;
            string AdditionContent = "";

            // Web modules are listed in the same order as in lstWebModules, followed by the
            // services. RIS.WEB already has its own lines in the template, so it adds nothing
            // here.
            if (InstallPACS)
            {
                AdditionContent += pBigModule + "- PACS.Web" + "</p>";
            }
            if (InstallRISAPI)
            {
                AdditionContent += pBigModule + "- RISAPI.Web" + "</p>";
            }
            if (InstallMSA)
            {
                AdditionContent += pBigModule + "- MSA.Web" + "</p>";
            }

            // The AutoDiscardReport line follows InstallRIS, matching how IsModuleInstalling and
            // ToStringReport tie that service to RIS.
            if (InstallRIS)
            {
                AdditionContent += pBigModule + "- AutoDiscardReport Service" + "</p>";
            }
            if (InstallMDWorklist)
            {
                AdditionContent += pBigModule + "- MDWorklist Service" + "</p>";
            }
            if (InstallMDStorage)
            {
                AdditionContent += pBigModule + "- MDStorage Service" + "</p>";
            }
            if (InstallCacheManager)
            {
                AdditionContent += pBigModule + "- CacheManager Service" + "</p>";
            }

            // Fills {0}. With InstallRIS off and no optional module selected, AdditionContent is
            // empty and the placeholder simply disappears.
            helpContent = String.Format(HelperInfo, AdditionContent);

            // Only the first match is highlighted. A short value that also occurs in an earlier
            // line or inside markup would highlight the wrong place.
            int pos1 = helpContent.IndexOf(currentStep);

            // Inserting the opening span before the match shifts the text, so pos1 now points at
            // the "<" of that span tag.
            helpContent = helpContent.Substring(0, pos1) +
            "<span style='color:blue;font-weight:bold;'>" + helpContent.Substring(pos1);

            // Searching from pos1 + 10 skips the span's own "<". The span tag holds no other "<"
            // and is longer than 10 characters, so for any currentStep length pos2 lands on the
            // next tag after the step text, normally its closing "</p>". For "* Step 2: Download
            // code</p>", the span ends right after "Download code".
            int pos2 = helpContent.IndexOf("<", pos1 + 10);

            // Closing the span before that tag keeps the highlight inside one paragraph.
            helpContent = helpContent.Substring(0, pos2) +
            "</span>" + helpContent.Substring(pos2);

            return helpContent;
        }
        /// <summary>
        /// Builds a plain-text summary of the chosen modules and their settings, one "Label: value"
        /// per line, each ending in "\n". ImportFromFile parses exactly this layout, so any change
        /// here to label text, headers or section order must be made there too. The PACS.Web,
        /// RISAPI.Web, MSA.Web, MDWorklist, MDStorage and CacheManager sections appear only for
        /// installed modules. The RIS.WEB site info and AutoDiscardReport sections are always
        /// written.
        /// </summary>
        public String ToStringReport()
        {
            StringBuilder sb = new StringBuilder();

            // Flags are appended through bool's ToString, so each shows as "True" or "False", the
            // forms Boolean.Parse reads back.
            sb.Append("MODULES INSTALL:\n");
            sb.Append("============================================\n\n");

            // The RIS.Web line must come first in this block, because the importer finds it and
            // then looks for each later flag label after it. The blank line before it supplies the
            // "\n" that the importer includes in its search text.
            sb.Append("RIS.Web: " + InstallRIS + "\n");
            sb.Append("PACS.Web: " + InstallPACS + "\n");
            sb.Append("MSA.Web: " + InstallMSA + "\n");
            sb.Append("RISAPI.Web: " + InstallRISAPI + "\n");
            // AutoDiscardReport has no flag of its own and repeats InstallRIS. The importer skips
            // this line.
            sb.Append("AutoDiscardReport service: " + InstallRIS + "\n");
            sb.Append("MDWorklist service: " + InstallMDWorklist + "\n");
            sb.Append("MDStorage service: " + InstallMDStorage + "\n");
            sb.Append("CacheManager service: " + InstallCacheManager + "\n");
            sb.Append("============================================\n\n");

            // Written even when InstallRIS is false, but the importer reads it only when
            // InstallRIS is true.
            sb.Append("RIS.WEB SITE INFO\n");
            sb.Append("============================================\n\n");
            sb.Append("Site name: " + this.SiteName + "\n");
            sb.Append("Domain: " + this.SiteDomain + "\n");
            sb.Append("BindingIP: " + this.BindingIP + "\n");
            // Derived from IsNewRISPACS for the reader only. The importer does not parse this
            // line.
            sb.Append("Server type: " + (this.IsNewRISPACS ? "new" : "old") + "\n");
            sb.Append("MSA domain: " + this.MSAMainDomain + "\n");
            sb.Append("MSA Url: " + this.MSAUrl + "\n");
            sb.Append("SystemId: " + this.SystemId + "\n\n");

            sb.Append("Folder code: " + this.DownloadCodeFolder + "\n");
            sb.Append("URL git: " + this.GitUrl + "\n\n");

            sb.Append("Database: \n");
            sb.Append("Server: " + this.DbServerName + "\n");
            sb.Append("PACS db: " + this.DbNamePacs + "\n");
            sb.Append("DB user: " + "user_" + this.DbNamePacs + "\n");
            sb.Append("DB pass: " + this.DbUserPass + "\n");
            if (UseLog4net)
            {
                sb.Append("Log4net db: " + this.DbNameLog4net + "\n");
                sb.Append("DB user: " + "user_" + this.DbNameLog4net + "\n");
                sb.Append("DB pass: " + this.DbUserLog4netPass + "\n");
            }
            if (!IsNewRISPACS)
            {
                sb.Append("Old databases: \n");
                sb.Append("Arr db: " + this.DbNameArrdb + "\n");
                sb.Append("Pacsdb db: " + this.DbNamePacsdb + "\n");
            }
            sb.Append("\n\n");

            sb.Append("Folders: \n");
            sb.Append("Dicom folder (Dcm4cheeMapDriver): " + this.DicomFolder + "\n");
            sb.Append("Media folder (MediaFolder): " + this.MediaFolder + "\n");
            sb.Append("TempMedia: " + this.TempMediaFolder + "\n");
            sb.Append("InitialDicomPath: " + this.InitialDicomPath + "\n");
            sb.Append("3DPath: " + this.Path3DFilesFolder + "\n");
            sb.Append("PathUpgradeLogs: " + this.UpgradeLogsFolder + "\n\n");

            sb.Append("Tools: \n");
            sb.Append("wkhtmltopdf.exe (PDFAppPath): " + this.ToolPdfAppPath + "\n");
            sb.Append("mscTestContourFilter.exe (3DFilePath): " + this.Tool3DFile + "\n\n");

            sb.Append("AuthLocalService user: " + this.AuthUser + "\n");
            sb.Append("AuthLocalService password: " + this.AuthPassword + "\n");

            sb.Append("================================================\n\n\n");

            // Optional sections are written in the order PACS.Web, RISAPI.Web, MSA.Web, then
            // AutoDiscardReport, MDWorklist, MDStorage and CacheManager. The importer only moves
            // forward, so it relies on this exact order.
            if (InstallPACS) //PACS.Web
            {
                sb.Append("PACS.Web info: \n");
                sb.Append("=================================\n");
                sb.Append("Website name: " + this.PACSWeb_SiteName + "\n");
                sb.Append("Binding: " + this.PACSWeb_BindingProtocol + "://" + this.PACSWeb_BindingIP + ":" + this.PACSWeb_BindingPort + "\n");
                sb.Append("Database: \n");
                sb.Append("    DB server: " + this.PACSWeb_DbServerName + "\n");
                sb.Append("    DB port: " + this.PACSWeb_DbServerPort + "\n");
                sb.Append("    DB user: " + this.PACSWeb_DbServerLogin + "\n");
                sb.Append("    DB password: " + this.PACSWeb_DbServerPassword + "\n");
                sb.Append("Dicom libs path: " + this.PACSWeb_DicomLibsPath + "\n");

                sb.Append("================================================\n\n\n");
            }

            if (InstallRISAPI) //RISAPI.Web
            {
                sb.Append("RISAPI.Web info: \n");
                sb.Append("=================================\n");
                sb.Append("Website name: " + this.RISAPI_SiteName + "\n");
                sb.Append("Binding: " + this.RISAPI_BindingProtocol + "://" + this.RISAPI_BindingIP + ":" + this.RISAPI_BindingPort + "\n");
                sb.Append("HIS name: " + this.RISAPI_HISName + "\n");
                sb.Append("Default site code: " + this.RISAPI_DefaultSiteCode + "\n");

                sb.Append("================================================\n\n\n");
            }

            if (InstallMSA) //MSA.Web
            {
                sb.Append("MSA.Web info: \n");
                sb.Append("=================================\n");
                sb.Append("Website name: " + this.MSAWeb_SiteName + "\n");
                sb.Append("Binding: " + this.MSAWeb_BindingProtocol + "://" + this.MSAWeb_BindingIP + ":" + this.MSAWeb_BindingPort + "\n");
                sb.Append("Database: \n");
                sb.Append("    DB server: " + this.MSAWeb_DbServerName + "\n");
                sb.Append("    DB port: " + this.MSAWeb_DbServerPort + "\n");
                sb.Append("    DB user: " + this.MSAWeb_DbServerLogin + "\n");
                sb.Append("    DB password: " + this.MSAWeb_DbServerPassword + "\n");
                sb.Append("Login failed count: " + this.MSAWeb_LoginFailedCount + "\n");
                sb.Append("Local IP: " + this.MSAWeb_LocalIP + "\n");

                sb.Append("================================================\n\n\n");
            }

            //Auto discard service
            sb.Append("AutoDiscardReport Service info: \n");
            sb.Append("=================================\n");
            // Written for every install regardless of the flags, and the importer always expects
            // it.
            sb.Append("Service name: " + this.AutoDiscardServiceName + "\n");
            sb.Append("AutoDiscardReportingTime: " + this.AutoDiscardReportingTime + "\n");
            sb.Append("AutoDiscardApprovingTime: " + this.AutoDiscardApprovingTime + "\n");
            sb.Append("AutoDiscardSocketIP: " + this.AutoDiscardSocketIP + "\n");
            sb.Append("AutoDiscardSocketPort: " + this.AutoDiscardSocketPort + "\n\n");
            sb.Append("================================================\n\n\n");

            if (InstallMDWorklist) //MDWorklist
            {
                sb.Append("MDWorklist service info: \n");
                sb.Append("=================================\n");
                sb.Append("Service name: " + this.MDWorklist_ServiceName + "\n");
                sb.Append("AETitle: " + this.MDWorklist_MyAETitle + "\n");
                sb.Append("Port: " + this.MDWorklist_MyPort + "\n");
                sb.Append("UseAccNo4PatientId: " + this.MDWorklist_UseAccNo4PatientId + "\n");
                sb.Append("MaxDicomStringLength: " + this.MDWorklist_MaxDicomStringLength + "\n");

                sb.Append("================================================\n\n\n");
            }

            if (InstallMDStorage) //MDStorage
            {
                sb.Append("MDStorage service info: \n");
                sb.Append("=================================\n");
                sb.Append("Service name: " + this.MDStorage_ServiceName + "\n");
                sb.Append("AETitle: " + this.MDStorage_MyAETitle + "\n");
                sb.Append("Port: " + this.MDStorage_MyPort + "\n");

                sb.Append("================================================\n\n\n");
            }

            if (InstallCacheManager) //CacheManager
            {
                sb.Append("MDStorage.CacheManager service info: \n");
                sb.Append("=================================\n");
                sb.Append("Service name: " + this.CacheManager_ServiceName + "\n");
                sb.Append("ProcessHour: " + this.CacheManager_ProcessHour + "\n");
                sb.Append("Dicom libs path: " + this.CacheManager_DicomLibsPath + "\n");

                sb.Append("================================================\n\n\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Logger name used when an import fails.
        /// </summary>
        private static String LOGTAG = "HelperModels";
        /// <summary>
        /// Loads settings from text in ToStringReport's layout and returns true when every expected
        /// line was found and parsed. A single cursor, iStartIdx, only moves forward: each label is
        /// searched from where the previous one was found, and each value runs from the end of its
        /// label to the next "\n". This lets labels that repeat across sections, such as "Website
        /// name: " or "Service name: ", resolve to the right section, but it also means sections
        /// must come in the written order. Properties are set as they are parsed, so a false result
        /// can leave earlier ones already overwritten.
        /// </summary>
        public bool ImportFromFile(String content)
        {
            try
            {
                // The search text begins with "\n", which ties the label to the start of a line.
                // It is 10 characters long in all, so the value begins at iStartIdx + 10.
                int iStartIdx = content.IndexOf("\nRIS.Web: ");
                if (iStartIdx == -1) return false;
                // Starting the newline search at iStartIdx + 2 steps past the label's own leading
                // "\n", so the match is the newline that ends this value. For "\nRIS.Web: True\n",
                // the value is the 4 characters "True".
                int nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding
                // white space allowed. Anything else throws FormatException, which the catch below
                // turns into a false result.
                this.InstallRIS = Boolean.Parse(content.Substring(iStartIdx + 10, nextNewLineIdx - iStartIdx - 10));

                // From here on the label length comes from searchString.Length instead of a fixed
                // number, in the same value-extraction formula.
                String searchString = "\nPACS.Web: ";
                // Searching from the previous label's position enforces order: a flag line placed
                // before RIS.Web would not be found.
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallPACS = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "\nMSA.Web: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallMSA = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "\nRISAPI.Web: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallRISAPI = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "\nMDWorklist service: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallMDWorklist = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "\nMDStorage service: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallMDStorage = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "\nCacheManager service: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.InstallCacheManager = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                // The RIS.WEB site block is parsed only when InstallRIS is true. Otherwise it is
                // skipped, and the cursor stays in the module block.
                if (InstallRIS)
                {
                    // Finding the header first puts the cursor past the module flags, so the label
                    // searches that follow start inside this section.
                    iStartIdx = content.IndexOf("RIS.WEB SITE INFO", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Site name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.SiteName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    // The case-sensitive "Domain: " search finds the Domain line. That line comes
                    // before "MSA domain: ", whose lower-case "domain" would not match anyway.
                    searchString = "Domain: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.SiteDomain = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "BindingIP: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.BindingIP = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    // The next search skips over the "Server type" line that sits between
                    // BindingIP and MSA domain.
                    this.IsNewRISPACS = true;

                    searchString = "MSA domain: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAMainDomain = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "MSA Url: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAUrl = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "SystemId: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.SystemId = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Folder code: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.DownloadCodeFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "URL git: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.GitUrl = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    //Database
                    searchString = "Server: ";
                    // This finds the database server line. The later "DB server: " labels have a
                    // lower-case "server", so this case-sensitive search never matches them.
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.DbServerName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "PACS db: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.DbNamePacs = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    // Searching straight for the password label skips the derived "DB user" line
                    // between "PACS db" and "DB pass".
                    searchString = "DB pass: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.DbUserPass = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    //Folders
                    searchString = "Dicom folder (Dcm4cheeMapDriver): ";
                    // Folder labels are matched together with their parenthesised parts, so
                    // renaming one in ToStringReport breaks the import.
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.DicomFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Media folder (MediaFolder): ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MediaFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "TempMedia: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.TempMediaFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "InitialDicomPath: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.InitialDicomPath = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "3DPath: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.Path3DFilesFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "PathUpgradeLogs: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.UpgradeLogsFolder = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "wkhtmltopdf.exe (PDFAppPath): ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.ToolPdfAppPath = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "mscTestContourFilter.exe (3DFilePath): ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.Tool3DFile = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    // Each value runs to the end of its line, so a password that contains "\n"
                    // would be cut at the first line break.
                    searchString = "AuthLocalService user: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.AuthUser = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "AuthLocalService password: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.AuthPassword = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                }

                //PACS.Web
                if (InstallPACS)
                {
                    // Each optional section starts by finding its header. That moves the cursor
                    // into the section before any label shared with other sections is searched.
                    iStartIdx = content.IndexOf("PACS.Web info", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Website name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.PACSWeb_SiteName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                    

                    searchString = "Binding: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    String binding = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                    int p1 = binding.IndexOf("://");
                    this.PACSWeb_BindingProtocol = binding.Substring(0, p1);

                    // The search starts at p1 + 1 so the colon of "://" itself is skipped. With no
                    // port colon, p2 is -1, the IP Substring gets a negative length and throws,
                    // and the import returns false. A line without "://" fails the same way at the
                    // protocol Substring.
                    int p2 = binding.IndexOf(":", p1 + 1);
                    this.PACSWeb_BindingIP = binding.Substring(p1 + 3, p2 - p1 - 3);

                    if (p2 < binding.Length)
                        this.PACSWeb_BindingPort = binding.Substring(p2 + 1);

                    searchString = "DB server: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.PACSWeb_DbServerName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "DB port: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    // int.Parse throws FormatException on text that is not a whole number, and
                    // OverflowException for values beyond the int range. Both end in a false
                    // result.
                    this.PACSWeb_DbServerPort = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                    searchString = "DB user: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.PACSWeb_DbServerLogin = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "DB password: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.PACSWeb_DbServerPassword = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Dicom libs path: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.PACSWeb_DicomLibsPath = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                }

                //RISAPI.Web
                if (InstallRISAPI)
                {
                    // RISAPI.Web uses the same header-first lookup and binding split as PACS.Web.
                    // Its "Website name: " search starts after any PACS.Web section, so it cannot
                    // pick up the PACS value.
                    iStartIdx = content.IndexOf("RISAPI.Web info", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Website name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.RISAPI_SiteName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Binding: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    String binding = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                    int p1 = binding.IndexOf("://");
                    this.RISAPI_BindingProtocol = binding.Substring(0, p1);
                    int p2 = binding.IndexOf(":", p1 + 1);
                    this.RISAPI_BindingIP = binding.Substring(p1 + 3, p2 - p1 - 3);

                    if (p2 < binding.Length)
                        this.RISAPI_BindingPort = binding.Substring(p2 + 1);

                    searchString = "HIS name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.RISAPI_HISName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Default site code: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.RISAPI_DefaultSiteCode = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                }


                //MSA.Web
                if (InstallMSA)
                {
                    // When PACS.Web or RISAPI.Web was read before, the cursor is already past
                    // their "Website name", "Binding" and DB lines, so these searches land in the
                    // MSA.Web section.
                    iStartIdx = content.IndexOf("MSA.Web info", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Website name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_SiteName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Binding: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    String binding = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                    int p1 = binding.IndexOf("://");
                    this.MSAWeb_BindingProtocol = binding.Substring(0, p1);
                    int p2 = binding.IndexOf(":", p1 + 1);
                    this.MSAWeb_BindingIP = binding.Substring(p1 + 3, p2 - p1 - 3);
                    if (p2 < binding.Length)
                        this.MSAWeb_BindingPort = binding.Substring(p2 + 1);

                    searchString = "DB server: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_DbServerName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "DB port: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_DbServerPort = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));
     

                    searchString = "DB user: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_DbServerLogin = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "DB password: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_DbServerPassword = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Login failed count: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    // Login failed count is copied as text, unlike the database port above it.
                    this.MSAWeb_LoginFailedCount = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Local IP: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MSAWeb_LocalIP = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                }


                //AutoDiscardReport Service info:
                iStartIdx = content.IndexOf("AutoDiscardReport Service info:", iStartIdx);
                if (iStartIdx == -1) return false;

                // The AutoDiscardReport section is always read, matching ToStringReport, which
                // always writes it. Its "Service name: " is the first one after its header.
                searchString = "Service name: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.AutoDiscardServiceName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                searchString = "AutoDiscardReportingTime: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                // ToStringReport writes the times and port from int properties, so a report it
                // produced always holds digits on these lines.
                this.AutoDiscardReportingTime = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "AutoDiscardApprovingTime: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.AutoDiscardApprovingTime = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                searchString = "AutoDiscardSocketIP: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.AutoDiscardSocketIP = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                searchString = "AutoDiscardSocketPort: ";
                iStartIdx = content.IndexOf(searchString, iStartIdx);
                if (iStartIdx == -1) return false;
                nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                if (nextNewLineIdx == -1) return false;
                this.AutoDiscardSocketPort = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));



                //MDWorklist
                if (InstallMDWorklist)
                {
                    // Found after the AutoDiscardReport section, as in the report.
                    iStartIdx = content.IndexOf("MDWorklist service info:", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Service name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDWorklist_ServiceName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "AETitle: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDWorklist_MyAETitle = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    // The cursor is already past "AutoDiscardSocketPort: ", so this "Port: "
                    // search lands on the MDWorklist port line.
                    searchString = "Port: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDWorklist_MyPort = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                    searchString = "UseAccNo4PatientId: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    // Parsed with Boolean.Parse, like the module flags.
                    this.MDWorklist_UseAccNo4PatientId = Boolean.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                    searchString = "MaxDicomStringLength: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDWorklist_MaxDicomStringLength = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));
                }

                //MDStorage
                if (InstallMDStorage)
                {
                    // The MDStorage header is found first, so the shared labels resolve to the
                    // MDStorage lines and not the MDWorklist ones. This header text does not occur
                    // inside "MDStorage.CacheManager service info:", because a dot follows
                    // "MDStorage" there.
                    iStartIdx = content.IndexOf("MDStorage service info:", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Service name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDStorage_ServiceName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "AETitle: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDStorage_MyAETitle = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "Port: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.MDStorage_MyPort = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));
                }

                //CacheManager
                if (InstallCacheManager)
                {
                    // Searches for the exact CacheManager header written by ToStringReport.
                    iStartIdx = content.IndexOf("MDStorage.CacheManager service info:", iStartIdx);
                    if (iStartIdx == -1) return false;

                    searchString = "Service name: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.CacheManager_ServiceName = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);

                    searchString = "ProcessHour: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.CacheManager_ProcessHour = int.Parse(content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length));

                    // This "Dicom libs path: " is found after the ProcessHour line, so PACS.Web's
                    // earlier line with the same label cannot match.
                    searchString = "Dicom libs path: ";
                    iStartIdx = content.IndexOf(searchString, iStartIdx);
                    if (iStartIdx == -1) return false;
                    nextNewLineIdx = content.IndexOf("\n", iStartIdx + 2);
                    if (nextNewLineIdx == -1) return false;
                    this.CacheManager_DicomLibsPath = content.Substring(iStartIdx + searchString.Length, nextNewLineIdx - iStartIdx - searchString.Length);
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged at Fatal level through log4net and reported as false.
                // That includes parse errors, a Substring with bad bounds, and a null content,
                // where IndexOf on null throws NullReferenceException.
                log4net.LogManager.GetLogger(LOGTAG).Fatal("ImportFromFile exception", ex);
                return false;
            }

            // Reached only when every required label was found. Content after the last parsed line
            // is ignored.
            return true;
        }

        /// <summary>
        /// Returns the name of the next module the wizard should show after currentModule, or ""
        /// when there is none. Only the exact, case-sensitive currentType "web" searches
        /// lstWebModules; any other value is treated as a service.
        /// </summary>
        public String GetNextModule(String currentModule, String currentType)
        {
            if (currentType == "web")
            {
                // FindIndex compares names with Equals, so the match is exact and case-sensitive.
                // An unknown name gives -1 and an empty result.
                int idx = lstWebModules.FindIndex(delegate(String en) { return en.Equals(currentModule); });
                if (idx == -1) return "";

                // Later web modules are checked first, skipping any not being installed. With PACS
                // off and RISAPI on, starting from "RIS" returns "RISAPI".
                for (int i = idx + 1; i < lstWebModules.Count; i++)
                    if (IsModuleInstalling(lstWebModules[i]))
                        return lstWebModules[i];
                // After the last selected web module comes the first selected service.
                // AutoDiscardReport follows InstallRIS, which starts true, so starting from "MSA"
                // this usually yields "AutoDiscardReport".
                for (int i = 0; i < lstServices.Count; i++)
                    if (IsModuleInstalling(lstServices[i]))
                        return lstServices[i];
            }
            else
            {
                // A service moves only forward within lstServices. After the last selected
                // service, the result is "".
                int idx = lstServices.FindIndex(delegate(String en) { return en.Equals(currentModule); });
                if (idx == -1) return "";

                for (int i = idx + 1; i < lstServices.Count; i++)
                    if (IsModuleInstalling(lstServices[i]))
                        return lstServices[i];
            }
            return "";
        }

        /// <summary>
        /// Mirror of GetNextModule: returns the closest earlier selected module, or "".
        /// </summary>
        public String GetPreviousModule(String currentModule, String currentType)
        {
            if (currentType == "web")
            {
                int idx = lstWebModules.FindIndex(delegate(String en) { return en.Equals(currentModule); });
                if (idx == -1) return "";
                // "RIS" is the first web module, so from there nothing is earlier and the result
                // is "", even when RIS is selected.
                for (int i = idx - 1; i >= 0; i--)
                    if (IsModuleInstalling(lstWebModules[i]))
                        return lstWebModules[i];

                return "";
            }
            else
            {
                int idx = lstServices.FindIndex(delegate(String en) { return en.Equals(currentModule); });
                // An unknown service name skips this loop instead of returning "". It then falls
                // through to the web list, unlike in the web branch.
                if (idx > -1)
                {
                    for (int i = idx - 1; i >= 0; i--)
                        if (IsModuleInstalling(lstServices[i]))
                            return lstServices[i];
                }

                // From the first selected service, the path goes back to the last selected web
                // module by scanning lstWebModules from its end. From "MDWorklist" with InstallRIS
                // on, the loop above already returns "AutoDiscardReport".
                for (int i = lstWebModules.Count - 1; i >= 0; i--)
                    if (IsModuleInstalling(lstWebModules[i]))
                        return lstWebModules[i];
            }

            return "";
        }

        /// <summary>
        /// Maps a module name from the two lists to its Install flag. Names are compared exactly,
        /// and unknown names count as not installing.
        /// </summary>
        private bool IsModuleInstalling(String module)
        {
            // RIS and AutoDiscardReport share InstallRIS, so selecting RIS always brings the
            // service along in navigation.
            if (module == "RIS" || module == "AutoDiscardReport")
                return InstallRIS;
            else if (module == "PACS")
                return InstallPACS;
            else if (module == "MSA")
                return InstallMSA;
            else if (module == "RISAPI")
                return InstallRISAPI;
            else if (module == "MDWorklist")
                return InstallMDWorklist;
            else if (module == "MDStorage")
                return InstallMDStorage;
            else if (module == "CacheManager")
                return InstallCacheManager;

            return false;
        }

        /// <summary>
        /// Total wizard steps: a base of 7, the number of numbered steps in HelperInfo, plus one
        /// per selected optional module among PACS, RISAPI, MSA, MDWorklist, MDStorage and
        /// CacheManager. InstallRIS adds nothing. With PACS and MDStorage selected the count is 9,
        /// and with all six it is 13.
        /// </summary>
        public int GetInstallStepCount()
        {
            int count = 7;
            if (InstallPACS)
                count += 1;
            if (InstallRISAPI)
                count += 1;
            if (InstallMSA)
                count += 1;
            if (InstallMDWorklist)
                count += 1;
            if (InstallMDStorage)
                count += 1;
            if (InstallCacheManager)
                count += 1;

            return count;
        }
    }
}
