/*
 * Runs the installation of a RIS site, plus optional PACS, RISAPI and MSA websites and Windows
 * services, on a background worker once the form is shown. bgWorker_DoWork calls the step methods
 * in a fixed order. They take their settings from the HelperModels singleton, run SQL scripts,
 * build config files from -clone templates, create IIS sites, grant IIS_IUSRS folder rights and
 * call an account web service. Each step appends to sProgressLog, which the UI-thread handlers
 * show and finally write to a log file. Database, web.config, website and permission failures end
 * the run; other failures report FALSE and the run continues.
 */
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using PacsInstallTool.Models;
using PacsInstallTool.vn.ralmefen.login;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace PacsInstallTool
{
    /// <summary>
    /// A wizard page. The constructor only fills the step panel, Shown starts bgWorker, and the
    /// worker handlers keep the progress bar and text box current. The Next and Back buttons
    /// replace this form with the following or previous page. Next stays disabled until the worker
    /// enables it, either on a successful user registration or when the run completes.
    /// </summary>
    public class Post_Processing : Form
    {
        /// <summary>
        /// Logger name for every log call in this class. It is static because the static
        /// CreateVirtualDirectory also logs with it.
        /// </summary>
        private static string LOGTAG = "Post_Processing";
        /// <summary>
        /// Designer container released in Dispose. InitializeComponent never assigns it, so it
        /// stays null and Dispose passes over it.
        /// </summary>
        private IContainer components = null;

        private ProgressBar progressBarMain;
        private Button btnNextStep;
        private BackgroundWorker bgWorker;
        private Button btnBackStep;
        private WebBrowser htmlLblSteps;
        private TextBox txtProgress;
        /// <summary>
        /// Running progress text. The step methods append to it on the worker thread, and
        /// bgWorker_ProgressChanged and bgWorker_RunWorkerCompleted show the whole string on the UI
        /// thread. The completion handler also writes it to the install log file, and
        /// bgWorker_DoWork replaces it at the start of a run.
        /// </summary>
        string sProgressLog = "";

        /// <summary>
        /// Folder of the RIS database scripts, relative to DownloadCodeFolder. It begins and ends
        /// with a backslash, so DownloadCodeFolder is expected without a trailing one and script
        /// names are appended directly. D:\Code gives D:\Code\4-DBScripts\RIS.Web\ followed by
        /// Scripts4Tool\ and the file name.
        /// </summary>
        const string CREATE_DB_FILE_PATH = "\\4-DBScripts\\RIS.Web\\";

        public Post_Processing()
        {
            InitializeComponent();

            log4net.LogManager.GetLogger(LOGTAG).Info("Step 4: Post_Processing");

            // The step panel is HTML supplied by the helper for the "Step 4" key. No installation
            // work happens in the constructor; it starts when the form is first shown.
            String sHtml = HelperModels.GetInstance().GetCurrentStepInfo("Step 4");
            htmlLblSteps.DocumentText = sHtml;
        }

        /// <summary>
        /// Creates and prepares the databases by running script files in order over one connection
        /// opened on master. Each script is read from disk, its placeholder words are replaced by
        /// values from the helper, and RunSqlScript runs it. The first script that fails returns
        /// false, and the rest do not run. Other exceptions, such as a missing script file or a
        /// failed login, are logged and also return false, but they add nothing to sProgressLog, so
        /// the progress text then shows only FALSE.
        /// </summary>
        private bool CreateDb()
        {
            try
            {
                HelperModels _helper = HelperModels.GetInstance();

                string codePath = _helper.DownloadCodeFolder + CREATE_DB_FILE_PATH;

                // create default DBs first
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                // A SQL Server login is used, not Windows authentication, and master is the
                // starting catalog because the scripts create the databases. The builder quotes
                // values where needed, so a password containing ';' or '=' stays one value.
                builder.DataSource = HelperModels.GetInstance().DbServerName;
                builder.UserID = HelperModels.GetInstance().DbServerLogin;
                builder.Password = HelperModels.GetInstance().DbServerPassword;
                builder.InitialCatalog = "master";

                // The using block closes the connection on every exit, including the early return
                // false after a failed script.
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();

                    // The older arrdb and pacsdb databases are restored, and their logins created,
                    // only when the install is not a new RIS/PACS. The same flag later adds their
                    // user security and, in EditWebConfig, their entity connection strings.
                    if (!_helper.IsNewRISPACS)
                    {
                        // create arrdb & pacsdb if install PACS
                        sProgressLog += "Restore ArrDB and PACSDB..\r\n";
                        string sql = File.ReadAllText(codePath + "Scripts4Tool\\Local_RestoreArrDB&PacsDB.sql");
                        // string.Replace swaps every occurrence and is case-sensitive.
                        // filePathTool receives the Scripts4Tool folder with its trailing
                        // backslash, so the script can join file names straight onto it;
                        // filePathLog receives DbLogPath.
                        sql = sql
                                .Replace("arrdbdbname", _helper.DbNameArrdb)
                                .Replace("pacsdbdbname", _helper.DbNamePacsdb)
                                .Replace("filePathLog", _helper.DbLogPath)
                                .Replace("filePathTool", codePath + "Scripts4Tool\\");
                        // RunSqlScript has already put the failing batch and its error into the
                        // progress text, so the caller only stops here.
                        if (!RunSqlScript(sql, connection)) { return false; }

                        sProgressLog += "Create old user login for ArrDB and PACSDB..\r\n";
                        string sql2 = File.ReadAllText(codePath + "Scripts4Tool\\OldPACSUserLogin.sql");
                        sql2 = sql2.Replace("arrdbdbname", _helper.DbNameArrdb)
                            .Replace("pacsdbdbname", _helper.DbNamePacsdb)
                            .Replace("userpass", _helper.DbUserPass);
                        if (!RunSqlScript(sql2, connection)) { return false; }
                    }

                    // create DBPACS
                    sProgressLog += "Create DB PACS..\r\n";
                    string sqlCreateDBPacs = File.ReadAllText(codePath + "Scripts4Tool\\[FOR TOOL]Script_Create_New_Pacs_DB.sql");
                    sqlCreateDBPacs = sqlCreateDBPacs
                        .Replace("pacsdbname", _helper.DbNamePacs)
                        .Replace("filePathLog", _helper.DbLogPath);
                    if (!RunSqlScript(sqlCreateDBPacs, connection))
                    {
                        return false;
                    }

                    // tạo tài khoản ban đầu
                    if (_helper.MSAType == HelperModels.MSAServerType.MSAReal) // create user login
                    {
                        sProgressLog += "Create user login..\r\n";
                        string sqlInit = File.ReadAllText(codePath + "Scripts4Tool\\Script_Create_Initial_GroupUser.sql");
                        // The USE line makes the script run in the new PACS database. USE changes
                        // the connection's current database, and that change lasts past the batch,
                        // so later scripts on this connection also start there unless they switch.
                        // With DbNamePacs pacs01 the text starts with "use pacs01" followed by a
                        // line break.
                        sqlInit = "use " + _helper.DbNamePacs + "\r\n" + sqlInit;
                        if (!RunSqlScript(sqlInit, connection))
                        {
                            return false;
                        }
                    }
                    else if (_helper.MSAType == HelperModels.MSAServerType.MSATest) // create user logintest
                    {
                        sProgressLog += "Create user logintest..\r\n";
                        string sqlInit = File.ReadAllText(codePath + "Scripts4Tool\\LoginTest_Script_Create_Initial_GroupUser.sql");
                        sqlInit = "use " + _helper.DbNamePacs + "\r\n" + sqlInit;
                        if (!RunSqlScript(sqlInit, connection))
                        {
                            return false;
                        }
                    }                    

                    // The log4net database has its own script folder beside RIS.Web. Its file path
                    // comes from DbLog4netPath rather than DbLogPath.
                    if (_helper.UseLog4net)
                    {
                        string codePathLog4net = _helper.DownloadCodeFolder + "\\4-DBScripts\\Log4net";

                        sProgressLog += "Create DB Log4net..\r\n";
                        string sqlCreateDBLog = File.ReadAllText(codePathLog4net + "\\[FOR_TOOL]Script_Create_New_Log4net_DB.sql");
                        sqlCreateDBLog = sqlCreateDBLog.Replace("log4netdbname", _helper.DbNameLog4net)
                            .Replace("filePathLog", _helper.DbLog4netPath);
                        if (!RunSqlScript(sqlCreateDBLog, connection))
                        {
                            return false;
                        }
                    }

                    sProgressLog += "Create user login for DB PACS..\r\n";

                    // Local_UserSecurity.sql runs in both cases; only the set of placeholders
                    // filled differs.
                    string sqlScriptPath = codePath + "Scripts4Tool\\Local_UserSecurity.sql";
                    string sql3 = File.ReadAllText(sqlScriptPath);
                    // Without log4net only the PACS placeholders are filled, so any log4net
                    // placeholder words stay in the text as written.
                    if (!_helper.UseLog4net)
                    {
                        sql3 = sql3.Replace("pacsdbname", _helper.DbNamePacs)
                            .Replace("userpass", _helper.DbUserPass);
                    }
                    else
                    {
                        // Each Replace works on the result of the one before. Neither
                        // log4netdbname nor userlog4netpass contains pacsdbname or userpass, so
                        // filling the PACS placeholders first leaves the log4net ones whole.
                        sql3 = sql3.Replace("pacsdbname", _helper.DbNamePacs)
                          .Replace("userpass", _helper.DbUserPass)
                          .Replace("log4netdbname", _helper.DbNameLog4net)
                          .Replace("userlog4netpass", _helper.DbUserLog4netPass);
                    }

                    if (!RunSqlScript(sql3, connection)) { return false; }

                    // Runs only in the same case as the restore step above, after the PACS
                    // database and its logins exist.
                    if (!_helper.IsNewRISPACS)
                    {
                        sProgressLog += "Create user login for old dbs..\r\n";
                        // The old-database script gets the PACS login name built as user_ plus the
                        // PACS database name. This is the same rule the SQLConnection value and
                        // the entity strings in EditWebConfig use; for pacs01 the name is
                        // user_pacs01.
                        string sUsernamePacsOld = "user_" + _helper.DbNamePacs;
                        string sqlScriptPathOld = codePath + "Scripts4Tool\\Local_UserSecurity_Old.sql";
                        string sql4 = File.ReadAllText(sqlScriptPathOld);
                        sql4 = sql4.Replace("arrdbdbname", _helper.DbNameArrdb)
                            .Replace("pacsdbdbname", _helper.DbNamePacsdb)
                            .Replace("user_arrdbdbname", _helper.DbUserPass)
                            .Replace("user_pacsdbdbname", _helper.DbUserPass)
                            .Replace("user_pacsdbname", sUsernamePacsOld)
                            .Replace("userpass", _helper.DbUserPass);
                        if (!RunSqlScript(sql4, connection)) { return false; }                       
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateDb done");

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the file reads, from Open or from anything else in the sequence
                // end up here.
                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }
        }

        /// <summary>
        /// Runs a script made of GO-separated batches on the caller's open connection, one
        /// SqlCommand per batch. A SqlException stops at that batch, appends the batch text,
        /// message and stack trace to sProgressLog, and returns false. No transaction wraps the
        /// batches, so batches already run keep their effects. Other exceptions are handled the
        /// same way by the outer catch.
        /// </summary>
        private bool RunSqlScript(string sqlScript, SqlConnection connection)
        {
            try
            {
                // GO is a client-side batch separator, not T-SQL, so the text is split here.
                // Multiline lets ^ and $ match at each line, IgnoreCase accepts go or Go, and the
                // \s* after GO also takes the \r of CRLF endings, which $ alone does not pass.
                // "CREATE TABLE T(a int)\r\nGO\r\nINSERT ..." becomes two batches. A line such as
                // "GO 2" is not a separator and stays inside its batch.
                var lines = Regex.Split(sqlScript, "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                foreach (var line in lines)
                {
                    // Whitespace-only pieces, such as the text after a final GO, are skipped
                    // rather than sent as empty commands.
                    if (line.Trim() != "")
                    {
                        using (SqlCommand cmd = new SqlCommand(line, connection))
                        {
                            try
                            {
                                // Each batch may run up to 180 seconds, instead of the default 30,
                                // before the command times out. A timeout surfaces as a
                                // SqlException.
                                cmd.CommandTimeout = 180;
                                cmd.ExecuteNonQuery();
                            }
                            catch (SqlException se)
                            {
                                // The failing batch is included whole, so the progress text shows
                                // exactly what the server rejected.
                                sProgressLog += "RunSqlScript sql exception when execute command: " + line;
                                sProgressLog += ".\r\nMessage: " + se.Message + ".\r\nStack trace: " + se.StackTrace + "\r\n";

                                log4net.LogManager.GetLogger(LOGTAG).Fatal("RunSqlScript sql exception", se);
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Non-SQL failures land here, for example an invalid operation on a connection
                // that is not open.
                sProgressLog += "RunSqlScript exception: " + ex.Message + ". Stack trace: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal("RunSqlScript exception", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the RIS site's Web.config from Web-clone.config in SiteCodeFolder. The clone is
        /// loaded into an XmlDocument, and elements are found by tag name anywhere in the document
        /// and changed one group at a time. The result is saved under the real name and the clone
        /// is left untouched, so a rerun starts from the same template. Settings that are null in
        /// the helper mostly keep the template value; some keys are written unconditionally. A
        /// missing clone or a failed save shows a message box and returns false; any other
        /// exception is only logged and returns false.
        /// </summary>
        private bool EditWebConfig()
        {
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string webConfigCloneFile = _helper.SiteCodeFolder + "\\Web-clone.config";
                string webConfigFile = _helper.SiteCodeFolder + "\\Web.config";

                try
                {
                    // The read only checks that the clone exists and is readable, so a specific
                    // message can be shown. The text is discarded, and Load reads the file again.
                    File.ReadAllText(webConfigCloneFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Không tìm thấy file web.config! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(webConfigCloneFile);

                // log4net
                // log path edit value file
                XmlNodeList appSettingFileNodes = doc.GetElementsByTagName("param");
                // The log4net file appender is recognised by its template value Log/pacs.log.
                // Every param element must carry name and value attributes: a missing one makes
                // the indexer return null, the access throws, and the outer catch turns that into
                // false.
                for (int i = 0; i < appSettingFileNodes.Count; i++)
                {
                    if (appSettingFileNodes[i].Attributes["name"].Value == "File" &&
                        appSettingFileNodes[i].Attributes["value"].Value == "Log/pacs.log")
                    {
                        // The log file is named after the PACS database and uses forward slashes.
                        // With Log4netFolder D:\Logs and DbNamePacs pacs01 the value becomes
                        // D:/Logs/pacs01.log. The break stops after the first matching param.
                        string logFileName = _helper.Log4netFolder;
                        logFileName = logFileName.Replace("\\", "/");
                        logFileName = logFileName + "/" + _helper.DbNamePacs + ".log";
                        appSettingFileNodes[i].Attributes["value"].Value = logFileName;
                        break;
                    }
                }

                // log path edit AdoNetAppender connectionString
                XmlNodeList appSettingLog4netNodes = doc.GetElementsByTagName("appender");
                // The AdoNetAppender gets a SQL connection string for the log4net database with
                // the login user_ plus DbNameLog4net. This happens whenever the three values are
                // set, whether or not UseLog4net is on.
                for (int i = 0; i < appSettingLog4netNodes.Count; i++)
                {
                    if (appSettingLog4netNodes[i].Attributes != null && appSettingLog4netNodes[i].Attributes["name"] != null)
                    {
                        string key = appSettingLog4netNodes[i].Attributes["name"].Value;
                        XmlNode node = appSettingLog4netNodes[i];
                        if (key == "AdoNetAppender")
                        {
                            foreach (XmlNode node2 in node.ChildNodes)
                            {
                                if (node2.Name == "connectionString" && node2.Attributes != null && node2.Attributes["value"] != null)
                                {
                                    if(_helper.DbNameLog4net != null && _helper.DbServerName != null && _helper.DbUserLog4netPass != null)
                                    {
                                        node2.Attributes["value"].Value = "Data Source=" + _helper.DbServerName + ";" +
                                            "Initial Catalog=" + _helper.DbNameLog4net + ";" +
                                            "Integrated Security = false; " +
                                            "persist security info = True;" +
                                            "User ID=user_" + _helper.DbNameLog4net + ";" +
                                            "Password=" + _helper.DbUserLog4netPass + ";";
                                    }
                                }
                            }
                        }
                    }
                }

                // edit others config
                // Other config edit value
                XmlNodeList setNodes = doc.GetElementsByTagName("add");
                // The add elements serve two sections. Those with a key attribute are appSettings
                // entries; those without one but with a name attribute are connectionStrings
                // entries. Elements with neither attribute are passed over.
                for (int i = 0; i < setNodes.Count; i++)
                {
                    if (setNodes[i].Attributes["key"] != null)
                    {
                        string key = setNodes[i].Attributes["key"].Value;
                        // Keys are compared exactly and case-sensitively. A key not listed here
                        // keeps the template value.
                        if (key == "PDFAppPath")
                        {
                            if (_helper.ToolPdfAppPath != null)
                            {
                                // Only the written value is doubled; the shared helper keeps the
                                // path as entered. For example, "C:\Tools\pdf.exe" becomes
                                // "C:\\Tools\\pdf.exe".
                                setNodes[i].Attributes["value"].Value = _helper.ToolPdfAppPath.Replace("\\", "\\\\");
                            }
                        }
                        else if (key == "WANDomain")
                        {
                            if (_helper.SiteDomain != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.SiteDomain;
                            }
                        }
                        else if (key == "MSALoginPage")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl + "/Login.aspx";
                            }
                        }
                        else if (key == "MSALogoutPage")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl + "/Logout.aspx";
                            }
                        }
                        else if (key == "MSALogoutLocalPage")
                        {
                            // The Local and non-Local login and logout keys receive the same
                            // pages. The three URL keys below receive the bare base address.
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl + "/Logout.aspx";
                            }
                        }
                        else if (key == "MSALoginLocalPage")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl + "/Login.aspx";
                            }
                        }
                        else if (key == "MSACloudUrl")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl;
                            }
                        }
                        else if (key == "MSALocalUrl")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl;
                            }
                        }
                        else if (key == "MainMSAUrl")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                setNodes[i].Attributes["value"].Value = "http://" + _helper.MSAUrl;
                            }
                        }
                        else if (key == "LoginLocal")
                        {
                            // Only the MSAReal server type counts as a local login; any other type
                            // writes "false".
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                setNodes[i].Attributes["value"].Value = "true";
                            }
                            else
                            {
                                setNodes[i].Attributes["value"].Value = "false";
                            }
                        }
                        else if (key == "PRMCloudUrl" || key == "PRMLocalUrl")
                        {
                            // The MSAReal type gets the production hosts; any other type gets the
                            // test hosts. HubUrl below follows the same rule.
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                setNodes[i].Attributes["value"].Value = "http://records.example";
                            }
                            else
                            {
                                setNodes[i].Attributes["value"].Value = "http://recordstest.example";
                            }
                        }
                        else if (key == "SystemId")
                        {
                            if (_helper.SystemId != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.SystemId;
                            }
                        }
                        else if (key == "PublicKeyXML")
                        {
                            if (_helper.PublicKey != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.PublicKey;
                            }
                        }
                        else if (key == "PrivateKeyXML")
                        {
                            if (_helper.PrivateKeyEndcoded != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.PrivateKeyEndcoded;
                            }
                        }
                        else if (key == "PublicKeyPEM")
                        {
                            if (_helper.PublicKeyPEMEndcoded != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.PublicKeyPEMEndcoded;
                            }
                        }
                        else if (key == "MSAPublicKeyXML")
                        {
                            // Only the MSA public key goes through XmlDecode, which turns entities
                            // such as &lt; back into the characters they stand for before Save
                            // escapes them once. The other key values are copied as stored.
                            // CreateMSAWebsite writes the same helper value without decoding.
                            if (_helper.MSAPublicKeyEncoded != null)
                            {
                                setNodes[i].Attributes["value"].Value = XmlDecode(_helper.MSAPublicKeyEncoded);
                            }
                        }
                        else if (key == "GroupName")
                        {
                            if (_helper.SiteName != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.SiteName;
                            }
                        }
                        else if (key == "HubUrl")
                        {
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                setNodes[i].Attributes["value"].Value = "http://hub.example";
                            }
                            else
                            {
                                setNodes[i].Attributes["value"].Value = "http://hubdemo.example";
                            }
                        }
                        else if (key == "Domain")
                        {
                            // A dot followed by the main domain, the same value that is added as
                            // the domain attribute of the forms element further down. With
                            // MSAMainDomain maindomain the value is .maindomain.
                            setNodes[i].Attributes["value"].Value = "." + _helper.MSAMainDomain;
                        }
                        else if (key == "PMRTracking")
                        {
                            // Neither this key nor Domain is null-checked. A null MSAMainDomain
                            // concatenates as empty text, so it produces a bare dot or a URL with
                            // an empty label rather than an exception.
                            setNodes[i].Attributes["value"].Value = "http://login." + _helper.MSAMainDomain + "/api/TrackingApi/POST";
                        }
                        else if(key == "MatchByAccessionNo")
                        {
                            // These three flags are set to false on every install, whatever the
                            // template holds.
                            setNodes[i].Attributes["value"].Value = "false";
                        }
                        else if (key == "IsTeleSite")
                        {
                            setNodes[i].Attributes["value"].Value = "false";
                        }
                        else if (key == "ConnectOtherPACS")
                        {
                            setNodes[i].Attributes["value"].Value = "false";
                        }
                        else if (key == "AutoDiscardSvIP")
                        {
                            if (_helper.AutoDiscardSocketIP != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.AutoDiscardSocketIP;
                            }
                        }
                        else if (key == "AutoDiscardSvPort")
                        {
                            // A port of 0 counts as unset and leaves the template value.
                            if (_helper.AutoDiscardSocketPort != 0)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.AutoDiscardSocketPort.ToString();
                            }
                        }
                        else if (key == "Dcm4cheeMapDriver")
                        {
                            if (_helper.DicomFolder != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.DicomFolder;
                            }
                        }
                        else if (key == "MediaFolder")
                        {
                            if (_helper.MediaFolder != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.MediaFolder;
                            }
                        }
                        else if (key == "3DPath")
                        {
                            if (_helper.Path3DFilesFolder != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.Path3DFilesFolder;
                            }
                        }
                        else if (key == "3DFilePath")
                        {
                            if (_helper.Tool3DFile != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.Tool3DFile;
                            }
                        }
                        else if (key == "TempMedia")
                        {
                            if (_helper.TempMediaFolder != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.TempMediaFolder;
                            }
                        }
                        else if (key == "PathUpgradeLogs")
                        {
                            if (_helper.UpgradeLogsFolder != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.UpgradeLogsFolder;
                            }
                        }
                        else if (key == "InitialDicomPath")
                        {
                            if (_helper.InitialDicomPath != null)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.InitialDicomPath;
                            }
                        }
                        else if (key == "SQLConnection")
                        {
                            if (_helper.DbServerName != null && _helper.DbNamePacs != null && _helper.DbUserPass != null)
                            {
                                setNodes[i].Attributes["value"].Value = "Data Source=" + _helper.DbServerName + ";" +
                                                                        "Initial Catalog=" + _helper.DbNamePacs + ";" +
                                                                        "User id=user_" + _helper.DbNamePacs + ";" +
                                                                        "Password=" + _helper.DbUserPass + ";";
                            }
                        }
                        else if (key == "ServiceBasicAuthentication")
                        {
                            // Booleans are written as lowercase text, whereas bool.ToString would
                            // give True or False.
                            setNodes[i].Attributes["value"].Value = _helper.ServiceBasicAuthentication ? "true" : "false";
                        }
                        else if (key == "AuthServiceUsername")
                        {
                            // The service credentials are copied as they are, with no null check.
                            setNodes[i].Attributes["value"].Value = _helper.AuthUser;
                        }
                        else if (key == "AuthServicePassword")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.AuthPassword;
                        }
                        else if (key == "HISConnected")
                        {
                            // The HIS keys follow InstallRISAPI. With the RISAPI site installed,
                            // the RIS site is marked as connected and given RISAPI_HISName;
                            // otherwise it is marked as not connected and the name is emptied.
                            if (_helper.InstallRISAPI)
                            {
                                setNodes[i].Attributes["value"].Value = "true";
                            }
                            else
                            {
                                setNodes[i].Attributes["value"].Value = "false";
                            }
                        }
                        else if (key == "HISName")
                        {
                            if (_helper.InstallRISAPI)
                            {
                                setNodes[i].Attributes["value"].Value = _helper.RISAPI_HISName;
                            }
                            else
                            {
                                setNodes[i].Attributes["value"].Value = "";
                            }
                        }
                        else if (key == "SendUploadFile2PACS")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.SendUploadFile2PACS ? "true" : "false";
                        }
                        else if (key == "UseFilterFolder")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.UseFilterFolder ? "true" : "false";
                        }
                        else if (key == "LicenseFailedlMaximum")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.LicenseFailedlMaximum.ToString();
                        }
                        else if (key == "RIS_URL_ShareLink")
                        {
                            // Unlike WANDomain above, SiteDomain is not null-checked here. A null
                            // value throws NullReferenceException from ToString, and the outer
                            // catch returns false.
                            setNodes[i].Attributes["value"].Value = _helper.SiteDomain.ToString();
                        }
                    }
                    else if (setNodes[i].Attributes["name"] != null)
                    {
                        string key = setNodes[i].Attributes["name"].Value;
                        if (key == "pacsEntities")
                        {
                            if (_helper.DbServerName != null && _helper.DbNamePacs != null && _helper.DbUserPass != null)
                            {
                                // The generated text carries &quot; entities. The attribute Value
                                // is raw text and XmlDocument escapes it again on Save, so without
                                // decoding first the saved file would contain &amp;quot;.
                                setNodes[i].Attributes["connectionString"].Value = XmlDecode(pacsEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacs, "user_" + _helper.DbNamePacs, _helper.DbUserPass));
                            }
                        }

                        // The old-database entity strings are written only when CreateDb restored
                        // the old databases. The dcm, dcm4chee and dcm4che entities all point at
                        // DbNamePacsdb with the login user_ plus DbNamePacsdb.
                        if (!_helper.IsNewRISPACS)
                        {
                            if (key == "dcmEntities")
                            {
                                if (_helper.DbServerName != null && _helper.DbNamePacsdb != null && _helper.DbUserPass != null)
                                {
                                    setNodes[i].Attributes["connectionString"].Value = XmlDecode(dcmEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacsdb, "user_" + _helper.DbNamePacsdb, _helper.DbUserPass));
                                }
                            }
                            else if (key == "dcm4cheeEntities")
                            {
                                if (_helper.DbServerName != null && _helper.DbNamePacsdb != null && _helper.DbUserPass != null)
                                {
                                    setNodes[i].Attributes["connectionString"].Value = XmlDecode(dcm4cheeEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacsdb, "user_" + _helper.DbNamePacsdb, _helper.DbUserPass));
                                }
                            }
                            else if (key == "dcm4cheEntities")
                            {
                                if (_helper.DbServerName != null && _helper.DbNamePacsdb != null && _helper.DbUserPass != null)
                                {
                                    setNodes[i].Attributes["connectionString"].Value = XmlDecode(dcm4cheEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacsdb, "user_" + _helper.DbNamePacsdb, _helper.DbUserPass));
                                }
                            }
                        }

                        // logsEntities is filled only when the log4net database was created;
                        // otherwise the template string stays.
                        if (_helper.UseLog4net)
                        {
                            if (key == "logsEntities" && _helper.DbNameLog4net != null && _helper.DbServerName != null && _helper.DbUserLog4netPass != null)
                            {
                                setNodes[i].Attributes["connectionString"].Value = XmlDecode(log4netEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNameLog4net, "user_" + _helper.DbNameLog4net, _helper.DbUserLog4netPass));
                            }
                        }
                    }
                }

                // applicationSetting edit value
                XmlNodeList appSettingNodes = doc.GetElementsByTagName("setting");
                // applicationSettings entries keep their value in a child element, reached through
                // FirstChild. XmlDocument drops insignificant whitespace by default, so FirstChild
                // is the value element and not a text node holding indentation.
                for (int i = 0; i < appSettingNodes.Count; i++)
                {
                    if (appSettingNodes[i].Attributes["name"] != null)
                    {
                        string key = appSettingNodes[i].Attributes["name"].Value;
                        if (key == "PACS_Web_AccountService_AccountService")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                appSettingNodes[i].FirstChild.InnerText = "http://" + _helper.MSAUrl + "/ws/AccountService.asmx";
                            }
                        }
                        else if (key == "PACS_Controller_MSAService_LicenseService")
                        {
                            if (_helper.MSAUrl != null)
                            {
                                appSettingNodes[i].FirstChild.InnerText = "http://" + _helper.MSAUrl + "/ws/LicenseService.asmx";
                            }
                        }
                        else if (key == "PACS_Web_PMRService_ExternalService")
                        {
                            // The PMR and HIS API service addresses are fixed values that do not
                            // depend on the server type.
                            appSettingNodes[i].FirstChild.InnerText = "http://records.example/ws/ExternalService.asmx";
                        }
                        else if (key == "PACS_Controller_HISApi_ExternalService")
                        {
                            appSettingNodes[i].FirstChild.InnerText = "http://hisapi.example/WS/InternalService.asmx";
                        }
                    }
                }

                // system.web.compilation edit targetFramework
                XmlNodeList systemWebCompilation = doc.GetElementsByTagName("compilation");
                // Every compilation element that has a targetFramework attribute is set to 4.0.
                for (int i = 0; i < systemWebCompilation.Count; i++)
                {
                    if (systemWebCompilation[i].Attributes["targetFramework"] != null)
                    {
                        systemWebCompilation[i].Attributes["targetFramework"].Value = "4.0";
                    }
                }

                // formsAuthentication: set cookie name and domain
                XmlNodeList formAuthenNodes = doc.GetElementsByTagName("forms");
                // The forms element whose loginUrl is /Login.aspx gets a fixed cookie name and a
                // new domain attribute set to a dot plus MSAMainDomain. Its name attribute must
                // exist, or the access throws and the method returns false. Here a fresh attribute
                // is created and appended, whereas CreateMSAWebsite assigns to a domain attribute
                // already present in its template. There is no break, so each matching forms
                // element is changed.
                for (int i = 0; i < formAuthenNodes.Count; i++)
                {
                    if (formAuthenNodes[i].Attributes["loginUrl"] != null && formAuthenNodes[i].Attributes["loginUrl"].Value == "/Login.aspx")
                    {
                        formAuthenNodes[i].Attributes["name"].Value = ".MSC_AUTHENTICATION";

                        XmlAttribute domainAttr = doc.CreateAttribute("domain");
                        domainAttr.Value = "." + _helper.MSAMainDomain;
                        formAuthenNodes[i].Attributes.Append(domainAttr);
                    }
                }

                // edit endpoint soap webservice
                XmlNodeList endpointNodes = doc.GetElementsByTagName("endpoint");
                for (int i = 0; i < endpointNodes.Count; i++)
                {
                    if (endpointNodes[i].Attributes["name"] != null)
                    {
                        string key = endpointNodes[i].Attributes["name"].Value;
                        if (key == "NotificationServiceSoap")
                        {
                            // These endpoints are changed only for the MSAReal server type;
                            // otherwise the template address stays.
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                endpointNodes[i].Attributes["address"].Value = "http://hub.example/WS/NotificationService.asmx";
                            }
                        }
                        else if (key == "LocalTeleServiceSoap")
                        {
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                endpointNodes[i].Attributes["address"].Value = "http://tele.example/ws/localTeleService.asmx";
                            }
                        }
                        else if (key == "AuthLocalServiceSoap")
                        {
                            if (_helper.MSAType == HelperModels.MSAServerType.MSAReal)
                            {
                                endpointNodes[i].Attributes["address"].Value = "http://telebg.example/WS/AuthLocalService.asmx";
                            }
                        }
                        else if (key == "InternalServiceSoap")
                        {
                            if (_helper.InstallPACS)
                            {
                                endpointNodes[i].Attributes["address"].Value = _helper.PACSWeb_BindingProtocol + "://" + _helper.PACSWeb_BindingIP + ":" + _helper.PACSWeb_BindingPort + "/ws/internalservice.asmx";
                            }
                        }
                    }
                }

                // save config
                try
                {
                    // Save overwrites any existing Web.config, and the attribute values set above
                    // are escaped again as they are written.
                    doc.Save(webConfigFile);
                    log4net.LogManager.GetLogger(LOGTAG).Info("Edit web.config done");

                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Có lỗi khi save file! " + ex.Message + ex.StackTrace);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures while loading or editing the document, such as malformed XML or a
                // missing attribute, arrive here without a message box or progress text.
                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }
        }

        /// <summary>
        /// Turns XML-escaped text back into plain characters: x=&amp;quot;y&amp;quot; &amp;amp;z
        /// becomes x="y" &amp;z. The value must be well-formed as element content.
        /// </summary>
        static string XmlDecode(string value)
        {
            var doc = new XmlDocument();
            // The value is wrapped in a root element so that entities such as &quot; are parsed,
            // and InnerText returns the decoded text. A bare '&' or '<' would make LoadXml throw,
            // so the connection string builders below escape the password they put in.
            doc.LoadXml("<root>"+value+"</root>");
            return doc.InnerText;
        }

        private string pacsEntitiesGenerateConnectionString(string dbHost, string dbName, string dbUser, string dbPassword)
        {
            // The placeholders are replaced one after another with literal Replace calls. A value
            // inserted earlier is searched again by the later calls, so a host name containing
            // "pacsdbname", "pacsdbid" or "pacsdbpwd" would be rewritten too. The &quot; entities
            // stay encoded here, and callers pass the result through XmlDecode, so the password
            // goes in escaped and comes out as typed.
            string value = @"metadata=res://*/PACSEntity.csdl|res://*/PACSEntity.ssdl|res://*/PACSEntity.msl;provider=System.Data.SqlClient;provider connection string=&quot;data source=database;initial catalog=pacsdbname;persist security info=True;user id=pacsdbid;password=pacsdbpwd;multipleactiveresultsets=True;application name=EntityFramework&quot;";
            value = value.Replace("database", dbHost);
            value = value.Replace("pacsdbname", dbName);
            value = value.Replace("pacsdbid", dbUser);
            // Worked example: the password p<1&q goes in as p&lt;1&amp;q, so the whole string
            // parses in XmlDecode. XmlDecode then returns p<1&q, with plain quote characters
            // around the provider connection string.
            value = value.Replace("pacsdbpwd", SecurityElement.Escape(dbPassword));

            return value;
        }

        /// <summary>
        /// Same steps as pacsEntitiesGenerateConnectionString, with the LogConsole model resources.
        /// The placeholder words reuse the pacs names, and the caller passes the log4net database,
        /// its user and the log4net password.
        /// </summary>
        private string log4netEntitiesGenerateConnectionString(string dbHost, string dbName, string dbUser, string dbPassword)
        {
            string value = @"metadata=res://*/LogConsole.logConsole.csdl|res://*/LogConsole.logConsole.ssdl|res://*/LogConsole.logConsole.msl;provider=System.Data.SqlClient;provider connection string=&quot;data source=database;initial catalog=pacsdbname;persist security info=True;user id=pacsdbid;password=pacsdbpwd;multipleactiveresultsets=True;application name=EntityFramework&quot;";
            value = value.Replace("database", dbHost);
            value = value.Replace("pacsdbname", dbName);
            value = value.Replace("pacsdbid", dbUser);
            value = value.Replace("pacsdbpwd", SecurityElement.Escape(dbPassword));

            return value;
        }

        /// <summary>
        /// Same pattern for the DCMEntity model resources. EditWebConfig points it at the old
        /// pacsdb database.
        /// </summary>
        private string dcmEntitiesGenerateConnectionString(string dbHost, string dbName, string dbUser, string dbPassword)
        {
            string value = @"metadata=res://*/DCMEntity.csdl|res://*/DCMEntity.ssdl|res://*/DCMEntity.msl;provider=System.Data.SqlClient;provider connection string=&quot;data source=database;initial catalog=pacsdbname;persist security info=True;user id=pacsdbid;password=pacsdbpwd;multipleactiveresultsets=True;application name=EntityFramework&quot;";
            value = value.Replace("database", dbHost);
            value = value.Replace("pacsdbname", dbName);
            value = value.Replace("pacsdbid", dbUser);
            value = value.Replace("pacsdbpwd", SecurityElement.Escape(dbPassword));

            return value;
        }

        /// <summary>
        /// Same pattern for the Dicom.Dcm4cheeEntity model resources.
        /// </summary>
        private string dcm4cheeEntitiesGenerateConnectionString(string dbHost, string dbName, string dbUser, string dbPassword)
        {
            string value = @"metadata=res://*/Dicom.Dcm4cheeEntity.csdl|res://*/Dicom.Dcm4cheeEntity.ssdl|res://*/Dicom.Dcm4cheeEntity.msl;provider=System.Data.SqlClient;provider connection string=&quot;data source=database;initial catalog=pacsdbname;persist security info=True;user id=pacsdbid;password=pacsdbpwd;multipleactiveresultsets=True;application name=EntityFramework&quot;";
            value = value.Replace("database", dbHost);
            value = value.Replace("pacsdbname", dbName);
            value = value.Replace("pacsdbid", dbUser);
            value = value.Replace("pacsdbpwd", SecurityElement.Escape(dbPassword));

            return value;
        }

        /// <summary>
        /// Same pattern for the Dicom.dcmEntity model resources, used for the dcm4cheEntities
        /// connection.
        /// </summary>
        private string dcm4cheEntitiesGenerateConnectionString(string dbHost, string dbName, string dbUser, string dbPassword)
        {
            string value = @"metadata=res://*/Dicom.dcmEntity.csdl|res://*/Dicom.dcmEntity.ssdl|res://*/Dicom.dcmEntity.msl;provider=System.Data.SqlClient;provider connection string=&quot;data source=database;initial catalog=pacsdbname;persist security info=True;user id=pacsdbid;password=pacsdbpwd;multipleactiveresultsets=True;application name=EntityFramework&quot;";
            value = value.Replace("database", dbHost);
            value = value.Replace("pacsdbname", dbName);
            value = value.Replace("pacsdbid", dbUser);
            value = value.Replace("pacsdbpwd", SecurityElement.Escape(dbPassword));

            return value;
        }

        private string GetMongoConnectionString(string dbHost, int port, string dbName, string dbUser, string dbPassword)
        {
            return "mongodb://" + dbUser + ":" + dbPassword + "@" + dbHost + ":" + port + "/" + dbName + "?connectTimeoutMS=60000;socketTimeoutMS=60000";
        }

        /// <summary>
        /// Shape of the JSON reply from RegisterSystem. Code 0 means success, and the other handled
        /// codes map to progress messages. Json.NET matches property names case-insensitively by
        /// default, so these lowercase names also match capitalised keys.
        /// </summary>
        private class resultWSModel
        {
            public int code { get; set; }
            public string message { get; set; }
        }

        /// <summary>
        /// Registers a fixed list of default users for this system with the MSA account web service
        /// at MSAUrl. The list depends on the MSA server type and is also stored in the helper's
        /// ListTestUsers. Users are registered one call at a time in list order. The first reply
        /// with a non-zero code returns false; users before it stay registered and those after it
        /// are not tried.
        /// </summary>
        private bool RunWSRegisterUsers()
        {
            log4net.LogManager.GetLogger(LOGTAG).Info("RunWSRegisterUsers");

            AccountService _wsSM = new AccountService();
            // The service URL is built from MSAUrl, which carries no scheme, as in EditWebConfig.
            _wsSM.Url = "http://" + HelperModels.GetInstance().MSAUrl + "/WS/AccountService.asmx";

            // default user
            if (HelperModels.GetInstance().MSAType == HelperModels.MSAServerType.MSAReal)
            {
                // The list is written into the shared helper, replacing whatever it held. MSAReal
                // gets one set of names and any other type gets the other.
                HelperModels.GetInstance().ListTestUsers = "testuser01, testuser02, testuser03, monitor.alert, testuser04, testuser05, testuser06";
            }
            else
            {
                HelperModels.GetInstance().ListTestUsers = "testuser07, testuser08, testuser09, testuser10, testuser11, testuser12, testuser02, systemadmin";
            }

            // Splitting on commas leaves a leading space on each name after the first, for example
            // " testuser02". The name is trimmed for the blank check and the service call, but
            // written untrimmed to the progress text.
            String[] listUsers = HelperModels.GetInstance().ListTestUsers.Split(',');
            try
            {
                foreach (var username in listUsers)
                {
                    // Empty entries, such as the one after a trailing comma, are skipped.
                    if (!username.Trim().Equals(""))
                    {
                        sProgressLog += "username: " + username + " ... ";
                        string retJsonStr = _wsSM.RegisterSystem(HelperModels.GetInstance().SystemId.ToString(), username.Trim());
                        var jsObject = JsonConvert.DeserializeObject<resultWSModel>(retJsonStr);
                        // A success also enables Next before the run ends. The completion handler
                        // enables it anyway. This runs on the worker thread, so the change is
                        // handed to the thread that owns the button.
                        if (jsObject.code == 0)
                        {
                            //register success. allow next step
                            btnNextStep.BeginInvoke(new MethodInvoker(() => btnNextStep.Enabled = true));
                            sProgressLog += "done\r\n";
                        }
                        else
                        {
                            // Codes -1 to -4, 10 and 11 each add their own line to the progress
                            // text before returning false.
                            if (jsObject.code == -1)
                            {
                                sProgressLog += "SystemId không phải là ObjectId!\r\n";
                                return false;
                            }
                            else if (jsObject.code == -2)
                            {
                                sProgressLog += "SystemId không có trong hệ thống!\r\n";
                                return false;
                            }
                            else if (jsObject.code == -3)
                            {
                                sProgressLog += "Hệ thống không kết nối được!\r\n";
                                return false;
                            }
                            else if (jsObject.code == -4)
                            {
                                sProgressLog += "Tài khoản không tồn tại trong hệ thống!\r\n";
                                return false;
                            }
                            else if (jsObject.code == 10)
                            {
                                sProgressLog += "Không thể gọi hoặc có lỗi khi gọi đến máy chủ MSA Cloud\r\n";
                                return false;
                            }
                            else if (jsObject.code == 11)
                            {
                                sProgressLog += "Thêm tài khoản máy chủ MSA Cloud lỗi. Mã lỗi: 11.\r\n";
                                return false;
                            }
                            else
                            {
                                // Any non-zero code stops the registration, so the remaining users
                                // are not registered. Codes other than those listed add no progress
                                // text.
                                return false;
                            }
                        }
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("Run RunWSRegisterUsers done");

                // An error code returns false above, and so does an exception, for example a null
                // SystemId or an empty reply that deserializes to null.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions, such as a failed web request, show a message box, are logged and
                // return false.
                MessageBox.Show("RunWSRegisterUsers: Có lỗi xảy ra! " + ex.Message + ex.StackTrace);
                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the RIS site in IIS with its own application pool, then adds the TempMedia and
        /// Media virtual directories. If a site of that name already exists it returns false at
        /// once, adding nothing to the progress text. Any exception, including a non-numeric
        /// BindingPort, is logged and returns false.
        /// </summary>
        private bool CreateWebsite()
        {
            try
            {
                HelperModels _helper = HelperModels.GetInstance();

                if (!IsWebsiteExists(_helper.SiteName))
                {
                    ServerManager serverManager = new ServerManager();
                    // IIS binding information has the form ip:port:host. Here every IP is bound on
                    // the parsed port, and BindingIP fills the host-name part. BindingPort 08080
                    // with BindingIP pacshost gives *:8080:pacshost. int.Parse drops leading zeros
                    // and throws FormatException on text that is not a number.
                    string ip = "*:" + int.Parse(_helper.BindingPort).ToString() + ":" + _helper.BindingIP;
                    Site website = serverManager.Sites.Add(_helper.SiteName, _helper.BindingProtocol, ip, _helper.SiteCodeFolder);
                    // The application pool takes the site's name and becomes the default pool for
                    // the site's applications.
                    serverManager.ApplicationPools.Add(_helper.SiteName);
                    website.ApplicationDefaults.ApplicationPoolName = _helper.SiteName;
                    website.TraceFailedRequestsLogging.Enabled = true;

                    // An https site also gets a plain http binding on port 80 with the same host
                    // part.
                    if(_helper.BindingProtocol == "https")
                    {
                        website.Bindings.Add("*:80:" + _helper.BindingIP, "http");
                    }
                    // Nothing reaches the IIS configuration until CommitChanges.
                    serverManager.CommitChanges();
                }
                else
                {
                    return false;
                }

                // create virtual folder
                if (!CreateVirtualDirectory(_helper.SiteName, "TempMedia", _helper.TempMediaFolder)) { return false; }
                // The TempMedia and Media virtual directories are added after CommitChanges
                // because CreateVirtualDirectory opens its own ServerManager and looks the site up
                // by name, which finds only a committed site. A failure on either one ends the
                // method with false.
                if (!CreateVirtualDirectory(_helper.SiteName, "Media", _helper.MediaFolder)) { return false; }

                log4net.LogManager.GetLogger(LOGTAG).Info("Create website done");

                return true;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks whether IIS already has a site with exactly this name. The comparison is ordinal
        /// and case-sensitive, and a server with no sites gives false.
        /// </summary>
        public bool IsWebsiteExists(string strWebsitename)
        {
            ServerManager serverManager = new ServerManager();
            bool exists = false;
            foreach (Site site in serverManager.Sites)
            {
                if (site.Name.Equals(strWebsitename))
                {
                    exists = true;
                    break;
                }
                else exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Adds a virtual directory named / plus appName, mapped to path, under the site's first
        /// application, which for a new site is its root. With appName Media and path D:\Media,
        /// /Media serves D:\Media. An unknown site name makes the indexer return null, so the
        /// access throws. That, or a failed commit, shows a message box and returns false.
        /// </summary>
        public static bool CreateVirtualDirectory(string webSite, string appName, string path)
        {
            try
            {
                ServerManager serverManager = new ServerManager();
                serverManager.Sites[webSite].Applications[0].VirtualDirectories.Add("/" + appName, path);

                serverManager.CommitChanges();

                log4net.LogManager.GetLogger(LOGTAG).Info("Create Virtual Directory done");
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }
        }

        /////////////////////////////////////////////
        // Add permission for IIS Users
        ////////////////////////////////////////////
        private bool AddFoldersPermission(string path)
        {
            // Grants the built-in IIS_IUSRS group full control of path and everything below it,
            // using two rules. The rules are built on an in-memory security object and written
            // only by SetAccessControl, so a failure before that changes nothing on disk. A
            // missing path throws; the message is added to the progress text and the method
            // returns false.
            log4net.LogManager.GetLogger(LOGTAG).Debug("AddFoldersPermission, path: " + path);
            try
            {
                // SID of the built-in IIS_IUSRS group
                var securityIdentifier = new SecurityIdentifier("S-1-5-32-568");

                // InheritanceFlags.None with NoPropagateInherit makes this rule apply to the
                // folder itself only.
                var accessRuleLocal = new FileSystemAccessRule(securityIdentifier,
                 FileSystemRights.FullControl,
                 InheritanceFlags.None,
                 PropagationFlags.NoPropagateInherit,
                 // we need FullControl in order to avoid further permission problems while app execution
                 AccessControlType.Allow);

                var info = new DirectoryInfo(path);
                // Only the access rules are read here.
                var folderSecurity = info.GetAccessControl(AccessControlSections.Access);

                // we don't want the folder to be READ ONLY :-)
                bool isModified;
                // Set removes the group's existing allow rules on this object and puts this one in
                // their place.
                folderSecurity.ModifyAccessRule(AccessControlModification.Set, accessRuleLocal, out isModified);
                // ModifyAccessRule reports its result through isModified; false is turned into an
                // exception so it takes the same error path.
                if (!isModified)
                {
                    throw new InvalidOperationException("Failed to give full-control permission for path " + path);
                }

                // this rule should be added after the first one
                var accessRule = new FileSystemAccessRule(securityIdentifier,
                  FileSystemRights.FullControl,
                  InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                  // this rule is for all child elements as well
                  PropagationFlags.InheritOnly,
                  AccessControlType.Allow);

                bool modified;
                // The inherit-only rule built above does not apply to the folder itself, only to
                // the subfolders and files below it. Add appends it alongside the rule just set
                // instead of replacing it.
                folderSecurity.ModifyAccessRule(AccessControlModification.Add, accessRule, out modified);
                if (!modified)
                {
                    throw new InvalidOperationException("Failed to give full-control permission inheritance for " + path);
                }

                // Until this call the folder's permissions on disk are unchanged.
                info.SetAccessControl(folderSecurity);
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.Message + "\r\n";
                log4net.LogManager.GetLogger(LOGTAG).Fatal("AddFoldersPermission exception: ", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies AddFoldersPermission to each install folder and to two files in the site folder,
        /// stopping at the first failure. The folders must already exist. The two files are the
        /// copies UnzipFiles makes, and bgWorker_DoWork runs that step just before this one.
        /// </summary>
        private bool AddPermission4IISUsers()
        {
            HelperModels _helper = HelperModels.GetInstance();

            if (!AddFoldersPermission(_helper.DicomFolder)) { return false;  }

            if (!AddFoldersPermission(_helper.MediaFolder)) { return false; }
            // The barcode folder is created only after Media has its inheritable rule, so it gets
            // IIS_IUSRS rights by inheritance. CreateDirectory does nothing if the folder exists.
            // It sits outside any try, so an exception here ends bgWorker_DoWork, and
            // RunWorkerCompleted still runs.
            Directory.CreateDirectory(_helper.MediaFolder + "\\barcode");

            if (!AddFoldersPermission(_helper.Log4netFolder)) { return false; }

            if (!AddFoldersPermission(_helper.UpgradeLogsFolder)) { return false; }

            if (!AddFoldersPermission(_helper.TempMediaFolder)) { return false; }

            if (!AddFoldersPermission(_helper.Path3DFilesFolder)) { return false; }

            if (!AddFoldersPermission(_helper.SiteCodeFolder + "\\serverConfig.json")) { return false; }

            if (!AddFoldersPermission(_helper.SiteCodeFolder + "\\serverInfo.config")) { return false; }

            log4net.LogManager.GetLogger(LOGTAG).Info("AddFoldersPermission Done");

            return true;
        }

        /// <summary>
        /// Prepares the RIS site folder. It extracts Themes.zip and Plugins.zip over the folder,
        /// copies the two -clone files to their real names, and fills Site, Url and DateUpdate in
        /// serverInfo.config. Every failure is logged and returns false. File.Copy does not
        /// overwrite, so it throws IOException if serverConfig.json or serverInfo.config already
        /// exists. The steps after the failing copy are then skipped.
        /// </summary>
        private bool UnzipFiles()
        {
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip Themes.zip..");
                // ZipFile.OpenRead throws FileNotFoundException, which is an IOException, when the
                // archive is absent, so the first catch handles it.
                using (ZipArchive zip = ZipFile.OpenRead(_helper.SiteCodeFolder + "\\Themes.zip"))
                {
                    // With overwrite true, the archive replaces files already in the folder.
                    ExtractToDirectory(zip, _helper.SiteCodeFolder, true);
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip Plugins.zip..");
                using (ZipArchive zip = ZipFile.OpenRead(_helper.SiteCodeFolder + "\\Plugins.zip"))
                {
                    ExtractToDirectory(zip, _helper.SiteCodeFolder, true);
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("Copy serverConfig.json from serverConfig-clone.json..");
                File.Copy(_helper.SiteCodeFolder + "\\serverConfig-clone.json", _helper.SiteCodeFolder + "\\serverConfig.json");

                log4net.LogManager.GetLogger(LOGTAG).Info("Copy serverInfo.config from serverInfo-clone.config..");
                File.Copy(_helper.SiteCodeFolder + "\\serverInfo-clone.config", _helper.SiteCodeFolder + "\\serverInfo.config");

                log4net.LogManager.GetLogger(LOGTAG).Info("Update time into serverInfo.config..");
                string serverInfoFile = _helper.SiteCodeFolder + "\\serverInfo.config";
                // serverInfo.config holds JSON. It is parsed into a dynamic JObject, and assigning
                // a property replaces it, or adds it if absent.
                dynamic serverInfo = JsonConvert.DeserializeObject(File.ReadAllText(serverInfoFile));
                serverInfo.Site = _helper.SiteName;
                serverInfo.Url = _helper.SiteDomain;
                // The format is day/month/year with a 12-hour clock. tt takes the AM/PM designator
                // from the current culture, and that designator can be empty.
                serverInfo.DateUpdate = DateTime.Now.ToString("dd/MM/yyyy h:mm tt");
                string newJsonString = JsonConvert.SerializeObject(serverInfo, Newtonsoft.Json.Formatting.Indented);
                // Encoding.Unicode writes UTF-16 little-endian with a byte order mark, so the file
                // is rewritten in that encoding whatever it used before.
                File.WriteAllText(serverInfoFile, newJsonString, Encoding.Unicode);
            }
            catch(IOException e)
            {
                log4net.LogManager.GetLogger(LOGTAG).Fatal("IOException in UnzipFiles", e);

                return false;
            }
            catch (Exception e)
            {
                log4net.LogManager.GetLogger(LOGTAG).Fatal("Exception in UnzipFiles", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Extracts an archive into a folder. Without overwrite the framework method is used, which
        /// throws if any target file exists. With overwrite each entry is placed by hand: its full
        /// path is resolved and checked to lie under the destination, folder entries are created,
        /// and file entries are written over any existing file. Entry Themes/Dark/site.css with
        /// destination D:\Site lands at D:\Site\Themes\Dark\site.css.
        /// </summary>
        public void ExtractToDirectory(ZipArchive archive, string destinationDirectoryName, bool overwrite = true)
        {
            if (!overwrite)
            {
                archive.ExtractToDirectory(destinationDirectoryName);
                return;
            }

            // CreateDirectory returns the absolute, normalised folder path, so the prefix check
            // below compares like with like. It does nothing if the folder already exists.
            string destinationDirectoryFullPath = Directory.CreateDirectory(destinationDirectoryName).FullName;
            foreach (ZipArchiveEntry file in archive.Entries)
            {
                // GetFullPath resolves any .. segments in the entry name before the prefix check.
                // An entry such as ../x.txt therefore resolves outside the destination and is
                // refused with IOException.
                string fileDestinationPath = Path.GetFullPath(Path.Combine(destinationDirectoryFullPath, file.FullName));
                if (!fileDestinationPath.StartsWith(destinationDirectoryFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("Trying to extract file outside of destination directory. See this link for more info: https://snyk.io/research/zip-slip-vulnerability");
                }

                // An entry with an empty Name ends in a slash and stands for a folder. For Themes/
                // the resolved path is D:\Site\Themes\, GetDirectoryName returns D:\Site\Themes,
                // and that folder is created.
                if (file.Name == "")
                {// Assuming Empty for Directory
                    string filePath = Path.GetDirectoryName(fileDestinationPath);
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    continue;
                }

                // ExtractToFile does not create parent folders, and an archive need not list a
                // file's folder as an entry of its own, so the folder is made here.
                Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                file.ExtractToFile(fileDestinationPath, true);
            }
        }

        ////////////////////////////
        // Install AUTO DISCARD SERVICE
        ////////////////////////////
        private bool CreateAutoDiscardService()
        {
            // Fills the AutodiscardReport service's config from its -clone file and saves it as
            // AutodiscardReport.exe.config beside the executable in the download folder. It then
            // registers the executable as an automatic-start Windows service with sc create; the
            // service is not started here. A missing clone shows a message and returns false.
            // Other exceptions add only their stack trace to the progress text.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string configFile = _helper.DownloadCodeFolder + "\\2-Services\\AutodiscardReport\\AutodiscardReport.exe-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateAutoDiscardService edit file config: " + configFile);

                try
                {
                    File.ReadAllText(configFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + configFile +  "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                XmlNodeList appSettingAppNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < appSettingAppNodes.Count; i++)
                {
                    if (appSettingAppNodes[i].Attributes["key"] != null)
                    {
                        string key = appSettingAppNodes[i].Attributes["key"].Value;
                        if (key == "autoDiscardReportingTime")
                        {
                            // The reporting time, approving time and socket port are written with
                            // ToString and no check. Only SocketIP keeps the template value when
                            // it is null.
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.AutoDiscardReportingTime.ToString();
                        }
                        else if (key == "autoDiscardApprovingTime")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.AutoDiscardApprovingTime.ToString();
                        }
                        else if (key == "SocketPort")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.AutoDiscardSocketPort.ToString();
                        }
                        else if (key == "SocketIP")
                        {
                            if (_helper.AutoDiscardSocketIP != null)
                            {
                                appSettingAppNodes[i].Attributes["value"].Value = _helper.AutoDiscardSocketIP;
                            }
                        }
                    }
                }

                XmlNodeList appSettingSetNodes = doc.GetElementsByTagName("setting");
                for (int i = 0; i < appSettingSetNodes.Count; i++)
                {
                    if (appSettingSetNodes[i].Attributes["name"] != null && appSettingSetNodes[i].Attributes["name"].Value == "AutodiscardReport_PACSWEB_AutoDiscardService")
                    {
                        // SiteDomain is used as a base URL that includes its scheme, and no slash
                        // is added before /WS.
                        appSettingSetNodes[i].FirstChild.InnerText = _helper.SiteDomain + "/WS/AutoDiscardService.asmx";
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateAutoDiscardService save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\2-Services\\AutodiscardReport\\AutodiscardReport.exe.config");

                // create windows service
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateAutoDiscardService create service..");
                // sc takes name=value pairs. The path is quoted so that a folder with spaces stays
                // one value; the service name is not quoted. With service name AutoDiscard and
                // DownloadCodeFolder D:\Code the arguments are: create AutoDiscard
                // binPath="D:\Code\2-Services\AutodiscardReport\AutodiscardReport.exe" start=auto.
                string arguments = "create " + _helper.AutoDiscardServiceName + " binPath=\"" + _helper.DownloadCodeFolder + "\\2-Services\\AutodiscardReport\\AutodiscardReport.exe\" start=auto";
                // command is built only for the log line; the process gets sc.exe and the
                // arguments separately.
                string command = "sc " + arguments;
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateAutoDiscardService command: " + command);
                Process proc = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "sc.exe",
                        Arguments = arguments,
                        UseShellExecute = true,
                        CreateNoWindow = false,
                        Verb = "runas"
                    }
                };
                // With UseShellExecute and the runas verb, Windows may show an elevation prompt.
                // Declining it makes Start throw, and this returns false. WaitForExit keeps the
                // worker busy until sc finishes; sc exits non-zero when it makes no service, for
                // instance 1073 for a name that is taken.
                proc.Start();
                proc.WaitForExit();
                if (proc.ExitCode != 0) { return false; }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateAutoDiscardService DONE.");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal("CreateAutoDiscardService exception: ", ex);
                return false;
            }

            return true;
        }

        ////////////////////////////
        // Install MDWORKLIST SERVICE
        ////////////////////////////
        private bool CreateMDWorklistService()
        {
            // Same flow as CreateAutoDiscardService, for the MDWORKLIST service. It fills the
            // -clone config, saves it as the exe config and registers the service with sc create.
            // It returns false on a missing clone, an exception or a non-zero sc exit code.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string configFile = _helper.DownloadCodeFolder + "\\2-Services\\MDWORKLIST.Service\\MDWORKLIST.Service.exe-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDWorklistService edit file config: " + configFile);

                try
                {
                    File.ReadAllText(configFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + configFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                XmlNodeList appSettingAppNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < appSettingAppNodes.Count; i++)
                {
                    if (appSettingAppNodes[i].Attributes["key"] != null)
                    {
                        string key = appSettingAppNodes[i].Attributes["key"].Value;
                        if (key == "MyAETitle")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDWorklist_MyAETitle.ToString();
                        }
                        else if (key == "MyPort")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDWorklist_MyPort.ToString();
                        }
                        else if (key == "MaxDicomStringLength")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDWorklist_MaxDicomStringLength.ToString();
                        }
                        else if (key == "UseAccNo4PatientId")
                        {
                            // bool.ToString gives True or False, so the value is lowercased to
                            // true or false.
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDWorklist_UseAccNo4PatientId.ToString().ToLower();
                        }
                        else if (key == "AuthServiceUsername")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.AuthUser;
                        }
                        else if (key == "AuthServicePassword")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.AuthPassword;
                        }
                    }
                }

                XmlNodeList endpointNodes = doc.GetElementsByTagName("endpoint");
                for (int i = 0; i < endpointNodes.Count; i++)
                {
                    if (endpointNodes[i].Attributes["name"] != null)
                    {
                        if (endpointNodes[i].Attributes["name"].Value == "AuthLocalServiceSoap")
                        {
                            // The service reaches the RIS site's auth service through SiteDomain
                            // and the PACS site's internal service through the PACSWeb_* binding,
                            // as EditWebConfig does for InternalServiceSoap.
                            endpointNodes[i].Attributes["address"].Value = _helper.SiteDomain + "/ws/authlocalservice.asmx";
                        }
                        else if (endpointNodes[i].Attributes["name"].Value == "InternalServiceSoap")
                        {
                            endpointNodes[i].Attributes["address"].Value = _helper.PACSWeb_BindingProtocol + "://" + _helper.PACSWeb_BindingIP + ":" + _helper.PACSWeb_BindingPort + "/ws/internalservice.asmx";
                        }
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDWorklistService save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\2-Services\\MDWORKLIST.Service\\MDWORKLIST.Service.exe.config");

                // create windows service
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDWorklistService create service..");
                string arguments = "create " + _helper.MDWorklist_ServiceName + " binPath=\"" + _helper.DownloadCodeFolder + "\\2-Services\\MDWORKLIST.Service\\MDWORKLIST.Service.exe\" start=auto";
                string command = "sc " + arguments;
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDWorklistService command: " + command);
                Process proc = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "sc.exe",
                        Arguments = arguments,
                        UseShellExecute = true,
                        CreateNoWindow = false,
                        Verb = "runas"
                    }
                };
                proc.Start();
                proc.WaitForExit();
                if (proc.ExitCode != 0) { return false; }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDWorklistService DONE.");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal("CreateMDWorklistService exception: ", ex);
                return false;
            }

            return true;
        }

        ////////////////////////////
        // Install MDSTORAGE SERVICE
        ////////////////////////////
        private bool CreateMDStorageService()
        {
            // Same flow for the MDSTORAGE service. Its MongoDB settings come from the PACSWeb_*
            // values, so it uses the same database as the PACS website and the cache manager.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string configFile = _helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.Service\\MDSTORAGE.Service.exe-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDStorageService edit file config: " + configFile);

                try
                {
                    File.ReadAllText(configFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + configFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                XmlNodeList appSettingAppNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < appSettingAppNodes.Count; i++)
                {
                    if (appSettingAppNodes[i].Attributes["key"] != null)
                    {
                        string key = appSettingAppNodes[i].Attributes["key"].Value;
                        if (key == "MyAETitle")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDStorage_MyAETitle.ToString();
                        }
                        else if (key == "MyPort")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.MDStorage_MyPort.ToString();
                        }
                        else if (key == "MongoConnectionString")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = this.GetMongoConnectionString(_helper.PACSWeb_DbServerName, _helper.PACSWeb_DbServerPort, _helper.PACSWeb_DbName, _helper.PACSWeb_DbServerLogin, _helper.PACSWeb_DbServerPassword);
                        }
                        else if (key == "MongoDatabase")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.PACSWeb_DbName;
                        }
                    }
                }

                XmlNodeList endpointNodes = doc.GetElementsByTagName("endpoint");
                for (int i = 0; i < endpointNodes.Count; i++)
                {
                    if (endpointNodes[i].Attributes["name"] != null && endpointNodes[i].Attributes["name"].Value == "InternalServiceSoap")
                    {
                        endpointNodes[i].Attributes["address"].Value = _helper.PACSWeb_BindingProtocol + "://" + _helper.PACSWeb_BindingIP + ":" + _helper.PACSWeb_BindingPort + "/ws/internalservice.asmx";
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDStorageService save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.Service\\MDSTORAGE.Service.exe.config");

                // create windows service
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDStorageService create service..");
                string arguments = "create " + _helper.MDStorage_ServiceName + " binPath=\"" + _helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.Service\\MDSTORAGE.Service.exe\" start=auto";
                string command = "sc " + arguments;
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDStorageService command: " + command);
                Process proc = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "sc.exe",
                        Arguments = arguments,
                        UseShellExecute = true,
                        CreateNoWindow = false,
                        Verb = "runas"
                    }
                };
                proc.Start();
                proc.WaitForExit();
                if (proc.ExitCode != 0) { return false; }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMDStorageService DONE.");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal("CreateMDStorageService exception: ", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow for the cache manager service. It writes the process hour, the DICOM library
        /// path and the PACSWeb_* MongoDB settings; this config has no endpoints to change.
        /// </summary>
        private bool CreateCacheManagerService()
        {
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string configFile = _helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.CacheManagerService\\MDSTORAGE.CacheManagerService.exe-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateCacheManagerService edit file config: " + configFile);

                try
                {
                    File.ReadAllText(configFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + configFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                XmlNodeList appSettingAppNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < appSettingAppNodes.Count; i++)
                {
                    if (appSettingAppNodes[i].Attributes["key"] != null)
                    {
                        string key = appSettingAppNodes[i].Attributes["key"].Value;
                        if (key == "ProcessHour")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.CacheManager_ProcessHour.ToString();
                        }
                        else if (key == "DicomLibPath")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.CacheManager_DicomLibsPath;
                        }
                        else if (key == "MongoConnectionString")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = this.GetMongoConnectionString(_helper.PACSWeb_DbServerName, _helper.PACSWeb_DbServerPort, _helper.PACSWeb_DbName, _helper.PACSWeb_DbServerLogin, _helper.PACSWeb_DbServerPassword);
                        }
                        else if (key == "MongoDatabase")
                        {
                            appSettingAppNodes[i].Attributes["value"].Value = _helper.PACSWeb_DbName;
                        }
                    }
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateCacheManagerService save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.CacheManagerService\\MDSTORAGE.CacheManagerService.exe.config");

                // create windows service
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateCacheManagerService create service..");
                string arguments = "create " + _helper.CacheManager_ServiceName + " binPath=\"" + _helper.DownloadCodeFolder + "\\2-Services\\MDSTORAGE.CacheManagerService\\MDSTORAGE.CacheManagerService.exe\" start=auto";
                string command = "sc " + arguments;
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateCacheManagerService command: " + command);
                Process proc = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "sc.exe",
                        Arguments = arguments,
                        UseShellExecute = true,
                        CreateNoWindow = false,
                        Verb = "runas"
                    }
                };
                proc.Start();
                proc.WaitForExit();
                if (proc.ExitCode != 0) { return false; }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateCacheManagerService DONE.");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal("CreateCacheManagerService exception: ", ex);
                return false;
            }

            return true;
        }

        ////////////////////////////
        // Install PACS WEBSITE
        ////////////////////////////
        private bool CreatePACSWebsite()
        {
            // Installs the PACS website from DownloadCodeFolder\1-Webs\PACS.Web. It fills that
            // folder's Web.config from the clone, creates an IIS site and application pool named
            // PACSWeb_SiteName that serve the folder in place, and then extracts the RIS site's
            // Themes.zip into it. If a site of that name already exists it returns false before
            // the unzip, with Web.config already written.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string webConfigCloneFile = _helper.DownloadCodeFolder + "\\1-Webs\\PACS.Web\\Web-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreatePACSWebsite edit file config: " + webConfigCloneFile);

                try
                {
                    File.ReadAllText(webConfigCloneFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + webConfigCloneFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(webConfigCloneFile);

                // edit others config
                // Other config edit value
                XmlNodeList setNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < setNodes.Count; i++)
                {
                    if (setNodes[i].Attributes["key"] != null)
                    {
                        string key = setNodes[i].Attributes["key"].Value;
                        if (key == "MongoConnectionString")
                        {
                            // The PACS website's MongoDB connection is built from the PACSWeb_*
                            // values, which the storage and cache manager services also use.
                            setNodes[i].Attributes["value"].Value = this.GetMongoConnectionString(_helper.PACSWeb_DbServerName, _helper.PACSWeb_DbServerPort, _helper.PACSWeb_DbName, _helper.PACSWeb_DbServerLogin, _helper.PACSWeb_DbServerPassword);
                        }
                        else if (key == "MongoDatabase")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.PACSWeb_DbName;
                        }
                        else if (key == "DicomLibsPath")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.PACSWeb_DicomLibsPath;
                        }
                        else if (key == "AuthServiceUsername")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.AuthUser;
                        }
                        else if (key == "AuthServicePassword")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.AuthPassword;
                        }
                    }
                }

                XmlNodeList endpointNodes = doc.GetElementsByTagName("endpoint");
                for (int i = 0; i < endpointNodes.Count; i++)
                {
                    if (endpointNodes[i].Attributes["name"] != null && endpointNodes[i].Attributes["name"].Value == "AuthLocalServiceSoap")
                    {
                        // AuthLocalServiceSoap points at the RIS site's auth service under
                        // SiteDomain, as in the worklist service config.
                        endpointNodes[i].Attributes["address"].Value = _helper.SiteDomain + "/ws/authlocalservice.asmx";
                    }
                }

                // save config
                log4net.LogManager.GetLogger(LOGTAG).Info("CreatePACSWebsite save file config");
                // Web.config is written beside the clone in the download folder, which is also the
                // folder the new site serves.
                doc.Save(_helper.DownloadCodeFolder + "\\1-Webs\\PACS.Web\\Web.config");

                if (!IsWebsiteExists(_helper.PACSWeb_SiteName))
                {
                    ServerManager serverManager = new ServerManager();
                    // Same binding rule as CreateWebsite: all IPs, the parsed port, and
                    // PACSWeb_BindingIP as the host part. Unlike the RIS site, no port-80 http
                    // binding is added for https.
                    string ip = "*:" + int.Parse(_helper.PACSWeb_BindingPort).ToString() + ":" + _helper.PACSWeb_BindingIP;
                    Site website = serverManager.Sites.Add(_helper.PACSWeb_SiteName, _helper.PACSWeb_BindingProtocol, ip, _helper.DownloadCodeFolder + "\\1-Webs\\PACS.Web");
                    serverManager.ApplicationPools.Add(_helper.PACSWeb_SiteName);
                    website.ApplicationDefaults.ApplicationPoolName = _helper.PACSWeb_SiteName;
                    website.TraceFailedRequestsLogging.Enabled = true;

                    serverManager.CommitChanges();
                }
                else
                {
                    string msg = "PACS website already exist: " + _helper.PACSWeb_SiteName;
                    sProgressLog += msg + "\r\n";

                    log4net.LogManager.GetLogger(LOGTAG).Info(msg);
                    return false;
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("Create PACS website done");

                // Unzip Theme
                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip Themes.zip to \\1-Webs\\PACS.Web\\..");
                // The themes come from the RIS site folder, the same Themes.zip that UnzipFiles
                // extracts there, so the archive must still exist after that step.
                using (ZipArchive zip = ZipFile.OpenRead(_helper.SiteCodeFolder + "\\Themes.zip"))
                {
                    ExtractToDirectory(zip, _helper.DownloadCodeFolder + "\\1-Webs\\PACS.Web\\", true);
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip Themes.zip done");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }

            return true;
        }

        ////////////////////////////
        // Install RISAPI WEBSITE
        ////////////////////////////
        private bool CreateRISAPIWebsite()
        {
            // Installs the RISAPI website from DownloadCodeFolder\1-Webs\RISAPI.Web in the same
            // way as CreatePACSWebsite, but without the theme step. Its log4net appender points at
            // the log4net database. Its pacsEntities string points at the RIS PACS database, the
            // same one the RIS site uses.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string webConfigCloneFile = _helper.DownloadCodeFolder + "\\1-Webs\\RISAPI.Web\\Web-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateRISAPIWebsite edit file config: " + webConfigCloneFile);

                try
                {
                    File.ReadAllText(webConfigCloneFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + webConfigCloneFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(webConfigCloneFile);

                // log4net
                // log path edit AdoNetAppender connectionString
                XmlNodeList appSettingLog4netNodes = doc.GetElementsByTagName("appender");
                for (int i = 0; i < appSettingLog4netNodes.Count; i++)
                {
                    if (appSettingLog4netNodes[i].Attributes != null && appSettingLog4netNodes[i].Attributes["name"] != null)
                    {
                        string key = appSettingLog4netNodes[i].Attributes["name"].Value;
                        XmlNode node = appSettingLog4netNodes[i];
                        if (key == "AdoNetAppender")
                        {
                            foreach (XmlNode node2 in node.ChildNodes)
                            {
                                if (node2.Name == "connectionString" && node2.Attributes != null && node2.Attributes["value"] != null)
                                {
                                    if(_helper.DbNameLog4net != null && _helper.DbServerName != null && _helper.DbUserLog4netPass != null)
                                    {
                                        node2.Attributes["value"].Value = "Data Source=" + _helper.DbServerName + ";" +
                                            "Initial Catalog=" + _helper.DbNameLog4net + ";" +
                                            "Integrated Security = false; " +
                                            "persist security info = True;" +
                                            "User ID=user_" + _helper.DbNameLog4net + ";" +
                                            "Password=" + _helper.DbUserLog4netPass + ";";
                                    }
                                }
                            }
                        }
                    }
                }

                // edit others config
                // Other config edit value
                XmlNodeList setNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < setNodes.Count; i++)
                {
                    if (setNodes[i].Attributes["key"] != null)
                    {
                        string key = setNodes[i].Attributes["key"].Value;
                        if (key == "HISConnected")
                        {
                            // HISConnected here, and AuthService below, are set to true
                            // unconditionally in the RISAPI config.
                            setNodes[i].Attributes["value"].Value = "true";
                        }
                        else if (key == "HISName")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.RISAPI_HISName;
                        }
                        else if (key == "DefaultSiteCode")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.RISAPI_DefaultSiteCode;
                        }
                        else if (key == "AuthService")
                        {
                            setNodes[i].Attributes["value"].Value = "true";
                        }
                        else if (key == "AuthServiceUsername")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.AuthUser;
                        }
                        else if (key == "AuthServicePassword")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.AuthPassword;
                        }
                    }
                    else if (setNodes[i].Attributes["name"] != null)
                    {
                        string key = setNodes[i].Attributes["name"].Value;
                        if (key == "pacsEntities")
                        {
                            if (_helper.DbServerName != null && _helper.DbNamePacs != null && _helper.DbUserPass != null)
                            {
                                setNodes[i].Attributes["connectionString"].Value = XmlDecode(pacsEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacs, "user_" + _helper.DbNamePacs, _helper.DbUserPass));
                            }
                        }
                    }
                }

                XmlNodeList endpointNodes = doc.GetElementsByTagName("endpoint");
                for (int i = 0; i < endpointNodes.Count; i++)
                {
                    if (endpointNodes[i].Attributes["name"] != null && endpointNodes[i].Attributes["name"].Value == "AuthLocalServiceSoap")
                    {
                        endpointNodes[i].Attributes["address"].Value = _helper.SiteDomain + "/ws/authlocalservice.asmx";
                    }
                }

                // save config
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateRISAPIWebsite save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\1-Webs\\RISAPI.Web\\Web.config");

                if (!IsWebsiteExists(_helper.RISAPI_SiteName))
                {
                    ServerManager serverManager = new ServerManager();
                    string ip = "*:" + int.Parse(_helper.RISAPI_BindingPort).ToString() + ":" + _helper.RISAPI_BindingIP;
                    Site website = serverManager.Sites.Add(_helper.RISAPI_SiteName, _helper.RISAPI_BindingProtocol, ip, _helper.DownloadCodeFolder + "\\1-Webs\\RISAPI.Web");
                    serverManager.ApplicationPools.Add(_helper.RISAPI_SiteName);
                    website.ApplicationDefaults.ApplicationPoolName = _helper.RISAPI_SiteName;
                    website.TraceFailedRequestsLogging.Enabled = true;

                    serverManager.CommitChanges();
                }
                else
                {
                    string msg = "RISAPI website already exist: " + _helper.RISAPI_SiteName;
                    sProgressLog += msg + "\r\n";

                    log4net.LogManager.GetLogger(LOGTAG).Info(msg);
                    return false;
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateRISAPIWebsite done");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }

            return true;
        }

        //////////////////////////////////////////
        // Install MSA WEBSITE
        ///////////////////////////////////////////
        private bool CreateMSAWebsite()
        {
            // Installs the local MSA website from DownloadCodeFolder\1-Webs\MSALocal.Web. It fills
            // Web.config from the clone with the MSAWeb_* MongoDB settings, the domain and the key
            // material, creates the IIS site and pool, and then extracts the RIS site's Themes.zip
            // into the folder.
            HelperModels _helper = HelperModels.GetInstance();

            try
            {
                string webConfigCloneFile = _helper.DownloadCodeFolder + "\\1-Webs\\MSALocal.Web\\Web-clone.config";

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMSAWebsite edit file config: " + webConfigCloneFile);

                try
                {
                    File.ReadAllText(webConfigCloneFile);
                }
                catch (Exception ex)
                {
                    string msg = "Không tìm thấy file " + webConfigCloneFile + "! Hãy kiểm tra lại.." + ex.Message + ex.StackTrace;
                    sProgressLog += msg + "\r\n";

                    MessageBox.Show(msg);
                    log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                    return false;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(webConfigCloneFile);

                // edit others config
                // Other config edit value
                XmlNodeList setNodes = doc.GetElementsByTagName("add");
                for (int i = 0; i < setNodes.Count; i++)
                {
                    if (setNodes[i].Attributes["key"] != null)
                    {
                        string key = setNodes[i].Attributes["key"].Value;
                        if (key == "MongoConnectionString")
                        {
                            // The local MSA site uses its own MSAWeb_* MongoDB settings, separate
                            // from the PACSWeb_* ones.
                            setNodes[i].Attributes["value"].Value = this.GetMongoConnectionString(_helper.MSAWeb_DbServerName, _helper.MSAWeb_DbServerPort, _helper.MSAWeb_DbName, _helper.MSAWeb_DbServerLogin, _helper.MSAWeb_DbServerPassword);
                        }
                        else if (key == "MongoDatabase")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.MSAWeb_DbName;
                        }
                        else if (key == "LoginFailedCount")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.MSAWeb_LoginFailedCount;
                        }
                        else if (key == "WANDomain")
                        {
                            // WANDomain here is the main domain without a dot, while Domain below
                            // gets the leading dot.
                            setNodes[i].Attributes["value"].Value = _helper.MSAMainDomain;
                        }
                        else if (key == "MSALocal")
                        {
                            setNodes[i].Attributes["value"].Value = "true";
                        }
                        else if (key == "LocalIP")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.MSAWeb_LocalIP;
                        }
                        else if (key == "PACSSystemId")
                        {
                            // The system id and key values are copied without null checks.
                            setNodes[i].Attributes["value"].Value = _helper.SystemId;
                        }
                        else if (key == "PACSPrivateKeyXML")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.PrivateKeyEndcoded;
                        }
                        else if (key == "PACSPublicKeyXML")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.PublicKey;
                        }
                        else if (key == "PACSPublicKeyPEM")
                        {
                            setNodes[i].Attributes["value"].Value = _helper.PublicKeyPEMEndcoded;
                        }
                        else if(key == "MSAPublicKeyXML")
                        {
                            // The MSA public key is written as stored in the helper, whereas
                            // EditWebConfig passes the same value through XmlDecode first.
                            setNodes[i].Attributes["value"].Value = _helper.MSAPublicKeyEncoded;
                        }
                        else if (key == "Domain")
                        {
                            setNodes[i].Attributes["value"].Value = "." + _helper.MSAMainDomain;
                        }
                    }
                    else if (setNodes[i].Attributes["name"] != null)
                    {
                        string key = setNodes[i].Attributes["name"].Value;
                        if (key == "pacsEntities")
                        {
                            if (_helper.DbServerName != null && _helper.DbNamePacs != null && _helper.DbUserPass != null)
                            {
                                setNodes[i].Attributes["connectionString"].Value = XmlDecode(pacsEntitiesGenerateConnectionString(_helper.DbServerName, _helper.DbNamePacs, "user_" + _helper.DbNamePacs, _helper.DbUserPass));
                            }
                        }
                    }
                }

                // applicationSetting edit value
                XmlNodeList appSettingNodes = doc.GetElementsByTagName("setting");
                for (int i = 0; i < appSettingNodes.Count; i++)
                {
                    if (appSettingNodes[i].Attributes["name"] != null)
                    {
                        string key = appSettingNodes[i].Attributes["name"].Value;
                        if (key == "MSA_Web_MSACloudService_AccountService")
                        {
                            // The cloud account service address is the login host under
                            // MSAMainDomain, the same host that PMRTracking uses in EditWebConfig.
                            appSettingNodes[i].FirstChild.InnerText = "http://login." + _helper.MSAMainDomain + "/ws/accountservice.asmx";
                        }
                    }
                }

                // formsAuthentication: set cookie name and domain
                XmlNodeList formAuthenNodes = doc.GetElementsByTagName("forms");
                for (int i = 0; i < formAuthenNodes.Count; i++)
                {
                    if (formAuthenNodes[i].Attributes["loginUrl"] != null && formAuthenNodes[i].Attributes["loginUrl"].Value == "/Login.aspx")
                    {
                        formAuthenNodes[i].Attributes["name"].Value = ".MSCLOCALHOST_AUTHENTICATION";
                        // Unlike EditWebConfig, this code assigns the domain attribute instead of
                        // adding it. The template's forms element must already carry one, or the
                        // access throws and the method returns false. Only the first matching
                        // forms element is changed.
                        formAuthenNodes[i].Attributes["domain"].Value = "." + _helper.MSAMainDomain;
                        break;
                    }
                }

                // save config
                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMSAWebsite save file config");
                doc.Save(_helper.DownloadCodeFolder + "\\1-Webs\\MSALocal.Web\\Web.config");

                if (!IsWebsiteExists(_helper.MSAWeb_SiteName))
                {
                    ServerManager serverManager = new ServerManager();
                    // Same binding rule as CreateWebsite, using the MSAWeb_* port and host part.
                    string ip = "*:" + int.Parse(_helper.MSAWeb_BindingPort).ToString() + ":" + _helper.MSAWeb_BindingIP;
                    Site website = serverManager.Sites.Add(_helper.MSAWeb_SiteName, _helper.MSAWeb_BindingProtocol, ip, _helper.DownloadCodeFolder + "\\1-Webs\\MSALocal.Web");
                    serverManager.ApplicationPools.Add(_helper.MSAWeb_SiteName);
                    website.ApplicationDefaults.ApplicationPoolName = _helper.MSAWeb_SiteName;
                    website.TraceFailedRequestsLogging.Enabled = true;

                    serverManager.CommitChanges();
                }
                else
                {
                    string msg = "MSALocal website already exist: " + _helper.MSAWeb_SiteName;
                    sProgressLog += msg + "\r\n";

                    log4net.LogManager.GetLogger(LOGTAG).Info(msg);
                    return false;
                }

                log4net.LogManager.GetLogger(LOGTAG).Info("CreateMSAWebsite done");

                // Unzip Theme
                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip Themes.zip to \\1-Webs\\MSALocal.Web\\..");
                using (ZipArchive zip = ZipFile.OpenRead(_helper.SiteCodeFolder + "\\Themes.zip"))
                {
                    ExtractToDirectory(zip, _helper.DownloadCodeFolder + "\\1-Webs\\MSALocal.Web\\", true);
                }
                log4net.LogManager.GetLogger(LOGTAG).Info("Unzip MSA Themes.zip done");
            }
            catch (Exception ex)
            {
                sProgressLog += "Exception: " + ex.StackTrace + "\r\n";

                log4net.LogManager.GetLogger(LOGTAG).Fatal(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shown fires after the form is first displayed, so the page is visible while the worker
        /// runs. Back is disabled for the run; Next is already disabled by the designer.
        /// </summary>
        private void Post_Processing_Shown(object sender, EventArgs e)
        {
            bgWorker.RunWorkerAsync();
            btnBackStep.Enabled = false;
        }

        /// <summary>
        /// Runs on a worker thread and calls the install steps in order, appending numbered lines
        /// to sProgressLog and reporting progress around each step. Each of the RIS steps 1.1 to
        /// 1.5 that completes adds progressForEachStep, and 1.6 adds nothing. Each optional
        /// component, and the AutoDiscardReport service, adds one share before it runs. A failure
        /// in 1.1, 1.2, 1.3 or 1.5 returns at once, so the later steps and ALL DONE are skipped.
        /// Other steps log FALSE and the run continues.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            HelperModels _helper = HelperModels.GetInstance();
            BackgroundWorker worker = sender as BackgroundWorker;

            int progressMain = 0;
            int installStepCount = _helper.GetInstallStepCount();
            // Integer division: with 9 install steps each share is 11, and nine shares make 99;
            // the last lines set the bar to 100 anyway. With 0 steps this throws
            // DivideByZeroException, which ends the worker before any step runs.
            int progressForEachStep = 100 / installStepCount;
            int number = 1;

            // The log is reset for this run. The first step's line is left open so that DONE. or
            // FALSE! completes it.
            this.sProgressLog = "1. Installing RIS.. \r\n1.1 Creating database.. ";

            // run install scripts
            log4net.LogManager.GetLogger(LOGTAG).Info("Creating database");
            // Reporting 0 first shows the heading in the text box before CreateDb starts.
            worker.ReportProgress(progressMain);
            if (!CreateDb())
            {
                this.sProgressLog += "FALSE!\r\n";
                // Returning ends DoWork normally. RunWorkerCompleted still enables both buttons
                // and writes the log file, and the bar stays at its last reported value.
                return;
            }
            progressMain += progressForEachStep;
            this.sProgressLog += "DONE.\r\n";


            // edit web.config
            // port, mongodb, dicomlibsPath, file log, database settings
            worker.ReportProgress(progressMain);
            this.sProgressLog += "1.2 Edit web.config.. ";
            if (!EditWebConfig())
            {
                this.sProgressLog += "FALSE!\r\n";
                return;
            }
            progressMain += progressForEachStep;
            this.sProgressLog += "DONE.\r\n";

            worker.ReportProgress(progressMain);
            this.sProgressLog += "1.3 Create website.. ";
            if (!CreateWebsite())
            {
                this.sProgressLog += "FALSE!\r\n";
                return;
            }
            progressMain += progressForEachStep;
            this.sProgressLog += "DONE.\r\n";

            worker.ReportProgress(progressMain);
            this.sProgressLog += "1.4 Unzip Themes.zip & Plugins.zip.. ";
            // An unzip failure does not end the run, although step 1.5 then looks for the copied
            // files.
            if(!UnzipFiles())
            {
                this.sProgressLog += "FALSE!\r\n";
            }
            else
            {
                this.sProgressLog += "DONE.\r\n";
            }
            progressMain += progressForEachStep;

            worker.ReportProgress(progressMain);
            this.sProgressLog += "1.5 Set permission for user IIS.. ";
            if (!AddPermission4IISUsers())
            {
                this.sProgressLog += "FALSE!\r\n";
                return;
            }
            progressMain += progressForEachStep;
            this.sProgressLog += "DONE.\r\n";

            // call ws register users
            worker.ReportProgress(progressMain);
            this.sProgressLog += "1.6. Call ws register default users.. ";
            // A failed registration does not end the run. Next may already have been enabled by an
            // earlier user's successful registration.
            if (!RunWSRegisterUsers())
            {
                this.sProgressLog += "FALSE!\r\n\r\n";
            }
            else
            {
                this.sProgressLog += "DONE.\r\n\r\n";
            }

            // Optional components are numbered after RIS in the order they run. With PACS and MSA
            // chosen but not RISAPI, they become 2 and 3, and the AutoDiscardReport service
            // becomes 4.
            if (_helper.InstallPACS)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing PACS.Web.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing PACS");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreatePACSWebsite())
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            if (_helper.InstallRISAPI)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing RISAPI.Web.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing RISAPI");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreateRISAPIWebsite())
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            if (_helper.InstallMSA)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing MSALocal.Web.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing MSA");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreateMSAWebsite())
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            // create auto discardreport service
            number++;
            // The AutoDiscardReport service is created on every run that reaches this point; no
            // install flag controls it.
            this.sProgressLog += number.ToString() + ". Create AutoDiscardReport service.. ";
            progressMain += progressForEachStep;
            worker.ReportProgress(progressMain);
            if (!this.CreateAutoDiscardService())
            {
                this.sProgressLog += "FALSE!\r\n";
            }
            else
            {
                this.sProgressLog += "DONE.\r\n";
            }

            if (_helper.InstallMDWorklist)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing MDWorklist Service.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing MDWorklist Service");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreateMDWorklistService())
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            if (_helper.InstallMDStorage)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing MDStorage Service.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing MDStorage Service");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreateMDStorageService()) 
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            if (_helper.InstallCacheManager)
            {
                number++;
                this.sProgressLog += number.ToString() + ". Installing MDStorage.CacheManager Service.. \r\n";
                log4net.LogManager.GetLogger(LOGTAG).Info("Installing MDStorage.CacheManager Service");
                progressMain += progressForEachStep;
                worker.ReportProgress(progressMain);
                if (!this.CreateCacheManagerService())
                {
                    this.sProgressLog += "FALSE!\r\n";
                }
                else
                {
                    this.sProgressLog += "DONE.\r\n";
                }
            }

            // The bar is set to 100 and ALL DONE is appended even when some of the steps after 1.5
            // reported FALSE.
            progressMain = 100;
            this.sProgressLog += "--- ALL DONE ---\r\n";
            worker.ReportProgress(progressMain);

            log4net.LogManager.GetLogger(LOGTAG).Info("Done all process");
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call and copies the whole log into the
        /// text box. A percentage outside the bar's range makes the Value setter throw
        /// ArgumentOutOfRangeException. The catch logs it, and the text update for that report is
        /// skipped.
        /// </summary>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBarMain.Value = e.ProgressPercentage;
                txtProgress.Text = this.sProgressLog;
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(LOGTAG).Fatal("Error in bgWorker_ProgressChanged!", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether by return or by exception, and shows
        /// the final log. Both buttons are enabled whatever the result, and e.Error is not read.
        /// The helper's settings report followed by the progress log is then written to a new file,
        /// named InstallLog_ plus the local time as yyyyMMdd_HHmmss.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            txtProgress.Text = this.sProgressLog;
            btnNextStep.Enabled = true;
            btnBackStep.Enabled = true;
            // write log to file
            try
            {                
                // Assembly.Location gives the tool's own executable, so the Log folder sits next
                // to it rather than under the current directory.
                string logFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Log";
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                string logFilePath = string.Format(logFolder + "\\InstallLog_{0}.txt", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                string reportStr = HelperModels.GetInstance().ToStringReport() + sProgressLog;

                File.WriteAllText(logFilePath, reportStr);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(LOGTAG).Fatal("Error when writting log file!", ex);
            }
        }

        /// <summary>
        /// Moves to the license key page. This form hides, the next page opens modally at the same
        /// screen position, and this form closes once that page is closed.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            Post_LicenseKey post_licensekey_frm = new Post_LicenseKey();
            this.Hide();
            post_licensekey_frm.Location = this.Location;
            post_licensekey_frm.StartPosition = FormStartPosition.Manual;
            post_licensekey_frm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Goes back to the other-settings page in the same way. Back is enabled only while no
        /// worker run is in progress.
        /// </summary>
        private void btnBackStep_Click(object sender, EventArgs e)
        {
            StepN_OtherSetting _stepN_OtherSettingfrm = new StepN_OtherSetting();
            this.Hide();
            _stepN_OtherSettingfrm.Location = this.Location;
            _stepN_OtherSettingfrm.StartPosition = FormStartPosition.Manual;
            _stepN_OtherSettingfrm.ShowDialog();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Next starts disabled. bgWorker has WorkerReportsProgress on,
        /// which ReportProgress requires, and no cancellation support. The three worker events and
        /// the Shown event are wired here, so renaming a handler means changing its wiring as well.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Post_Processing));
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.btnNextStep = new System.Windows.Forms.Button();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.btnBackStep = new System.Windows.Forms.Button();
            this.htmlLblSteps = new System.Windows.Forms.WebBrowser();
            this.txtProgress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progressBarMain
            // 
            this.progressBarMain.Location = new System.Drawing.Point(306, 24);
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(553, 23);
            this.progressBarMain.TabIndex = 0;
            // 
            // btnNextStep
            // 
            this.btnNextStep.Enabled = false;
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.Image = ((System.Drawing.Image)(resources.GetObject("btnNextStep.Image")));
            this.btnNextStep.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextStep.Location = new System.Drawing.Point(773, 465);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(86, 27);
            this.btnNextStep.TabIndex = 4;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((System.Drawing.Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new System.Drawing.Point(681, 465);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new System.Drawing.Size(86, 27);
            this.btnBackStep.TabIndex = 71;
            this.btnBackStep.Text = "Back Step";
            this.btnBackStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackStep.UseVisualStyleBackColor = true;
            this.btnBackStep.Click += new System.EventHandler(this.btnBackStep_Click);
            // 
            // htmlLblSteps
            // 
            this.htmlLblSteps.AllowNavigation = false;
            this.htmlLblSteps.AllowWebBrowserDrop = false;
            this.htmlLblSteps.Location = new System.Drawing.Point(12, 24);
            this.htmlLblSteps.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlLblSteps.Name = "htmlLblSteps";
            this.htmlLblSteps.ScrollBarsEnabled = false;
            this.htmlLblSteps.Size = new System.Drawing.Size(271, 468);
            this.htmlLblSteps.TabIndex = 72;
            // 
            // txtProgress
            // 
            this.txtProgress.Location = new System.Drawing.Point(306, 57);
            this.txtProgress.Multiline = true;
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProgress.Size = new System.Drawing.Size(553, 392);
            this.txtProgress.TabIndex = 73;
            // 
            // Post_Processing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 513);
            this.Controls.Add(this.txtProgress);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.progressBarMain);
            this.Name = "Post_Processing";
            this.Text = "RIS Install Tool - Processing";
            this.Shown += new System.EventHandler(this.Post_Processing_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
