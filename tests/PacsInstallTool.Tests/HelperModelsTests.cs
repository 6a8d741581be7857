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

            StringAssert.Contains("- <span style='color:blue;font-weight:bold;'>PACS.Web</span></p>", html);
            StringAssert.Contains("- MDStorage Service</p>", html);
            StringAssert.DoesNotContain("- MSA.Web", html);
        }
    }
}
