using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    /// <summary>
    /// Step 3.4: RIS settings. The AuthLocalService account, the service and upload switches and
    /// the license failure limit that go into RIS.Web's Web.config.
    /// </summary>
    public class Step4_RIS_setting : Form
    {
        private static string LOGTAG = "Step4_RIS_setting";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private GroupBox groupAuth;
        private Label label1;
        private TextBox txtAuthUser;
        private Label label2;
        private TextBox txtAuthPassword;
        private CheckBox chkServiceBasicAuthentication;
        private CheckBox chkSendUploadFile2PACS;
        private CheckBox chkUseFilterFolder;
        private Label label3;
        private TextBox txtLicenseFailedlMaximum;
        private Button btnBackStep;
        private Button btnNextStep;

        public Step4_RIS_setting()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 3.4: RIS settings");
            // Fields are filled from the shared helper. LicenseFailedlMaximum is an int, shown as
            // text.
            HelperModels helper = HelperModels.GetInstance();
            htmlLblSteps.DocumentText = helper.GetCurrentStepInfo("RIS settings");

            txtAuthUser.Text = helper.AuthUser;
            txtAuthPassword.Text = helper.AuthPassword;
            chkServiceBasicAuthentication.Checked = helper.ServiceBasicAuthentication;
            chkSendUploadFile2PACS.Checked = helper.SendUploadFile2PACS;
            chkUseFilterFolder.Checked = helper.UseFilterFolder;
            txtLicenseFailedlMaximum.Text = helper.LicenseFailedlMaximum.ToString();
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (txtAuthUser.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập AuthLocalService user!");
                txtAuthUser.Focus();
                return;
            }
            // The password is trimmed both here and when stored, so leading and trailing spaces
            // are dropped from it.
            if (txtAuthPassword.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập AuthLocalService password!");
                txtAuthPassword.Focus();
                return;
            }
            // A value that is not a number is refused like an empty one.
            int licenseFailedlMaximum;
            // Any Int32 passes, including 0 and negative numbers. Digits beyond the Int32 range
            // fail the same way as text that is not a number.
            if (!Int32.TryParse(txtLicenseFailedlMaximum.Text.Trim(), out licenseFailedlMaximum))
            {
                MessageBox.Show("Hãy nhập License failed maximum!");
                txtLicenseFailedlMaximum.Focus();
                return;
            }

            // Nothing is stored until every check passes. The check boxes need no check and are
            // stored as they stand.
            HelperModels helper = HelperModels.GetInstance();
            helper.AuthUser = txtAuthUser.Text.Trim();
            helper.AuthPassword = txtAuthPassword.Text.Trim();
            helper.ServiceBasicAuthentication = chkServiceBasicAuthentication.Checked;
            helper.SendUploadFile2PACS = chkSendUploadFile2PACS.Checked;
            helper.UseFilterFolder = chkUseFilterFolder.Checked;
            helper.LicenseFailedlMaximum = licenseFailedlMaximum;

            StepN_OtherSetting formOtherSetting = new StepN_OtherSetting();
            // ShowDialog blocks until StepN_OtherSetting closes, then this hidden form closes. The
            // new form opens at this form's position.
            this.Hide();
            formOtherSetting.Location = this.Location;
            formOtherSetting.StartPosition = FormStartPosition.Manual;
            formOtherSetting.ShowDialog();
            this.Close();
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Only Next Step writes this form's fields to the helper.
            Step2_MSAInfo formPrevious = new Step2_MSAInfo();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Step4_RIS_setting));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.groupAuth = new GroupBox();
            this.label1 = new Label();
            this.txtAuthUser = new TextBox();
            this.label2 = new Label();
            this.txtAuthPassword = new TextBox();
            this.chkServiceBasicAuthentication = new CheckBox();
            this.chkSendUploadFile2PACS = new CheckBox();
            this.chkUseFilterFolder = new CheckBox();
            this.label3 = new Label();
            this.txtLicenseFailedlMaximum = new TextBox();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.groupAuth.SuspendLayout();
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
            this.lblTittle.Size = new Size(160, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "RIS.Web: RIS settings";
            // 
            // groupAuth
            // 
            this.groupAuth.Controls.Add(this.label1);
            this.groupAuth.Controls.Add(this.txtAuthUser);
            this.groupAuth.Controls.Add(this.label2);
            this.groupAuth.Controls.Add(this.txtAuthPassword);
            this.groupAuth.Controls.Add(this.chkServiceBasicAuthentication);
            this.groupAuth.Location = new Point(299, 52);
            this.groupAuth.Name = "groupAuth";
            this.groupAuth.Size = new Size(515, 105);
            this.groupAuth.TabIndex = 0;
            this.groupAuth.TabStop = false;
            this.groupAuth.Text = "AuthLocalService";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "User";
            // 
            // txtAuthUser
            // 
            this.txtAuthUser.Location = new Point(110, 22);
            this.txtAuthUser.Name = "txtAuthUser";
            this.txtAuthUser.Size = new Size(200, 20);
            this.txtAuthUser.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Password";
            // 
            // txtAuthPassword
            // 
            this.txtAuthPassword.Location = new Point(110, 48);
            this.txtAuthPassword.Name = "txtAuthPassword";
            this.txtAuthPassword.Size = new Size(200, 20);
            this.txtAuthPassword.TabIndex = 1;
            // 
            // chkServiceBasicAuthentication
            // 
            this.chkServiceBasicAuthentication.AutoSize = true;
            this.chkServiceBasicAuthentication.Location = new Point(110, 76);
            this.chkServiceBasicAuthentication.Name = "chkServiceBasicAuthentication";
            this.chkServiceBasicAuthentication.Size = new Size(160, 17);
            this.chkServiceBasicAuthentication.TabIndex = 2;
            this.chkServiceBasicAuthentication.Text = "Service basic authentication";
            this.chkServiceBasicAuthentication.UseVisualStyleBackColor = true;
            // 
            // chkSendUploadFile2PACS
            // 
            this.chkSendUploadFile2PACS.AutoSize = true;
            this.chkSendUploadFile2PACS.Location = new Point(299, 170);
            this.chkSendUploadFile2PACS.Name = "chkSendUploadFile2PACS";
            this.chkSendUploadFile2PACS.Size = new Size(150, 17);
            this.chkSendUploadFile2PACS.TabIndex = 1;
            this.chkSendUploadFile2PACS.Text = "Gửi file upload sang PACS";
            this.chkSendUploadFile2PACS.UseVisualStyleBackColor = true;
            // 
            // chkUseFilterFolder
            // 
            this.chkUseFilterFolder.AutoSize = true;
            this.chkUseFilterFolder.Location = new Point(299, 195);
            this.chkUseFilterFolder.Name = "chkUseFilterFolder";
            this.chkUseFilterFolder.Size = new Size(130, 17);
            this.chkUseFilterFolder.TabIndex = 2;
            this.chkUseFilterFolder.Text = "Sử dụng filter folder";
            this.chkUseFilterFolder.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(299, 225);
            this.label3.Name = "label3";
            this.label3.Size = new Size(125, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "License failed maximum";
            // 
            // txtLicenseFailedlMaximum
            // 
            this.txtLicenseFailedlMaximum.Location = new Point(430, 222);
            this.txtLicenseFailedlMaximum.Name = "txtLicenseFailedlMaximum";
            this.txtLicenseFailedlMaximum.Size = new Size(60, 20);
            this.txtLicenseFailedlMaximum.TabIndex = 3;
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
            // Step4_RIS_setting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.txtLicenseFailedlMaximum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkUseFilterFolder);
            this.Controls.Add(this.chkSendUploadFile2PACS);
            this.Controls.Add(this.groupAuth);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "Step4_RIS_setting";
            this.Text = "PACS Install Tool - RIS.Web RIS settings";
            this.groupAuth.ResumeLayout(false);
            this.groupAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
