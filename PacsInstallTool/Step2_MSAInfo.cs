/*
 * Gathers the MSA connection settings and the site's RSA keys for the wizard. The constructor and
 * ShowKeys load the boxes from the object HelperModels.GetInstance returns. Generating keys writes
 * straight to that object, while the three typed fields are stored only when Next passes its
 * checks. Next then opens Step4_RIS_setting and Back opens a new Step1_Database. Each is shown
 * modally at this form's position before this form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    /// <summary>
    /// Step 3.3: thông tin MSA và key. The MSA host, this site's SystemId and the MSA's public key,
    /// and the site's own RSA key pair, made by the Controller.
    /// </summary>
    public class Step2_MSAInfo : Form
    {
        private static string LOGTAG = "Step2_MSAInfo";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private Label label1;
        private TextBox txtMSAUrl;
        private Label label2;
        private TextBox txtSystemId;
        private Label label3;
        private TextBox txtMSAPublicKey;
        private GroupBox groupKeys;
        private Button btnGenerateKeys;
        private Label label4;
        private TextBox txtPublicKey;
        private Label label5;
        private TextBox txtPrivateKey;
        private Label label6;
        private TextBox txtPublicKeyPEM;
        private Button btnBackStep;
        private Button btnNextStep;

        public Step2_MSAInfo()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 3.3: MSA info");
            HelperModels helper = HelperModels.GetInstance();
            htmlLblSteps.DocumentText = helper.GetCurrentStepInfo("MSA info");

            txtMSAUrl.Text = helper.MSAUrl;
            txtSystemId.Text = helper.SystemId;
            txtMSAPublicKey.Text = helper.MSAPublicKeyEncoded;
            ShowKeys();
        }

        /// <summary>
        /// The three key boxes are read-only and always copied from stored values, so they show the
        /// pair made last, whether on this visit or an earlier one.
        /// </summary>
        private void ShowKeys()
        {
            HelperModels helper = HelperModels.GetInstance();
            txtPublicKey.Text = helper.PublicKey;
            txtPrivateKey.Text = helper.PrivateKeyEndcoded;
            txtPublicKeyPEM.Text = helper.PublicKeyPEMEndcoded;
        }

        /// <summary>
        /// Makes a new key pair for this site. The keys are stored at once and stay until made
        /// again.
        /// </summary>
        private void btnGenerateKeys_Click(object sender, EventArgs e)
        {
            // The Controller builds the RSACryptor and four of its strings are copied into the
            // stored settings. PublicKeyEndcoded is kept even though ShowKeys does not display it.
            RSACryptor rsaCryptor = new Controller.Controller().GenerateRSACryptor();
            HelperModels helper = HelperModels.GetInstance();
            helper.PublicKey = rsaCryptor.PublicKeyXML;
            helper.PrivateKeyEndcoded = rsaCryptor.PrivateKeyXMLEncoded;
            helper.PublicKeyEndcoded = rsaCryptor.PublicKeyXMLEncoded;
            helper.PublicKeyPEMEndcoded = rsaCryptor.PublicKeyPEMEncoded;
            ShowKeys();
        }

        /// <summary>
        /// Checks run in screen order, and the first failure shows a message, focuses that box and
        /// stops.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (txtMSAUrl.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập MSA URL!");
                txtMSAUrl.Focus();
                return;
            }
            if (txtSystemId.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập SystemId!");
                txtSystemId.Focus();
                return;
            }
            if (txtMSAPublicKey.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập MSA public key!");
                txtMSAPublicKey.Focus();
                return;
            }
            // Key presence is read from the stored settings rather than the read-only box, because
            // generating writes there directly. Keys made on an earlier visit satisfy this check.
            if (String.IsNullOrEmpty(HelperModels.GetInstance().PublicKey))
            {
                MessageBox.Show("Hãy tạo key cho site!");
                btnGenerateKeys.Focus();
                return;
            }

            // The typed fields are trimmed and saved only here, so going Back drops any edits to
            // them.
            HelperModels helper = HelperModels.GetInstance();
            helper.MSAUrl = txtMSAUrl.Text.Trim();
            helper.SystemId = txtSystemId.Text.Trim();
            helper.MSAPublicKeyEncoded = txtMSAPublicKey.Text.Trim();

            Step4_RIS_setting formNext = new Step4_RIS_setting();
            this.Hide();
            formNext.Location = this.Location;
            formNext.StartPosition = FormStartPosition.Manual;
            formNext.ShowDialog();
            // Closes only after the next page's dialog returns, so the nested pages close in
            // reverse order.
            this.Close();
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // The new Step1_Database reloads its boxes from the stored settings, so it shows the
            // values last saved on that page.
            Step1_Database formPrevious = new Step1_Database();
            this.Hide();
            formPrevious.Location = this.Location;
            formPrevious.StartPosition = FormStartPosition.Manual;
            formPrevious.ShowDialog();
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Step2_MSAInfo));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.label1 = new Label();
            this.txtMSAUrl = new TextBox();
            this.label2 = new Label();
            this.txtSystemId = new TextBox();
            this.label3 = new Label();
            this.txtMSAPublicKey = new TextBox();
            this.groupKeys = new GroupBox();
            this.btnGenerateKeys = new Button();
            this.label4 = new Label();
            this.txtPublicKey = new TextBox();
            this.label5 = new Label();
            this.txtPrivateKey = new TextBox();
            this.label6 = new Label();
            this.txtPublicKeyPEM = new TextBox();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.groupKeys.SuspendLayout();
            this.SuspendLayout();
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
            // lblTittle
            // 
            this.lblTittle.AutoSize = true;
            this.lblTittle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTittle.Location = new Point(295, 18);
            this.lblTittle.Name = "lblTittle";
            this.lblTittle.Size = new Size(220, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "RIS.Web: thông tin MSA và key";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(299, 55);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "MSA URL";
            // 
            // txtMSAUrl
            // 
            this.txtMSAUrl.Location = new Point(400, 52);
            this.txtMSAUrl.Name = "txtMSAUrl";
            this.txtMSAUrl.Size = new Size(250, 20);
            this.txtMSAUrl.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(299, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "SystemId";
            // 
            // txtSystemId
            // 
            this.txtSystemId.Location = new Point(400, 78);
            this.txtSystemId.Name = "txtSystemId";
            this.txtSystemId.Size = new Size(250, 20);
            this.txtSystemId.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(299, 107);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "MSA public key";
            // 
            // txtMSAPublicKey
            // 
            this.txtMSAPublicKey.Location = new Point(400, 104);
            this.txtMSAPublicKey.Multiline = true;
            this.txtMSAPublicKey.Name = "txtMSAPublicKey";
            this.txtMSAPublicKey.ScrollBars = ScrollBars.Vertical;
            this.txtMSAPublicKey.Size = new Size(414, 50);
            this.txtMSAPublicKey.TabIndex = 2;
            // 
            // groupKeys
            // 
            this.groupKeys.Controls.Add(this.btnGenerateKeys);
            this.groupKeys.Controls.Add(this.label4);
            this.groupKeys.Controls.Add(this.txtPublicKey);
            this.groupKeys.Controls.Add(this.label5);
            this.groupKeys.Controls.Add(this.txtPrivateKey);
            this.groupKeys.Controls.Add(this.label6);
            this.groupKeys.Controls.Add(this.txtPublicKeyPEM);
            this.groupKeys.Location = new Point(299, 162);
            this.groupKeys.Name = "groupKeys";
            this.groupKeys.Size = new Size(515, 265);
            this.groupKeys.TabIndex = 3;
            this.groupKeys.TabStop = false;
            this.groupKeys.Text = "Key của site";
            // 
            // btnGenerateKeys
            // 
            this.btnGenerateKeys.Location = new Point(101, 19);
            this.btnGenerateKeys.Name = "btnGenerateKeys";
            this.btnGenerateKeys.Size = new Size(120, 25);
            this.btnGenerateKeys.TabIndex = 0;
            this.btnGenerateKeys.Text = "Tạo key";
            this.btnGenerateKeys.UseVisualStyleBackColor = true;
            this.btnGenerateKeys.Click += new EventHandler(this.btnGenerateKeys_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 53);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Public key XML";
            // 
            // txtPublicKey
            // 
            this.txtPublicKey.Location = new Point(101, 50);
            this.txtPublicKey.Multiline = true;
            this.txtPublicKey.Name = "txtPublicKey";
            this.txtPublicKey.ReadOnly = true;
            this.txtPublicKey.ScrollBars = ScrollBars.Vertical;
            this.txtPublicKey.Size = new Size(404, 55);
            this.txtPublicKey.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 114);
            this.label5.Name = "label5";
            this.label5.Size = new Size(85, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Private key XML";
            // 
            // txtPrivateKey
            // 
            this.txtPrivateKey.Location = new Point(101, 111);
            this.txtPrivateKey.Multiline = true;
            this.txtPrivateKey.Name = "txtPrivateKey";
            this.txtPrivateKey.ReadOnly = true;
            this.txtPrivateKey.ScrollBars = ScrollBars.Vertical;
            this.txtPrivateKey.Size = new Size(404, 75);
            this.txtPrivateKey.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(10, 195);
            this.label6.Name = "label6";
            this.label6.Size = new Size(80, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Public key PEM";
            // 
            // txtPublicKeyPEM
            // 
            this.txtPublicKeyPEM.Location = new Point(101, 192);
            this.txtPublicKeyPEM.Multiline = true;
            this.txtPublicKeyPEM.Name = "txtPublicKeyPEM";
            this.txtPublicKeyPEM.ReadOnly = true;
            this.txtPublicKeyPEM.ScrollBars = ScrollBars.Vertical;
            this.txtPublicKeyPEM.Size = new Size(404, 65);
            this.txtPublicKeyPEM.TabIndex = 3;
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
            // Step2_MSAInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.groupKeys);
            this.Controls.Add(this.txtMSAPublicKey);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSystemId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMSAUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "Step2_MSAInfo";
            this.Text = "PACS Install Tool - RIS.Web MSA info";
            this.groupKeys.ResumeLayout(false);
            this.groupKeys.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
