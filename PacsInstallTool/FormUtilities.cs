using System.Windows.Forms;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    /// <summary>
    /// Walks the module pages in the order of HelperModels.GetNextModule and GetPreviousModule.
    /// </summary>
    public static class FormUtilities
    {
        /// <summary>
        /// Opens the page of the next module. With none left, the settings preview opens as a
        /// dialog over this page: OK goes on to the install, Cancel leaves this page shown.
        /// </summary>
        public static void OpenNextModule(string currentModule, string type, Form form)
        {
            string nextModule = HelperModels.GetInstance().GetNextModule(currentModule, type);
            if (nextModule == "")
            {
                Post_PreviewInfo preview = new Post_PreviewInfo();
                preview.StartPosition = FormStartPosition.CenterParent;
                if (preview.ShowDialog(form) == DialogResult.OK)
                {
                    OpenPage(new Post_Processing(), form);
                }
                return;
            }
            OpenPage(CreateModulePage(nextModule), form);
        }

        /// <summary>
        /// Opens the page of the previous module; "RIS", or no module, is the Other settings page.
        /// </summary>
        public static void OpenPreviousModule(string currentModule, string type, Form form)
        {
            OpenPage(CreateModulePage(HelperModels.GetInstance().GetPreviousModule(currentModule, type)), form);
        }

        private static Form CreateModulePage(string module)
        {
            switch (module)
            {
                case "PACS":
                    return new PACS_SiteInfo();
                case "RISAPI":
                    return new RISAPI_SiteInfo();
                case "MSA":
                    return new MSA_SiteInfo();
                case "AutoDiscardReport":
                    return new AutoDiscardReport_ServiceInfo();
                case "MDWorklist":
                    return new MDWorklist_ServiceInfo();
                case "MDStorage":
                    return new MDStorage_ServiceInfo();
                case "CacheManager":
                    return new CacheManager_ServiceInfo();
                default:
                    return new StepN_OtherSetting();
            }
        }

        /// <summary>
        /// Hides the current page, shows the new one modally in the same place, then closes the
        /// current page when the new one returns.
        /// </summary>
        private static void OpenPage(Form page, Form current)
        {
            current.Hide();
            page.Location = current.Location;
            page.StartPosition = FormStartPosition.Manual;
            page.ShowDialog();
            current.Close();
        }
    }
}
