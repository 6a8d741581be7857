using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using NUnit.Framework;
using PacsInstallTool.Models;

namespace PacsInstallTool.Tests
{
    /// <summary>
    /// Step 4 against the SQL Server stand-in, a copy of the sample release package, the IIS
    /// stand-in's file and the sc.exe stand-in.
    /// </summary>
    public class PostProcessingTests
    {
        private HelperModels helper;
        private string folder;
        private string code;
        private string sqlLog;
        private TcpListener sqlServer;

        [SetUp]
        public void Settings()
        {
            helper = HelperModelsTests.FilledModel();
            typeof(HelperModels).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, helper);
            folder = Wizard.NewFolder();
            code = Wizard.CopyRelease(Path.Combine(folder, "code"));
            helper.DownloadCodeFolder = code;
            helper.SiteCodeFolder = code + "\\1-Webs\\RIS.Web";
            helper.BindingProtocol = "https";
            helper.BindingPort = "443";
            helper.UseLog4net = true;
            helper.DbNameLog4net = "log01";
            helper.DbUserLog4netPass = "L0gPass";
            helper.DbLog4netPath = "/srv/sql";
            helper.DbLogPath = "/srv/sql";
            helper.DbServerLogin = "sa";
            helper.DbServerPassword = "Secret1";
            helper.PACSWeb_DbName = "pacsmongo";
            helper.MSAWeb_DbName = "msamongo";
            foreach (string dir in new[] { "dicom", "media", "temp", "log4net", "3d", "upgrade", "initial" })
                Directory.CreateDirectory(Path.Combine(folder, dir));
            helper.DicomFolder = Path.Combine(folder, "dicom");
            helper.MediaFolder = Path.Combine(folder, "media");
            helper.TempMediaFolder = Path.Combine(folder, "temp");
            helper.Log4netFolder = Path.Combine(folder, "log4net");
            helper.Path3DFilesFolder = Path.Combine(folder, "3d");
            helper.UpgradeLogsFolder = Path.Combine(folder, "upgrade");
            RSACryptor keys = new Controller.Controller().GenerateRSACryptor();
            helper.PublicKey = keys.PublicKeyXML;
            helper.PrivateKeyEndcoded = keys.PrivateKeyXMLEncoded;
            helper.PublicKeyPEMEndcoded = keys.PublicKeyPEMEncoded;
            helper.MSAPublicKeyEncoded = "&lt;RSAKeyValue&gt;&lt;Modulus&gt;AQAB&lt;/Modulus&gt;&lt;/RSAKeyValue&gt;";

            sqlLog = Path.Combine(folder, "sql.log");
            sqlServer = StartSqlServer(sqlLog);
            Environment.SetEnvironmentVariable("IIS_STUB_CONFIG", Path.Combine(folder, "applicationHost.xml"));
            Environment.SetEnvironmentVariable("SC_STUB_SERVICES", Path.Combine(folder, "services.txt"));
        }

        private TcpListener StartSqlServer(string log)
        {
            TcpListener listener = new SqlServer.Program("sa", "Secret1", log).Listen(0);
            helper.DbServerName = "127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port;
            return listener;
        }

        [TearDown]
        public void StopSqlServer()
        {
            sqlServer.Stop();
        }

        private static string RunInstall(Post_Processing page)
        {
            Wizard.Run(() => page.ShowDialog(), shown => !Wizard.Get<BackgroundWorker>(shown, "bgWorker").IsBusy);
            return Wizard.Get<System.Windows.Forms.TextBox>(page, "txtProgress").Text;
        }

        private static string Setting(string configFile, string key)
        {
            return XDocument.Load(configFile).Descendants("add").Single(a => (string)a.Attribute("key") == key).Attribute("value").Value;
        }

        [Test]
        public void InstallRunsUntilTheRightsThatMonoCannotSet()
        {
            string logFolder = Path.Combine(Path.GetDirectoryName(typeof(Post_Processing).Assembly.Location), "Log");
            int logsBefore = Directory.Exists(logFolder) ? Directory.GetFiles(logFolder).Length : 0;
            helper.DbUserPass = "P&ss<1";

            string progress = RunInstall(new Post_Processing());

            StringAssert.StartsWith("1. Installing RIS.. \r\n1.1 Creating database.. Create DB PACS..", progress);
            StringAssert.Contains("Create user login for DB PACS..\r\nDONE.\r\n1.2 Edit web.config.. DONE.\r\n1.3 Create website.. DONE.\r\n"
                + "1.4 Unzip Themes.zip & Plugins.zip.. DONE.\r\n1.5 Set permission for user IIS.. ", progress);
            StringAssert.EndsWith("FALSE!\r\n", progress);

            string batches = File.ReadAllText(sqlLog);
            StringAssert.Contains("CREATE DATABASE [pacs01]", batches);
            StringAssert.Contains("use pacs01\r\nINSERT INTO [dbo].[Groups] ([GroupName]) VALUES (N'Administrators')", batches);
            StringAssert.Contains("CREATE LOGIN [user_log01] WITH PASSWORD = N'L0gPass'", batches);
            foreach (string placeholder in new[] { "pacsdbname", "log4netdbname", "filePathLog", "userpass", "userlog4netpass" })
                StringAssert.DoesNotContain(placeholder, batches);

            string webConfig = Path.Combine(code, "1-Webs", "RIS.Web", "Web.config");
            Assert.AreEqual(helper.SystemId, Setting(webConfig, "SystemId"));
            Assert.AreEqual(helper.PublicKey, Setting(webConfig, "PublicKeyXML"));
            Assert.AreEqual("http://msa.alpha.example/Login.aspx", Setting(webConfig, "MSALoginPage"));
            Assert.AreEqual("<RSAKeyValue><Modulus>AQAB</Modulus></RSAKeyValue>", Setting(webConfig, "MSAPublicKeyXML"));
            StringAssert.Contains("user id=user_pacs01;password=P&ss<1;", XDocument.Load(webConfig).Descendants("add")
                .Single(a => (string)a.Attribute("name") == "pacsEntities").Attribute("connectionString").Value);

            XElement site = XDocument.Load(Path.Combine(folder, "applicationHost.xml")).Descendants("site").Single();
            Assert.AreEqual("ris01", (string)site.Attribute("name"));
            CollectionAssert.AreEqual(new[] { "https *:443:ris01.alpha.example", "http *:80:ris01.alpha.example" },
                site.Elements("binding").Select(b => b.Attribute("protocol").Value + " " + b.Attribute("bindingInformation").Value));
            CollectionAssert.AreEqual(new[] { "/", "/TempMedia", "/Media" }, site.Descendants("virtualDirectory").Select(v => v.Attribute("path").Value));

            Assert.IsTrue(File.Exists(Path.Combine(code, "1-Webs", "RIS.Web", "Themes", "Default", "site.css")));
            StringAssert.Contains("\"Site\": \"ris01\"", File.ReadAllText(Path.Combine(code, "1-Webs", "RIS.Web", "serverInfo.config")));

            string[] logs = Directory.GetFiles(logFolder).OrderBy(File.GetLastWriteTime).ToArray();
            Assert.AreEqual(logsBefore + 1, logs.Length);
            StringAssert.EndsWith(progress, File.ReadAllText(logs.Last()));
        }

        [Test]
        public void WrongDatabasePasswordOrFailingBatchStopsTheDatabaseStep()
        {
            helper.DbServerPassword = "wrong";
            Assert.AreEqual("1. Installing RIS.. \r\n1.1 Creating database.. FALSE!\r\n", RunInstall(new Post_Processing()));
            Assert.IsFalse(File.Exists(sqlLog));

            // The stand-in refuses a batch that it cannot record; a folder is no log file.
            helper.DbServerPassword = "Secret1";
            sqlServer.Stop();
            sqlServer = StartSqlServer(folder);
            Post_Processing page = new Post_Processing();
            Assert.IsFalse((bool)Wizard.Call(page, "CreateDb"));
            string progress = Wizard.Get<string>(page, "sProgressLog");
            StringAssert.StartsWith("Create DB PACS..\r\nRunSqlScript sql exception when execute command: CREATE DATABASE [pacs01]", progress);
            StringAssert.DoesNotContain("Create user login", progress);
        }

        [Test]
        public void WebConfigWithoutTemplateIsReported()
        {
            File.Delete(Path.Combine(code, "1-Webs", "RIS.Web", "Web-clone.config"));
            Post_Processing page = new Post_Processing();
            object done = null;

            Wizard.Outcome outcome = Wizard.Run(() => done = Wizard.Call(page, "EditWebConfig"));

            Assert.AreEqual(false, done);
            StringAssert.StartsWith("Không tìm thấy file web.config! Hãy kiểm tra lại..", outcome.Messages.Single());
        }

        [Test]
        public void ModuleSitesAndServicesAreCreated()
        {
            Post_Processing page = new Post_Processing();
            Assert.IsTrue((bool)Wizard.Call(page, "CreatePACSWebsite"));
            Assert.IsTrue((bool)Wizard.Call(page, "CreateRISAPIWebsite"));
            Assert.IsTrue((bool)Wizard.Call(page, "CreateMSAWebsite"));

            Assert.AreEqual("mongodb://mongouser:mongopass@mongo:27017/pacsmongo?connectTimeoutMS=60000;socketTimeoutMS=60000",
                Setting(Path.Combine(code, "1-Webs", "PACS.Web", "Web.config"), "MongoConnectionString"));
            Assert.AreEqual("S01", Setting(Path.Combine(code, "1-Webs", "RISAPI.Web", "Web.config"), "DefaultSiteCode"));
            string msaConfig = Path.Combine(code, "1-Webs", "MSALocal.Web", "Web.config");
            Assert.AreEqual(helper.SystemId, Setting(msaConfig, "PACSSystemId"));
            Assert.AreEqual(".alpha.example", XDocument.Load(msaConfig).Descendants("forms").Single().Attribute("domain").Value);
            Assert.IsTrue(File.Exists(Path.Combine(code, "1-Webs", "PACS.Web", "Themes", "Default", "site.css")));
            CollectionAssert.AreEqual(new[] { "pacs01 http *:8081:pacs.alpha.example", "risapi01 https *:17284:api.alpha.example", "msa01 http *:17285:msa.alpha.example" },
                XDocument.Load(Path.Combine(folder, "applicationHost.xml")).Descendants("site")
                    .Select(s => s.Attribute("name").Value + " " + s.Element("binding").Attribute("protocol").Value + " " + s.Element("binding").Attribute("bindingInformation").Value));

            // Mono starts sc.exe from the current folder: the stand-in lies beside these tests.
            foreach (string step in new[] { "CreateAutoDiscardService", "CreateMDWorklistService", "CreateMDStorageService", "CreateCacheManagerService" })
                Assert.IsTrue((bool)Wizard.Call(page, step), step);

            string[] services = File.ReadAllLines(Path.Combine(folder, "services.txt"));
            Assert.AreEqual("create AutoDiscard01 binPath= " + code + "\\2-Services\\AutodiscardReport\\AutodiscardReport.exe start= auto", services[0]);
            CollectionAssert.AreEqual(new[] { "AutoDiscard01", "Worklist01", "Storage01", "Cache01" }, services.Select(s => s.Split(' ')[1]));
            Assert.AreEqual("9100", Setting(Path.Combine(code, "2-Services", "AutodiscardReport", "AutodiscardReport.exe.config"), "SocketPort"));
            Assert.AreEqual("true", Setting(Path.Combine(code, "2-Services", "MDWORKLIST.Service", "MDWORKLIST.Service.exe.config"), "UseAccNo4PatientId"));
            Assert.AreEqual("pacsmongo", Setting(Path.Combine(code, "2-Services", "MDSTORAGE.CacheManagerService", "MDSTORAGE.CacheManagerService.exe.config"), "MongoDatabase"));
        }

        [Test]
        public void ExistingSiteIsNotCreatedAgain()
        {
            Post_Processing page = new Post_Processing();
            Assert.IsTrue((bool)Wizard.Call(page, "CreateWebsite"));
            Assert.IsFalse((bool)Wizard.Call(page, "CreateWebsite"));

            Assert.IsTrue((bool)Wizard.Call(page, "CreatePACSWebsite"));
            Assert.IsFalse((bool)Wizard.Call(page, "CreatePACSWebsite"));
            StringAssert.Contains("PACS website already exist: pacs01", Wizard.Get<string>(page, "sProgressLog"));
        }

        private static string SoapReply(string json)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<RegisterSystemResponse xmlns=\"http://tempuri.org/\"><RegisterSystemResult>" + json + "</RegisterSystemResult></RegisterSystemResponse>"
                + "</soap:Body></soap:Envelope>";
        }

        [Test]
        public void DefaultUsersAreRegisteredWithTheLoginService()
        {
            using (Wizard.WebSite msa = new Wizard.WebSite("text/xml; charset=utf-8", SoapReply("{\"code\":0,\"message\":\"ok\"}")))
            {
                helper.MSAUrl = msa.Url;
                Post_Processing page = new Post_Processing();
                System.Windows.Forms.Button next = Wizard.Get<System.Windows.Forms.Button>(page, "btnNextStep");
                object done = null;
                Wizard.Outcome outcome = null;
                Exception failure = null;

                // Step 4 is shown on this thread; its run stops at 1.5 here, so 1.6 is run as
                // DoWork runs it: on a thread of its own while Next is off. A control changed
                // from there is a cross-thread call, which this setting makes throw.
                page.Show();
                while (!next.Enabled)
                    System.Windows.Forms.Application.DoEvents();
                next.Enabled = false;
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Thread worker = new Thread(() =>
                    {
                        try
                        {
                            outcome = Wizard.Run(() => done = Wizard.Call(page, "RunWSRegisterUsers"));
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                        }
                    });
                    worker.Start();
                    while (!worker.Join(10))
                        System.Windows.Forms.Application.DoEvents();
                    System.Windows.Forms.Application.DoEvents();
                }
                finally
                {
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                    page.Close();
                }

                Assert.IsNull(failure);
                CollectionAssert.IsEmpty(outcome.Messages);
                Assert.IsTrue((bool)done);
                Assert.IsTrue(next.Enabled);
                Assert.AreEqual(7, msa.Requests.Count);
                StringAssert.StartsWith("/WS/AccountService.asmx\n", msa.Requests[0]);
                StringAssert.Contains("<systemId>" + helper.SystemId + "</systemId><username>testuser01</username>", msa.Requests[0]);
                Assert.AreEqual(7, Wizard.Get<string>(page, "sProgressLog").Split(new[] { "... done" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Test]
        public void RegistrationStopsAtAnErrorCode()
        {
            using (Wizard.WebSite msa = new Wizard.WebSite("text/xml; charset=utf-8", SoapReply("{\"code\":-2,\"message\":\"unknown\"}")))
            {
                helper.MSAUrl = msa.Url;
                Post_Processing page = new Post_Processing();

                Assert.IsFalse((bool)Wizard.Call(page, "RunWSRegisterUsers"));

                Assert.AreEqual(1, msa.Requests.Count);
                Assert.AreEqual("username: testuser01 ... SystemId không có trong hệ thống!\r\n", Wizard.Get<string>(page, "sProgressLog"));
            }
        }
    }
}
