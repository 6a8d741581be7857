/*
 * Exercises the install settings model on its own: the HTML step summary, the text report it
 * writes and reads back, the refusal of damaged reports, and the order in which chosen modules are
 * walked. FilledModel sets every module flag and a distinct value for each field. It is shared
 * with the page tests, which write its report to a file and load it.
 */
using NUnit.Framework;
using PacsInstallTool.Models;

namespace PacsInstallTool.Tests
{
    public class HelperModelsTests
    {
        [Test]
        public void CurrentStepIsHighlightedAndChosenModulesListed()
        {
            HelperModels helper = new HelperModels { InstallPACS = true, InstallMDStorage = true };

            string html = helper.GetCurrentStepInfo("PACS.Web");

            // The step passed in is wrapped in a blue bold span, and a chosen module gets a plain
            // line. MSA.Web, which was not chosen, gets no line at all.
            StringAssert.Contains("- <span style='color:blue;font-weight:bold;'>PACS.Web</span></p>", html);
            StringAssert.Contains("- MDStorage Service</p>", html);
            StringAssert.DoesNotContain("- MSA.Web", html);
        }

        public static HelperModels FilledModel()
        {
            return new HelperModels
            {
                InstallPACS = true, InstallMSA = true, InstallRISAPI = true,
                InstallMDWorklist = true, InstallMDStorage = true, InstallCacheManager = true,
                SiteName = "ris01", SiteDomain = "https://ris01.alpha.example", BindingIP = "ris01.alpha.example",
                MSAMainDomain = "alpha.example", MSAUrl = "msa.alpha.example", SystemId = "5f1d7c0a9b1e8a0012345678",
                DownloadCodeFolder = "/srv/code", GitUrl = "https://git.alpha.example/release.git",
                DbServerName = "127.0.0.1,1433", DbNamePacs = "pacs01", DbUserPass = "P@ss1",
                DicomFolder = "/srv/dicom", MediaFolder = "/srv/media", TempMediaFolder = "/srv/temp",
                InitialDicomPath = "/srv/initial", Path3DFilesFolder = "/srv/3d", UpgradeLogsFolder = "/srv/upgrade",
                ToolPdfAppPath = "/srv/tools/wkhtmltopdf.exe", Tool3DFile = "/srv/tools/mscTestContourFilter.exe",
                AuthUser = "auth", AuthPassword = "authpass",
                PACSWeb_SiteName = "pacs01", PACSWeb_BindingProtocol = "http", PACSWeb_BindingIP = "pacs.alpha.example", PACSWeb_BindingPort = "8081",
                PACSWeb_DbServerName = "mongo", PACSWeb_DbServerPort = 27017, PACSWeb_DbServerLogin = "mongouser", PACSWeb_DbServerPassword = "mongopass",
                PACSWeb_DicomLibsPath = "/srv/dicomlibs",
                RISAPI_SiteName = "risapi01", RISAPI_BindingProtocol = "https", RISAPI_BindingIP = "api.alpha.example", RISAPI_BindingPort = "17284",
                RISAPI_HISName = "his", RISAPI_DefaultSiteCode = "S01",
                MSAWeb_SiteName = "msa01", MSAWeb_BindingProtocol = "http", MSAWeb_BindingIP = "msa.alpha.example", MSAWeb_BindingPort = "17285",
                MSAWeb_DbServerName = "mongo2", MSAWeb_DbServerPort = 27018, MSAWeb_DbServerLogin = "msauser", MSAWeb_DbServerPassword = "msapass",
                MSAWeb_LoginFailedCount = "5", MSAWeb_LocalIP = "10.1.2.3",
                AutoDiscardServiceName = "AutoDiscard01", AutoDiscardReportingTime = 30, AutoDiscardApprovingTime = 60,
                AutoDiscardSocketIP = "127.0.0.1", AutoDiscardSocketPort = 9100,
                MDWorklist_ServiceName = "Worklist01", MDWorklist_MyAETitle = "WORKLIST", MDWorklist_MyPort = 104,
                MDWorklist_MaxDicomStringLength = 64, MDWorklist_UseAccNo4PatientId = true,
                MDStorage_ServiceName = "Storage01", MDStorage_MyAETitle = "STORAGE", MDStorage_MyPort = 105,
                CacheManager_ServiceName = "Cache01", CacheManager_ProcessHour = 2, CacheManager_DicomLibsPath = "/srv/cachelibs"
            };
        }

        [Test]
        public void ReportIsReadBackIntoFreshSettings()
        {
            string report = FilledModel().ToStringReport();
            HelperModels fresh = new HelperModels();

            Assert.IsTrue(fresh.ImportFromFile(report));

            // Writing the imported model out again must give the same text, so every field
            // survives the round trip. The checks after it show that numbers come back as int
            // (104) while ports stay strings ("8081").
            Assert.AreEqual(report, fresh.ToStringReport());
            Assert.AreEqual(104, fresh.MDWorklist_MyPort);
            Assert.AreEqual("8081", fresh.PACSWeb_BindingPort);
        }

        [Test]
        public void CutOrReorderedReportIsRefused()
        {
            string report = FilledModel().ToStringReport();
            // The replacement assumes the report has PACS.Web and MSA.Web on adjacent \n-ended
            // lines in that order. Swapping them must make the import fail, so the import checks
            // the order of the lines and not only their labels.
            string reordered = report.Replace("PACS.Web: True\nMSA.Web: True\n", "MSA.Web: True\nPACS.Web: True\n");

            // IndexOf + 20 keeps the 17-character label "Dicom libs path: " plus "/sr". This cuts
            // that value short and drops every later line.
            Assert.IsFalse(new HelperModels().ImportFromFile(report.Substring(0, report.IndexOf("Dicom libs path: /srv/cachelibs") + 20)));
            Assert.IsFalse(new HelperModels().ImportFromFile(reordered));
            // Replace changes each "Port: 104", leaving an int field that cannot be read as a
            // number.
            Assert.IsFalse(new HelperModels().ImportFromFile(report.Replace("Port: 104", "Port: many")));
        }

        [Test]
        public void ModulesAreWalkedInOrderAndCounted()
        {
            HelperModels helper = new HelperModels { InstallPACS = true, InstallMDWorklist = true };

            // With PACS and MDWorklist chosen, the walk skips RISAPI, MSA, MDStorage and
            // CacheManager but still passes AutoDiscardReport, which has no install flag here. ""
            // marks the end, and the second argument says whether the module passed in is a web
            // site or a service.
            Assert.AreEqual("PACS", helper.GetNextModule("RIS", "web"));
            Assert.AreEqual("AutoDiscardReport", helper.GetNextModule("PACS", "web"));
            Assert.AreEqual("MDWorklist", helper.GetNextModule("AutoDiscardReport", "service"));
            Assert.AreEqual("", helper.GetNextModule("MDWorklist", "service"));
            Assert.AreEqual("PACS", helper.GetPreviousModule("AutoDiscardReport", "service"));
            Assert.AreEqual("RIS", helper.GetPreviousModule("PACS", "web"));
            Assert.AreEqual(9, helper.GetInstallStepCount());
        }
    }
}
