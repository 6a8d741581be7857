/*
 * Drives the wizard's Windows Forms pages without a user: text is typed into named boxes and named
 * buttons are clicked. Each test then asserts which page opened, which message appeared, or what
 * the settings model holds. Every test starts from a fresh model and an empty folder, and the
 * pages read and write that same model, so a test sets module flags on helper before opening pages
 * that depend on them. Later tests clone a local git repository, read from a local web server, and
 * catch browser launches through executables in the test folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using PacsInstallTool.Models;

namespace PacsInstallTool.Tests
{
    public class PagesTests
    {
        /// <summary>
        /// This is the model the pages share. A flag set here changes which page a Next click
        /// opens, and a page that refuses its input leaves the checked value untouched (see the
        /// port check).
        /// </summary>
        private HelperModels helper;
        private string folder;

        /// <summary>
        /// Browser changes the process's working folder, so the old one is saved here and put back
        /// in TearDown.
        /// </summary>
        private string startFolder;

        [SetUp]
        public void FreshSettings()
        {
            helper = Wizard.NewModel();
            folder = Wizard.NewFolder();
            startFolder = Environment.CurrentDirectory;
        }

        [TearDown]
        public void BackToStartFolder()
        {
            Environment.CurrentDirectory = startFolder;
        }

        /// <summary>
        /// Clicks Next expecting success: no message and exactly one new page, which is returned so
        /// the caller can check its type.
        /// </summary>
        private static Form NextPage(Form page)
        {
            Wizard.Outcome outcome = Wizard.Click(page, "btnNextStep");
            CollectionAssert.IsEmpty(outcome.Messages);
            return outcome.Pages.Single();
        }

        /// <summary>
        /// The opposite check: the click must open no page and show exactly one message, whose text
        /// is returned.
        /// </summary>
        private static string Message(Form page)
        {
            Wizard.Outcome outcome = Wizard.Click(page, "btnNextStep");
            CollectionAssert.IsEmpty(outcome.Pages);
            return outcome.Messages.Single();
        }

        [Test]
        public void RisPagesStoreTheirValuesAndOpenTheNextPage()
        {
            // CopyRelease puts a release tree under the test folder and returns its path. The
            // download page refuses an empty folder with a message naming 1-Webs\RIS.Web.
            string code = Wizard.CopyRelease(Path.Combine(folder, "code"));
            Pre_DownloadCode download = new Pre_DownloadCode();
            Wizard.Type(download, "txtCodeFolder", code);
            Wizard.Get<CheckBox>(download, "chkPACS").Checked = true;
            Assert.IsInstanceOf<Step0_SiteInfo>(NextPage(download));
            Assert.AreEqual(code, helper.DownloadCodeFolder);
            // The site folder is joined with backslashes whatever the platform. For example, code
            // /tmp/t/code gives /tmp/t/code\1-Webs\RIS.Web.
            Assert.AreEqual(code + "\\1-Webs\\RIS.Web", helper.SiteCodeFolder);
            Assert.IsTrue(helper.InstallPACS);

            Step0_SiteInfo site = new Step0_SiteInfo();
            Wizard.Type(site, "txtSiteName", "ris01");
            Wizard.Type(site, "txtDomain", "https://ris01.alpha.example");
            Wizard.Get<CheckBox>(site, "cbUseLog4net").Checked = true;
            Assert.IsInstanceOf<Step1_Database>(NextPage(site));
            Assert.AreEqual("https://ris01.alpha.example", helper.SiteDomain);

            Step1_Database database = new Step1_Database();
            // Each other required box gets its own name plus -value, so only the two database
            // names need checked values.
            foreach (string box in new[] { "txtDbServerName", "txtDbServerLogin", "txtDbServerPassword", "txtDbUserPass", "txtDbLogPath", "txtDbUserLog4netPass", "txtDbLog4netPath" })
                Wizard.Type(database, box, box + "-value");
            Wizard.Type(database, "txtDbNamePacs", "pacs01");
            Wizard.Type(database, "txtDbNameLog4net", "log01");
            Assert.IsInstanceOf<Step2_MSAInfo>(NextPage(database));
            Assert.AreEqual("pacs01", helper.DbNamePacs);
            Assert.AreEqual("log01", helper.DbNameLog4net);

            Step2_MSAInfo msa = new Step2_MSAInfo();
            Wizard.Type(msa, "txtMSAUrl", "msa.alpha.example");
            Wizard.Type(msa, "txtSystemId", "5f1d7c0a9b1e8a0012345678");
            Wizard.Type(msa, "txtMSAPublicKey", "&lt;RSAKeyValue&gt;&lt;/RSAKeyValue&gt;");
            // Next is refused until keys are generated (see the message test), so this click comes
            // first and must fill the PEM box.
            Wizard.Click(msa, "btnGenerateKeys");
            StringAssert.StartsWith("-----BEGIN PUBLIC KEY-----", Wizard.Get<TextBox>(msa, "txtPublicKeyPEM").Text);
            Assert.IsInstanceOf<Step4_RIS_setting>(NextPage(msa));
            Assert.AreEqual("msa.alpha.example", helper.MSAUrl);
            // The stored private key is plain XML, not the &lt;-escaped form that the key model
            // returns before its encoded value is set.
            StringAssert.StartsWith("<RSAKeyValue>", helper.PrivateKeyEndcoded);

            Step4_RIS_setting ris = new Step4_RIS_setting();
            Wizard.Type(ris, "txtAuthUser", "auth");
            Wizard.Type(ris, "txtAuthPassword", "authpass");
            Wizard.Type(ris, "txtLicenseFailedlMaximum", "20");
            Assert.IsInstanceOf<StepN_OtherSetting>(NextPage(ris));
            Assert.AreEqual(20, helper.LicenseFailedlMaximum);

            StepN_OtherSetting other = new StepN_OtherSetting();
            foreach (string box in new[] { "txtDicomFolder", "txtMediaFolder", "txtTempMedia", "txtLog4net", "txtFolder3DPath", "txtFolderUpgradeLogs", "txtInitialDicomPath", "txt3DFiles", "txtPdfAppPath" })
                Wizard.Type(other, box, code);
            // The loop filled the two file boxes with the folder; they are now given a file inside
            // it, while the other boxes keep the folder.
            Wizard.Type(other, "txt3DFiles", code + "/README.md");
            Wizard.Type(other, "txtPdfAppPath", code + "/README.md");
            // PACS_SiteInfo comes next because checking chkPACS on the download page set
            // InstallPACS.
            Assert.IsInstanceOf<PACS_SiteInfo>(NextPage(other));
            Assert.AreEqual(code, helper.MediaFolder);
        }

        [Test]
        public void ModuleSitePagesStoreTheirValuesAndOpenTheNextPage()
        {
            helper.InstallPACS = helper.InstallRISAPI = helper.InstallMSA = true;
            // The PACS page has no binding IP typed, so it takes this site-wide value (asserted
            // below). Its database port, also not typed, comes out as 27017.
            helper.BindingIP = "ris01.alpha.example";

            PACS_SiteInfo pacs = new PACS_SiteInfo();
            Wizard.Type(pacs, "txtSiteName", "pacs01");
            Wizard.Type(pacs, "txtBindingPort", "8081");
            Wizard.Type(pacs, "txtDbName", "pacsmongo");
            Wizard.Type(pacs, "txtDbUser", "mongouser");
            Wizard.Type(pacs, "txtDbPassUser", "mongopass");
            Wizard.Type(pacs, "txtDbConfirmPassUser", "mongopass");
            Wizard.Type(pacs, "txtDicomLibsPath", "/srv/dicomlibs");
            // RISAPI and then MSA follow because their flags were set above.
            Assert.IsInstanceOf<RISAPI_SiteInfo>(NextPage(pacs));
            Assert.AreEqual("ris01.alpha.example", helper.PACSWeb_BindingIP);
            Assert.AreEqual(27017, helper.PACSWeb_DbServerPort);
            Assert.AreEqual("/srv/dicomlibs", helper.PACSWeb_DicomLibsPath);

            RISAPI_SiteInfo risapi = new RISAPI_SiteInfo();
            Wizard.Type(risapi, "txtSiteName", "risapi01");
            Wizard.Type(risapi, "txtHisName", "his");
            Wizard.Type(risapi, "txtDefaultSiteCode", "S01");
            Assert.IsInstanceOf<MSA_SiteInfo>(NextPage(risapi));
            Assert.AreEqual("S01", helper.RISAPI_DefaultSiteCode);

            MSA_SiteInfo msa = new MSA_SiteInfo();
            Wizard.Type(msa, "txtSiteName", "msa01");
            Wizard.Type(msa, "txtLocalIP", "10.1.2.3");
            Wizard.Type(msa, "txtDbName", "msamongo");
            Wizard.Type(msa, "txtDbUser", "msauser");
            Wizard.Type(msa, "txtDbPassUser", "msapass");
            Wizard.Type(msa, "txtDbConfirmPassUser", "msapass");
            // After the last web module the walk moves on to the services, beginning with
            // AutoDiscardReport, which needs no flag.
            Assert.IsInstanceOf<AutoDiscardReport_ServiceInfo>(NextPage(msa));
            Assert.AreEqual("10.1.2.3", helper.MSAWeb_LocalIP);
        }

        [Test]
        public void ServicePagesStoreTheirValuesAndEndInThePreview()
        {
            // These three flags make each later service page lead on to the next one.
            helper.InstallMDWorklist = helper.InstallMDStorage = helper.InstallCacheManager = true;

            AutoDiscardReport_ServiceInfo autoDiscard = new AutoDiscardReport_ServiceInfo();
            Wizard.Type(autoDiscard, "txtServiceName", "AutoDiscard01");
            Wizard.Type(autoDiscard, "txtReportingTime", "30");
            Wizard.Type(autoDiscard, "txtApprovingTime", "60");
            Wizard.Type(autoDiscard, "txtSocketIP", "127.0.0.1");
            Wizard.Type(autoDiscard, "txtSocketPort", "9100");
            Assert.IsInstanceOf<MDWorklist_ServiceInfo>(NextPage(autoDiscard));
            Assert.AreEqual(9100, helper.AutoDiscardSocketPort);

            MDWorklist_ServiceInfo worklist = new MDWorklist_ServiceInfo();
            Wizard.Type(worklist, "txtServiceName", "Worklist01");
            Wizard.Type(worklist, "txtMyAETitle", "WORKLIST");
            Wizard.Type(worklist, "txtMyPort", "104");
            Wizard.Type(worklist, "txtMaxDicomStringLength", "64");
            Wizard.Get<CheckBox>(worklist, "chkUseAccNo4PatientId").Checked = true;
            Assert.IsInstanceOf<MDStorage_ServiceInfo>(NextPage(worklist));
            Assert.IsTrue(helper.MDWorklist_UseAccNo4PatientId);

            MDStorage_ServiceInfo storage = new MDStorage_ServiceInfo();
            Wizard.Type(storage, "txtServiceName", "Storage01");
            Wizard.Type(storage, "txtMyAETitle", "STORAGE");
            Wizard.Type(storage, "txtMyPort", "105");
            Assert.IsInstanceOf<CacheManager_ServiceInfo>(NextPage(storage));
            Assert.AreEqual(105, helper.MDStorage_MyPort);

            CacheManager_ServiceInfo cache = new CacheManager_ServiceInfo();
            Wizard.Type(cache, "txtServiceName", "Cache01");
            Wizard.Type(cache, "txtProcessHour", "2");
            Wizard.Type(cache, "txtDicomLibsPath", "/srv/cachelibs");
            // The preview page follows CacheManager, the last service.
            Assert.IsInstanceOf<Post_PreviewInfo>(NextPage(cache));
            Assert.AreEqual("/srv/cachelibs", helper.CacheManager_DicomLibsPath);

            // Shown again, a page fills its fields from the settings.
            Assert.AreEqual("104", Wizard.Get<TextBox>(new MDWorklist_ServiceInfo(), "txtMyPort").Text);
        }

        [Test]
        public void EmptyFieldShowsItsMessageAndKeepsThePage()
        {
            // An empty database page is refused with its DB server message.
            Assert.AreEqual("Hãy nhập DB server!", Message(new Step1_Database()));

            // Each module page is opened with its flag set, as the walk would reach it.
            helper.InstallPACS = true;
            Assert.AreEqual("Hãy nhập tên site!", Message(new PACS_SiteInfo()));

            helper.InstallMDStorage = true;
            Assert.AreEqual("Hãy nhập tên service!", Message(new MDStorage_ServiceInfo()));

            // A port mistyped with a letter is asked for again, not parsed.
            helper.InstallMSA = true;
            MSA_SiteInfo msaSite = new MSA_SiteInfo();
            // Every other box gets "5" so the letter O in the port is the only fault. The model's
            // port must stay at 0 afterwards.
            foreach (string box in new[] { "txtSiteName", "txtLocalIP", "txtLoginFailedCount", "txtHostName", "txtDbSeverIP", "txtDbName", "txtDbUser", "txtDbPassUser", "txtDbConfirmPassUser" })
                Wizard.Type(msaSite, box, "5");
            Wizard.Type(msaSite, "txtDbPort", "27O17");
            Assert.AreEqual("Hãy nhập DB server port!", Message(msaSite));
            Assert.AreEqual(0, helper.MSAWeb_DbServerPort);

            Step2_MSAInfo msa = new Step2_MSAInfo();
            Wizard.Type(msa, "txtMSAUrl", "msa.alpha.example");
            // Everything is filled in but no keys were generated, so the page asks for them.
            Wizard.Type(msa, "txtSystemId", "1");
            Wizard.Type(msa, "txtMSAPublicKey", "key");
            Assert.AreEqual("Hãy tạo key cho site!", Message(msa));

            Pre_DownloadCode download = new Pre_DownloadCode();
            // The empty test folder has no 1-Webs\RIS.Web, so the message names that path and
            // DownloadCodeFolder stays null.
            Wizard.Type(download, "txtCodeFolder", folder);
            StringAssert.Contains("1-Webs\\RIS.Web", Message(download));
            Assert.IsNull(helper.DownloadCodeFolder);
        }

        [Test]
        public void DownloadClonesTheRepositoryAndAReportFillsTheSettings()
        {
            // A copied release is turned into a one-commit git repository. The commit's user name
            // and email are passed with -c, so no git identity has to be configured on the
            // machine.
            string repository = Wizard.CopyRelease(Path.Combine(folder, "repository"));
            Git(repository, "init -q");
            Git(repository, "add -A");
            Git(repository, "-c user.name=test -c user.email=test@localhost commit -q -m release");

            Pre_DownloadCode download = new Pre_DownloadCode();
            // The git URL box takes the repository's local path, which git clones just like a
            // remote.
            Wizard.Type(download, "txtGitUrl", repository);
            Wizard.Type(download, "txtCodeFolder", Path.Combine(folder, "code"));
            Wizard.Click(download, "btnDownload");
            Assert.AreEqual("Download code thành công!", Wizard.Get<Label>(download, "lblDownloadStatus").Text);
            // The clone is confirmed through one file that the release contains.
            Assert.IsTrue(File.Exists(Path.Combine(folder, "code", "1-Webs", "RIS.Web", "Web-clone.config")));

            // Downloading again into the same folder, which is now filled, ends in the error
            // status instead.
            Wizard.Click(download, "btnDownload");
            StringAssert.StartsWith("Download code lỗi: ", Wizard.Get<Label>(download, "lblDownloadStatus").Text);

            string report = Path.Combine(folder, "InstallLog.txt");
            // The full report from FilledModel is loaded through the page's LoadReport. It must
            // fill both the model and the page's own boxes and checkboxes.
            File.WriteAllText(report, HelperModelsTests.FilledModel().ToStringReport());
            Wizard.Call(download, "LoadReport", report);
            Assert.AreEqual("ris01", helper.SiteName);
            Assert.AreEqual("https://git.alpha.example/release.git", Wizard.Get<TextBox>(download, "txtGitUrl").Text);
            Assert.IsTrue(Wizard.Get<CheckBox>(download, "chkCacheManager").Checked);
        }

        /// <summary>
        /// Runs git in the given folder without a shell, and fails the test, naming the command, on
        /// any nonzero exit code.
        /// </summary>
        private static void Git(string directory, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("git", arguments) { WorkingDirectory = directory, UseShellExecute = false };
            using (Process git = Process.Start(start))
            {
                git.WaitForExit();
                Assert.AreEqual(0, git.ExitCode, "git " + arguments);
            }
        }

        [Test]
        public void ModuleWalkReachesThePreviewAndComesBack()
        {
            helper.InstallPACS = helper.InstallRISAPI = helper.InstallMSA = true;
            helper.InstallMDWorklist = helper.InstallMDStorage = helper.InstallCacheManager = true;
            // Parallel arrays: pages[i] is the page opened for modules[i]. For RIS, the first
            // module, it is StepN_OtherSetting, which is where going back to RIS lands.
            string[] modules = { "RIS", "PACS", "RISAPI", "MSA", "AutoDiscardReport", "MDWorklist", "MDStorage", "CacheManager" };
            Type[] pages = { typeof(StepN_OtherSetting), typeof(PACS_SiteInfo), typeof(RISAPI_SiteInfo), typeof(MSA_SiteInfo),
                typeof(AutoDiscardReport_ServiceInfo), typeof(MDWorklist_ServiceInfo), typeof(MDStorage_ServiceInfo), typeof(CacheManager_ServiceInfo) };

            for (int i = 1; i < modules.Length; i++)
            {
                // Modules 0 to 3 (RIS to MSA) are web sites and the rest are services. For i = 4,
                // the step forward leaves MSA as "web" and the step back leaves AutoDiscardReport
                // as "service".
                string fromType = i - 1 <= 3 ? "web" : "service";
                string backType = i <= 3 ? "web" : "service";
                Assert.IsInstanceOf(pages[i], Walk(() => FormUtilities.OpenNextModule(modules[i - 1], fromType, new Form())));
                Assert.IsInstanceOf(pages[i - 1], Walk(() => FormUtilities.OpenPreviousModule(modules[i], backType, new Form())));
            }

            Form lastPage = new Form();
            // Leaving the last service opens the preview, and this callback cancels it; the page
            // that opened it must not be disposed.
            Wizard.Outcome cancelled = Wizard.Run(() => FormUtilities.OpenNextModule("CacheManager", "service", lastPage),
                page => { page.DialogResult = DialogResult.Cancel; return true; });
            Assert.IsInstanceOf<Post_PreviewInfo>(cancelled.Pages.Single());
            Assert.IsFalse(lastPage.IsDisposed);

            // Confirming the preview moves on to Post_Processing. The callback answers true for
            // that page only once its bgWorker is no longer busy.
            Wizard.Outcome confirmed = Wizard.Run(() => FormUtilities.OpenNextModule("CacheManager", "service", new Form()),
                page =>
                {
                    if (page is Post_PreviewInfo)
                        page.DialogResult = DialogResult.OK;
                    return !(page is Post_Processing) || !Wizard.Get<System.ComponentModel.BackgroundWorker>(page, "bgWorker").IsBusy;
                });
            Assert.IsInstanceOf<Post_Processing>(confirmed.Pages.Last());
        }

        /// <summary>
        /// Runs one module move and returns the single page it opened.
        /// </summary>
        private static Form Walk(Action move)
        {
            return Wizard.Run(move).Pages.Single();
        }

        /// <summary>
        /// Mono starts a URL given to Process.Start as a program, looked up from the current
        /// folder, before it would hand it to xdg-open; an executable at the URL's path stands in
        /// for the browser and leaves a mark when it is started.
        /// </summary>
        public static string Browser(string folder, string url)
        {
            string page = Path.Combine(folder, url.Replace("//", "/"));
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            // The script only creates the .opened mark beside itself, and chmod makes it runnable.
            File.WriteAllText(page, "#!/bin/sh\ntouch '" + page + ".opened'\n");
            Process.Start("chmod", "+x '" + page + "'").WaitForExit();
            // The working folder is switched so the relative lookup finds the script; SetUp saved
            // the old folder for TearDown.
            Environment.CurrentDirectory = folder;
            return page + ".opened";
        }

        public static bool Opened(string mark)
        {
            // Polls up to 100 times at 50 ms, about five seconds, because the script runs in its
            // own process.
            for (int wait = 0; wait < 100 && !File.Exists(mark); wait++)
                System.Threading.Thread.Sleep(50);
            return File.Exists(mark);
        }

        [Test]
        public void LicenseKeyIsReadFromTheInstalledSite()
        {
            // The local web server returns this HTML, with the key held in the lblKey span.
            using (Wizard.WebSite site = new Wizard.WebSite("text/html", "<html><body><span id=\"lblKey\">KEY-0042</span></body></html>"))
            {
                helper.SiteDomain = "http://" + site.Url;
                helper.MSAUrl = "msa.alpha.example";
                // The MSA partner page gets an executable so that its launch can be seen.
                string partnerPage = Browser(folder, "http://msa.alpha.example/AdminPages/PartnerMngt.aspx");
                Post_LicenseKey page = new Post_LicenseKey();

                // The callback clicks btnOpenMSA only once it is enabled, and answers false before
                // that.
                Wizard.Run(() => page.ShowDialog(), shown =>
                {
                    if (!Wizard.Get<Button>(shown, "btnOpenMSA").Enabled)
                        return false;
                    Wizard.Click(shown, "btnOpenMSA");
                    return true;
                });

                Assert.AreEqual("KEY-0042", Wizard.Get<TextBox>(page, "txtLicenseKey").Text);
                // Exactly one request reached the site, for /LicenseKey.aspx; each recorded
                // request ends in a newline.
                Assert.AreEqual("/LicenseKey.aspx\n", site.Requests.Single());
                Assert.IsTrue(Opened(partnerPage));
                Assert.IsInstanceOf<Post_RisPostInstall>(NextPage(page));
            }
        }

        [Test]
        public void PostInstallPagesOpenWhatTheirButtonsName()
        {
            helper.SiteDomain = "http://ris01.alpha.example";
            // The RIS button is expected to open SiteDomain plus /AdminPages/PostInstall.aspx,
            // which is caught by the executable at that path.
            string postInstallPage = Browser(folder, "http://ris01.alpha.example/AdminPages/PostInstall.aspx");

            Post_RisPostInstall postInstall = new Post_RisPostInstall();
            Wizard.Click(postInstall, "btnOpenRIS");
            Assert.IsTrue(Opened(postInstallPage));
            Assert.IsInstanceOf<Post_Testing>(NextPage(postInstall));

            // Back from the testing page returns to the post-install page, and Next goes on to
            // Finished.
            Assert.IsInstanceOf<Post_RisPostInstall>(Wizard.Click(new Post_Testing(), "btnBackStep").Pages.Single());
            Assert.IsInstanceOf<Finished>(NextPage(new Post_Testing()));
        }

        [Test]
        public void FinishedEndsThePagesBelowIt()
        {
            // Post_Testing, opened modally as every page is, opens Finished; Finished's button must
            // give control back to Post_Testing, which closes. The pages run on a thread of their
            // own, so one left waiting fails this test instead of holding the run.
            Thread wizard = new Thread(() => Wizard.Run(() => new Post_Testing().ShowDialog(), page =>
            {
                // The inner callback clicks btnFinished on Finished and is satisfied once Finished
                // is no longer visible.
                Wizard.Click(page, "btnNextStep", finished => { Wizard.Click(finished, "btnFinished"); return !finished.Visible; });
                return true;
            }));
            // Windows Forms dialogs need a single-threaded apartment thread. Making it a
            // background thread means a stuck thread does not keep the test process alive.
            wizard.SetApartmentState(ApartmentState.STA);
            wizard.IsBackground = true;
            wizard.Start();
            // Ten seconds is the limit; a thread still running after that is aborted and the test
            // fails.
            bool closed = wizard.Join(10000);
            if (!closed)
                wizard.Abort();
            Assert.IsTrue(closed, "the page below Finished did not close");
            // Both Finished and Post_Testing must be closed by now.
            Assert.AreEqual(0, Application.OpenForms.Count);
        }
    }
}
