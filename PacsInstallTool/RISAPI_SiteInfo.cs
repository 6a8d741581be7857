/*
 * Collects the RISAPI.Web site settings and keeps them on the object HelperModels.GetInstance
 * returns. The constructor fills the controls from values already held there and keeps the
 * designer defaults wherever a value is null. Next checks five text fields, writes all six values
 * back and passes this form to FormUtilities.OpenNextModule. Back passes the form to
 * OpenPreviousModule without saving. The same-IP checkbox ties the binding IP to the stored
 * BindingIP.
 */
using log4net;
using PacsInstallTool.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PacsInstallTool
{
    public class RISAPI_SiteInfo : System.Windows.Forms.Form
    {
        private FolderBrowserDialog openFD = new FolderBrowserDialog();

        private static string LOGTAG = "RISAPI_SiteInfo";

        private IContainer components = null;
        private TextBox txtSiteName;
        private Label label1;
        private Label lblTittle;
        private Button btnNextStep;
        private WebBrowser htmlLblSteps;
        private Label lblWebsiteFolder;
        private Button btnBackStep;
        private GroupBox groupBox2;
        private TextBox txtHostName;
        private ComboBox comboBoxIpAddress;
        private TextBox txtBindingPort;
        private ComboBox comboBoxBindingProtocol;
        private Label label7;
        private Label label9;
        private Label label10;
        private Label label11;
        private GroupBox groupBox1;
        private TextBox txtHisName;
        private TextBox txtDefaultSiteCode;
        private Label label2;
        private Label label6;
        private CheckBox chkSameRISIP;

        public RISAPI_SiteInfo()
        {
            InitializeComponent();

            ILog log = LogManager.GetLogger(RISAPI_SiteInfo.LOGTAG);

            log.Info("RISAPI.Web");

            // Load HTML steps
            string HtmlStepsInfo = HelperModels.GetInstance().GetCurrentStepInfo("RISAPI.Web");
            htmlLblSteps.DocumentText = HtmlStepsInfo;

            // Set default value from configuration file
            HelperModels opts = HelperModels.GetInstance();

            if (opts.RISAPI_SiteName != null)
            {
                txtSiteName.Text = opts.RISAPI_SiteName;
            }

            if(opts.RISAPI_BindingIP != null)
            {
                txtHostName.Text = opts.RISAPI_BindingIP;
                // If the stored IP differs from BindingIP, or BindingIP is null, the box is
                // unchecked. That raises CheckedChanged, which also unlocks the host box for
                // editing.
                if (!opts.RISAPI_BindingIP.Equals(opts.BindingIP))
                {
                    chkSameRISIP.Checked = false;
                    this.txtHostName.Enabled = true;
                }
            }
            else // No host set yet: use the same IP and check the checkbox
            {
                // Copies BindingIP into the shared value at once, before Next is clicked. The
                // designer already checks the box, so assigning true raises no CheckedChanged, and
                // the host box is disabled here explicitly. If BindingIP is null too, the box
                // stays empty and Next's host-name check stops the user.
                opts.RISAPI_BindingIP = opts.BindingIP;
                txtHostName.Text = opts.BindingIP;
                chkSameRISIP.Checked = true;
                this.txtHostName.Enabled = false;
            }

            // A null or empty stored protocol falls back to "https", one of the two items in the
            // drop-down list.
            if (string.IsNullOrEmpty(HelperModels.GetInstance().RISAPI_BindingProtocol))
            {
                comboBoxBindingProtocol.Text = "https";
            }
            else
            {
                comboBoxBindingProtocol.Text = HelperModels.GetInstance().RISAPI_BindingProtocol;
            }

            // When RISAPI_BindingPort is null, the port box keeps its designer text "17284". An
            // empty string replaces that text, and Next then rejects it.
            if (opts.RISAPI_BindingPort != null)
            {
                txtBindingPort.Text = opts.RISAPI_BindingPort;
            }

            if (opts.RISAPI_HISName != null)
            {
                txtHisName.Text = opts.RISAPI_HISName;
            }

            if (opts.RISAPI_DefaultSiteCode != null)
            {
                txtDefaultSiteCode.Text = opts.RISAPI_DefaultSiteCode;
            }
        }

       

        /// <summary>
        /// The checks run in field order and stop at the first failure. That failure shows a
        /// message, focuses its box and returns with nothing saved. A field fails only if its text
        /// is blank after Trim, so "  " fails and any other text passes.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Validate
            if (txtSiteName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên site!");
                this.txtSiteName.Focus();
                return;
            }

            if (txtHostName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập host name!");
                this.txtHostName.Focus();
                return;
            }

            if (txtBindingPort.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập port!");
                this.txtBindingPort.Focus();
                return;
            }

            if (txtHisName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập HIS name!");
                this.txtHisName.Focus();
                return;
            }

            if (txtDefaultSiteCode.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập default site code!");
                this.txtDefaultSiteCode.Focus();
                return;
            }


            // save data to constance
            HelperModels opts = HelperModels.GetInstance();
            // Text fields are stored trimmed. The protocol is stored exactly as the drop-down
            // shows it.
            opts.RISAPI_SiteName = txtSiteName.Text.Trim();
            opts.RISAPI_BindingProtocol = comboBoxBindingProtocol.Text;
            opts.RISAPI_BindingIP = txtHostName.Text.Trim();
            opts.RISAPI_BindingPort = txtBindingPort.Text.Trim();
            opts.RISAPI_HISName = txtHisName.Text.Trim();
            opts.RISAPI_DefaultSiteCode = txtDefaultSiteCode.Text.Trim();
           

            // Next Module
            FormUtilities.OpenNextModule("RISAPI", "web", this);
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Edits on this page are dropped, except that RISAPI_BindingIP may already equal
            // BindingIP through the constructor or the checkbox.
            FormUtilities.OpenPreviousModule("RISAPI", "web", this);
        }

        private void chkSameRISIP_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSameRISIP.Checked == false)
            {
                this.txtHostName.Enabled = true;

            }
            else
            {
                this.txtHostName.Enabled = false;
                HelperModels.GetInstance().RISAPI_BindingIP = HelperModels.GetInstance().BindingIP;
                txtHostName.Text = HelperModels.GetInstance().BindingIP;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RISAPI_SiteInfo));
            this.txtSiteName = new TextBox();
            this.label1 = new Label();
            this.lblTittle = new Label();
            this.btnNextStep = new Button();
            this.htmlLblSteps = new WebBrowser();
            this.lblWebsiteFolder = new Label();
            this.btnBackStep = new Button();
            this.groupBox2 = new GroupBox();
            this.txtHostName = new TextBox();
            this.comboBoxIpAddress = new ComboBox();
            this.txtBindingPort = new TextBox();
            this.comboBoxBindingProtocol = new ComboBox();
            this.label7 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.groupBox1 = new GroupBox();
            this.txtHisName = new TextBox();
            this.txtDefaultSiteCode = new TextBox();
            this.label2 = new Label();
            this.label6 = new Label();
            this.chkSameRISIP = new CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new Point(445, 52);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new Size(216, 20);
            this.txtSiteName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(386, 55);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Tên site";
            // 
            // lblTittle
            // 
            this.lblTittle.AutoSize = true;
            this.lblTittle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTittle.Location = new Point(295, 18);
            this.lblTittle.Name = "lblTittle";
            this.lblTittle.Size = new Size(199, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "RISAPI.Web: thông tin site";
            // 
            // btnNextStep
            // 
            this.btnNextStep.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.Image = ((Image)(resources.GetObject("btnNextStep.Image")));
            this.btnNextStep.ImageAlign = ContentAlignment.MiddleRight;
            this.btnNextStep.Location = new Point(728, 441);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new Size(86, 27);
            this.btnNextStep.TabIndex = 8;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new EventHandler(this.btnNextStep_Click);
            // 
            // htmlLblSteps
            // 
            this.htmlLblSteps.AllowNavigation = false;
            this.htmlLblSteps.AllowWebBrowserDrop = false;
            this.htmlLblSteps.Location = new Point(12, 12);
            this.htmlLblSteps.MinimumSize = new Size(20, 20);
            this.htmlLblSteps.Name = "htmlLblSteps";
            this.htmlLblSteps.ScrollBarsEnabled = false;
            this.htmlLblSteps.Size = new Size(271, 456);
            this.htmlLblSteps.TabIndex = 52;
            // 
            // lblWebsiteFolder
            // 
            this.lblWebsiteFolder.AutoSize = true;
            this.lblWebsiteFolder.Location = new Point(424, 286);
            this.lblWebsiteFolder.Name = "lblWebsiteFolder";
            this.lblWebsiteFolder.Size = new Size(0, 13);
            this.lblWebsiteFolder.TabIndex = 6;
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new Point(636, 441);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new Size(86, 27);
            this.btnBackStep.TabIndex = 7;
            this.btnBackStep.Text = "Back Step";
            this.btnBackStep.TextAlign = ContentAlignment.MiddleRight;
            this.btnBackStep.UseVisualStyleBackColor = true;
            this.btnBackStep.Click += new EventHandler(this.btnBackStep_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSameRISIP);
            this.groupBox2.Controls.Add(this.txtHostName);
            this.groupBox2.Controls.Add(this.comboBoxIpAddress);
            this.groupBox2.Controls.Add(this.txtBindingPort);
            this.groupBox2.Controls.Add(this.comboBoxBindingProtocol);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new Point(319, 95);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(495, 138);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Binding";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new Point(126, 94);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new Size(173, 20);
            this.txtHostName.TabIndex = 3;
            // 
            // comboBoxIpAddress
            // 
            this.comboBoxIpAddress.FormattingEnabled = true;
            this.comboBoxIpAddress.Location = new Point(126, 39);
            this.comboBoxIpAddress.Name = "comboBoxIpAddress";
            this.comboBoxIpAddress.Size = new Size(208, 21);
            this.comboBoxIpAddress.TabIndex = 1;
            this.comboBoxIpAddress.Text = "All Unassigned";
            // 
            // txtBindingPort
            // 
            this.txtBindingPort.Location = new Point(352, 39);
            this.txtBindingPort.Name = "txtBindingPort";
            this.txtBindingPort.Size = new Size(69, 20);
            this.txtBindingPort.TabIndex = 2;
            this.txtBindingPort.Text = "17284";
            // 
            // comboBoxBindingProtocol
            // 
            this.comboBoxBindingProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBindingProtocol.FormattingEnabled = true;
            this.comboBoxBindingProtocol.Items.AddRange(new object[] {
            "http",
            "https"});
            this.comboBoxBindingProtocol.Location = new Point(27, 38);
            this.comboBoxBindingProtocol.Name = "comboBoxBindingProtocol";
            this.comboBoxBindingProtocol.Size = new Size(82, 21);
            this.comboBoxBindingProtocol.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(58, 97);
            this.label7.Name = "label7";
            this.label7.Size = new Size(55, 13);
            this.label7.TabIndex = 37;
            this.label7.Text = "Binding IP";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(349, 22);
            this.label9.Name = "label9";
            this.label9.Size = new Size(29, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Port:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(123, 22);
            this.label10.Name = "label10";
            this.label10.Size = new Size(60, 13);
            this.label10.TabIndex = 35;
            this.label10.Text = "IP address:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(24, 22);
            this.label11.Name = "label11";
            this.label11.Size = new Size(34, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Type:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHisName);
            this.groupBox1.Controls.Add(this.txtDefaultSiteCode);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new Point(320, 250);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(494, 97);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "HIS parameters";
            // 
            // txtHisName
            // 
            this.txtHisName.Location = new Point(125, 21);
            this.txtHisName.Name = "txtHisName";
            this.txtHisName.Size = new Size(173, 20);
            this.txtHisName.TabIndex = 59;
            // 
            // txtDefaultSiteCode
            // 
            this.txtDefaultSiteCode.Location = new Point(125, 50);
            this.txtDefaultSiteCode.Name = "txtDefaultSiteCode";
            this.txtDefaultSiteCode.Size = new Size(173, 20);
            this.txtDefaultSiteCode.TabIndex = 59;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(57, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "HIS name";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(24, 53);
            this.label6.Name = "label6";
            this.label6.Size = new Size(87, 13);
            this.label6.TabIndex = 61;
            this.label6.Text = "Default site code";
            // 
            // chkSameRISIP
            // 
            this.chkSameRISIP.AutoSize = true;
            this.chkSameRISIP.Checked = true;
            this.chkSameRISIP.CheckState = CheckState.Checked;
            this.chkSameRISIP.Location = new Point(126, 68);
            this.chkSameRISIP.Name = "chkSameRISIP";
            this.chkSameRISIP.Size = new Size(135, 17);
            this.chkSameRISIP.TabIndex = 40;
            this.chkSameRISIP.Text = "Same IP with RIS.Web";
            this.chkSameRISIP.UseVisualStyleBackColor = true;
            this.chkSameRISIP.CheckedChanged += new EventHandler(this.chkSameRISIP_CheckedChanged);
            // 
            // RISAPI_SiteInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.lblWebsiteFolder);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTittle);
            this.Name = "RISAPI_SiteInfo";
            this.Text = "PACS Install Tool - RISAPI.Web Site Info";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
