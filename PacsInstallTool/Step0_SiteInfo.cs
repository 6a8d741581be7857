/*
 * Shows and collects one site's general settings for the install wizard, through the shared
 * HelperModels instance. The constructor copies stored values into the controls. The Next button
 * checks that the site name and domain are filled in, writes every control back into the model,
 * and then opens the database step. Leaving the domain box turns the domain into a full URL and
 * fills in the MSA domain, protocol, port and host name from it. The protocol combo keeps the port
 * at 443 for https and 80 for http.
 */
using System;
using System.Windows.Forms;
using PacsInstallTool.Models;

namespace PacsInstallTool
{

    /// <summary>
    /// Step 0: Thông tin site
    /// </summary>
    public partial class Step0_SiteInfo : Form
    {
        private FolderBrowserDialog openFD = new FolderBrowserDialog();

        public Step0_SiteInfo()
        {
            InitializeComponent();
            // LOGTAG is a static field, so its initializer has already run by the time this
            // constructor uses it.
            log4net.LogManager.GetLogger(LOGTAG).Info("Step 3.1: SiteInfo");
            string htmlAfterEdit = HelperModels.GetInstance().GetCurrentStepInfo("Site general");
            htmlLblSteps.DocumentText = htmlAfterEdit;
            HelperModels modelCurrent = HelperModels.GetInstance();
            txtSiteName.Text    =   modelCurrent.SiteName;
            txtDomain.Text      =   modelCurrent.SiteDomain;
            txtHostName.Text    =   modelCurrent.BindingIP;
            if (string.IsNullOrEmpty(HelperModels.GetInstance().BindingProtocol))
            {
                // The combo is a DropDownList, so setting Text selects the matching item and
                // raises SelectedIndexChanged. That handler writes the protocol into the model and
                // resets the port.
                comboBoxBindingProtocol.Text = "https";
            }
            else
            {
                comboBoxBindingProtocol.Text = HelperModels.GetInstance().BindingProtocol;
            }
            if (modelCurrent.MSAMainDomain != null)
            {
                txtMSADomain.Text = modelCurrent.MSAMainDomain;
            }
            // Any server type other than LocalServer shows as cloud. Both radios share panel1, so
            // checking one unchecks the other.
            if (modelCurrent.ServerType == HelperModels.PACSServerType.LocalServer)
            {
                radLocalServer.Checked = true;
            } else
            {
                radCloud.Checked = true;
            }
            if (modelCurrent.MSAType == HelperModels.MSAServerType.MSAReal)
            {
                radMSAReal.Checked = true;
            } else
            {
                radMSATest.Checked = true;
            }
            lblWebsiteFolder.Text   =   modelCurrent.SiteCodeFolder;
            chkNewPACSRIS.Checked   =   modelCurrent.IsNewRISPACS;
            cbUseLog4net.Checked    =   modelCurrent.UseLog4net;
            // This must come after the protocol is set, because that step already forced the port
            // to 443 or 80. A stored port replaces that default.
            if (!string.IsNullOrEmpty(modelCurrent.BindingPort))
            {
                txtPort.Text = modelCurrent.BindingPort;
            }

        }
        private static string   LOGTAG  =   "SiteInfo";

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty.
            if (txtSiteName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên site!");
                txtSiteName.Focus();
                return;
            }
            if (txtDomain.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập domain!");
                txtDomain.Focus();
                return;
            }
            HelperModels modelObject                = HelperModels.GetInstance();
            modelObject.ServerType                  = radLocalServer.Checked == true ? HelperModels.PACSServerType.LocalServer : HelperModels.PACSServerType.CloudServer;
            modelObject.MSAType                     = radMSAReal.Checked == true ? HelperModels.MSAServerType.MSAReal : HelperModels.MSAServerType.MSATest;
            modelObject.SiteName                    = txtSiteName.Text.Trim();
            modelObject.SiteDomain                  = txtDomain.Text.Trim();
            modelObject.MSAMainDomain               = txtMSADomain.Text.Trim();
            modelObject.IsNewRISPACS                = chkNewPACSRIS.Checked;
            // The protocol is not trimmed because it comes from a fixed list of items.
            modelObject.BindingProtocol             = comboBoxBindingProtocol.Text;
            modelObject.BindingIP                   = txtHostName.Text.Trim();
            modelObject.BindingPort                 = txtPort.Text.Trim();
            modelObject.UseLog4net                  = cbUseLog4net.Checked;

            // This form hides, opens the next step modally at the same screen position, and closes
            // only after that step returns.
            Step1_Database formDatabase = new Step1_Database();
            this.Hide();
            formDatabase.Location = this.Location;
            formDatabase.StartPosition = FormStartPosition.Manual;
            formDatabase.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Đổi loại server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radCloud_CheckedChanged(object sender, EventArgs e)
        {
            if (radCloud.Checked)
            {
            }
        }

        private void txtDomain_Leave(object sender, EventArgs e)
        {
            HelperModels modelCurrent = HelperModels.GetInstance();
            // An empty domain stays empty, so Next still asks for it.
            if (txtDomain.Text.Trim().Equals(""))
            {
                return;
            }
            if (txtDomain.Text.Contains("alpha.example"))
            {
                txtMSADomain.Text = "alpha.example";
            } else if (txtDomain.Text.Contains("beta.example"))
            {
                txtMSADomain.Text = "beta.example";
            } else
            {
                txtDomain.Text = txtDomain.Text + ".alpha.example";
            }
            
            if (!txtDomain.Text.Contains("http"))
            {
                txtDomain.Text = "https://" + txtDomain.Text;
            }
            if (txtDomain.Text.Contains("https"))
            {
                comboBoxBindingProtocol.Text = "https";
                txtPort.Text = "443";
            }
            else
            {
                comboBoxBindingProtocol.Text = "http";
                txtPort.Text = "80";
            }
            int doubleSlashIdx = txtDomain.Text.IndexOf("//", 0);
            txtHostName.Text = txtDomain.Text.Substring(doubleSlashIdx + 2);
            // This writes to the model as soon as the box loses focus. The Next button then
            // overwrites it with the trimmed host-name box.
            modelCurrent.BindingIP = txtHostName.Text;
        }

        private void comboBoxBindingProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A protocol change goes to the model right away and replaces any custom port with the
            // default.
            HelperModels.GetInstance().BindingProtocol = comboBoxBindingProtocol.Text;
            if (comboBoxBindingProtocol.Text == "https")
                txtPort.Text = "443";
            else
                txtPort.Text = "80";
        }

        private void comboBoxBindingProtocol_Leave(object sender, EventArgs e)
        {
            // This runs every time focus leaves the combo, even if nothing changed, so a port
            // typed earlier goes back to the default.
            if (comboBoxBindingProtocol.Text == "https")
                txtPort.Text = "443";
            else
                txtPort.Text = "80";
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // The back step uses the same pattern as Next: hide, show modally at the same
            // position, then close.
            Pre_DownloadCode formPreDownload = new Pre_DownloadCode();
            this.Hide();
            formPreDownload.Location = this.Location;
            formPreDownload.StartPosition = FormStartPosition.Manual;
            formPreDownload.ShowDialog();
            this.Close();
        }
    }
}
