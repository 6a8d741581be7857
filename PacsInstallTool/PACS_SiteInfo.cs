/*
 * Collects the PACS.Web site settings on one wizard page and stores them in the HelperModels
 * singleton. These are the site name, the protocol/IP/port binding, the MongoDB connection and the
 * Dicom libs path. The constructor pre-fills the fields, and chkSameRISIP decides whether the
 * binding IP follows the RIS.Web binding IP held in the same singleton. Unlike the other fields,
 * the binding IP is also written to the model by the constructor and the checkbox handler.
 * btnNextStep_Click validates every field in order and saves only when all pass, then hands
 * navigation to FormUtilities.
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
    /// Wizard page for the PACS.Web site: site name, web binding, the MongoDB database that the
    /// site and the storage services share, and the Dicom libs path. Only Next saves them.
    /// </summary>
    public class PACS_SiteInfo : Form
    {
        /// <summary>
        /// Logger name for this page; the constructor logs once under it.
        /// </summary>
        private static string LOGTAG = "PACS_SiteInfo";

        private IContainer components = null;
        private TextBox txtSiteName;
        private Label label1;
        private Label lblTittle;
        private Button btnNextStep;
        private WebBrowser htmlLblSteps;
        private Button btnBackStep;
        private GroupBox groupBox2;
        private CheckBox chkSameRISIP;
        private TextBox txtHostName;
        private ComboBox comboBoxIpAddress;
        private TextBox txtBindingPort;
        private ComboBox comboBoxBindingProtocol;
        private Label label7;
        private Label label9;
        private Label label10;
        private Label label11;
        private GroupBox groupDBName;
        private CheckBox chkShowPass;
        private Label label12;
        private TextBox txtDbConfirmPassUser;
        private TextBox txtDbPassUser;
        private Label label13;
        private Label label6;
        private Label label14;
        private Label label8;
        private Label lblpacs;
        private TextBox txtDbUser;
        private TextBox txtDbPort;
        private TextBox txtDbSeverIP;
        private TextBox txtDbName;
        private Label label2;
        private TextBox txtDicomLibsPath;

        public PACS_SiteInfo()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("PACS.Web");
            htmlLblSteps.DocumentText = HelperModels.GetInstance().GetCurrentStepInfo("PACS.Web");

            HelperModels helperModels = HelperModels.GetInstance();
            if (helperModels.PACSWeb_SiteName != null)
                txtSiteName.Text = helperModels.PACSWeb_SiteName;
            // A stored binding IP that differs from the RIS.Web one unchecks the box so the user
            // can edit it. Setting Checked to false fires chkSameRISIP_CheckedChanged, which
            // already enables the box. A null RIS.Web IP also counts as different, because
            // string.Equals returns false for null.
            if (helperModels.PACSWeb_BindingIP != null)
            {
                txtHostName.Text = helperModels.PACSWeb_BindingIP;
                if (!helperModels.PACSWeb_BindingIP.Equals(helperModels.BindingIP))
                {
                    chkSameRISIP.Checked = false;
                    txtHostName.Enabled = true;
                }
            }
            else
            {
                // With no binding IP stored yet, the RIS.Web IP is copied into the model at once,
                // before Next is pressed.
                helperModels.PACSWeb_BindingIP = helperModels.BindingIP;
                txtHostName.Text = helperModels.BindingIP;
                chkSameRISIP.Checked = true;
                txtHostName.Enabled = false;
            }
            // An empty or null stored protocol falls back to https.
            if (String.IsNullOrEmpty(helperModels.PACSWeb_BindingProtocol))
                comboBoxBindingProtocol.Text = "https";
            else
                comboBoxBindingProtocol.Text = helperModels.PACSWeb_BindingProtocol;
            // The binding port is kept as text, while the DB port below is an int.
            if (helperModels.PACSWeb_BindingPort != null)
                txtBindingPort.Text = helperModels.PACSWeb_BindingPort;
            if (helperModels.PACSWeb_DbServerName != null)
                txtDbSeverIP.Text = helperModels.PACSWeb_DbServerName;
            // A stored port of 0 or a null server name leaves the designer defaults in place,
            // 27017 and localhost.
            if (helperModels.PACSWeb_DbServerPort != 0)
                txtDbPort.Text = helperModels.PACSWeb_DbServerPort.ToString();
            if (helperModels.PACSWeb_DbName != null)
                txtDbName.Text = helperModels.PACSWeb_DbName;
            if (helperModels.PACSWeb_DbServerLogin != null)
                txtDbUser.Text = helperModels.PACSWeb_DbServerLogin;
            // Filling both password boxes lets the confirm check pass when the user returns to
            // this page unchanged.
            if (helperModels.PACSWeb_DbServerPassword != null)
            {
                txtDbPassUser.Text = helperModels.PACSWeb_DbServerPassword;
                txtDbConfirmPassUser.Text = helperModels.PACSWeb_DbServerPassword;
            }
            if (helperModels.PACSWeb_DicomLibsPath != null)
                txtDicomLibsPath.Text = helperModels.PACSWeb_DicomLibsPath;
        }

        /// <summary>
        /// Checks run top to bottom, and the first failure shows a message, focuses the box and
        /// returns with nothing saved. The binding port is only checked for being non-empty, not
        /// for being a number. The protocol is not checked here.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (txtSiteName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên site!");
                txtSiteName.Focus();
                return;
            }
            if (txtHostName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập host name!");
                txtHostName.Focus();
                return;
            }
            if (txtBindingPort.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập port!");
                txtBindingPort.Focus();
                return;
            }
            if (txtDbSeverIP.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB server IP!");
                txtDbSeverIP.Focus();
                return;
            }
            // A value that is not a number is refused like an empty one.
            int dbPort;
            // For example, "27017" gives 27017, while "abc" stops here.
            if (!Int32.TryParse(txtDbPort.Text.Trim(), out dbPort))
            {
                MessageBox.Show("Hãy nhập DB server port!");
                txtDbPort.Focus();
                return;
            }
            if (txtDbName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB name!");
                txtDbName.Focus();
                return;
            }
            if (txtDbUser.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB user!");
                txtDbUser.Focus();
                return;
            }
            if (txtDbPassUser.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB password!");
                txtDbPassUser.Focus();
                return;
            }
            // Both passwords are compared after trimming, so "abc " and "abc" match, and the
            // trimmed text is what gets stored.
            if (!txtDbConfirmPassUser.Text.Trim().Equals(txtDbPassUser.Text.Trim()))
            {
                MessageBox.Show("Hãy kiểm tra lại confirm password!");
                txtDbConfirmPassUser.Focus();
                return;
            }
            if (txtDicomLibsPath.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập Dicom libs path!");
                txtDicomLibsPath.Focus();
                return;
            }

            HelperModels helperModels = HelperModels.GetInstance();
            helperModels.PACSWeb_SiteName = txtSiteName.Text.Trim();
            // The protocol is stored as the combo's text without trimming.
            helperModels.PACSWeb_BindingProtocol = comboBoxBindingProtocol.Text;
            // Overwrites any binding IP the checkbox handler or constructor put in the model with
            // the box's current text.
            helperModels.PACSWeb_BindingIP = txtHostName.Text.Trim();
            helperModels.PACSWeb_BindingPort = txtBindingPort.Text.Trim();
            helperModels.PACSWeb_DbServerName = txtDbSeverIP.Text.Trim();
            helperModels.PACSWeb_DbServerPort = dbPort;
            helperModels.PACSWeb_DbName = txtDbName.Text.Trim();
            helperModels.PACSWeb_DbServerLogin = txtDbUser.Text.Trim();
            helperModels.PACSWeb_DbServerPassword = txtDbPassUser.Text.Trim();
            helperModels.PACSWeb_DicomLibsPath = txtDicomLibsPath.Text.Trim();

            FormUtilities.OpenNextModule("PACS", "web", this);
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Nothing from this page is saved here except any binding IP already written by the
            // constructor or chkSameRISIP.
            FormUtilities.OpenPreviousModule("PACS", "web", this);
        }

        /// <summary>
        /// new char() is '\0', which makes a TextBox show its text unmasked; '*' masks both boxes
        /// again.
        /// </summary>
        private void chkShowPass_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowPass.Checked == true)
            {
                txtDbPassUser.PasswordChar = new char();
                txtDbConfirmPassUser.PasswordChar = new char();
            }
            else
            {
                txtDbPassUser.PasswordChar = '*';
                txtDbConfirmPassUser.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Checking copies the RIS.Web IP into both the model and the box immediately. Unchecking
        /// only enables editing and leaves the copied IP as the starting text.
        /// </summary>
        private void chkSameRISIP_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSameRISIP.Checked == true)
            {
                txtHostName.Enabled = false;
                HelperModels.GetInstance().PACSWeb_BindingIP = HelperModels.GetInstance().BindingIP;
                txtHostName.Text = HelperModels.GetInstance().BindingIP;
            }
            else
            {
                txtHostName.Enabled = true;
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

        /// <summary>
        /// Designer layout. chkSameRISIP starts checked, which the constructor relies on when it
        /// decides whether to uncheck it. The DB server and port boxes start as localhost and
        /// 27017.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PACS_SiteInfo));
            this.txtSiteName = new TextBox();
            this.label1 = new Label();
            this.lblTittle = new Label();
            this.btnNextStep = new Button();
            this.htmlLblSteps = new WebBrowser();
            this.btnBackStep = new Button();
            this.groupBox2 = new GroupBox();
            this.chkSameRISIP = new CheckBox();
            this.txtHostName = new TextBox();
            this.comboBoxIpAddress = new ComboBox();
            this.txtBindingPort = new TextBox();
            this.comboBoxBindingProtocol = new ComboBox();
            this.label7 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.groupDBName = new GroupBox();
            this.chkShowPass = new CheckBox();
            this.label12 = new Label();
            this.txtDbConfirmPassUser = new TextBox();
            this.txtDbPassUser = new TextBox();
            this.label13 = new Label();
            this.label6 = new Label();
            this.label14 = new Label();
            this.label8 = new Label();
            this.lblpacs = new Label();
            this.txtDbUser = new TextBox();
            this.txtDbPort = new TextBox();
            this.txtDbSeverIP = new TextBox();
            this.txtDbName = new TextBox();
            this.label2 = new Label();
            this.txtDicomLibsPath = new TextBox();
            this.groupBox2.SuspendLayout();
            this.groupDBName.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new Point(414, 52);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new Size(152, 20);
            this.txtSiteName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(363, 55);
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
            this.lblTittle.Size = new Size(190, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "PACS.Web: thông tin site";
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
            this.groupBox2.Location = new Point(312, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(495, 123);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Binding";
            // 
            // chkSameRISIP
            // 
            this.chkSameRISIP.AutoSize = true;
            this.chkSameRISIP.Checked = true;
            this.chkSameRISIP.CheckState = CheckState.Checked;
            this.chkSameRISIP.Location = new Point(126, 66);
            this.chkSameRISIP.Name = "chkSameRISIP";
            this.chkSameRISIP.Size = new Size(135, 17);
            this.chkSameRISIP.TabIndex = 39;
            this.chkSameRISIP.Text = "Same IP with RIS.Web";
            this.chkSameRISIP.UseVisualStyleBackColor = true;
            this.chkSameRISIP.CheckedChanged += new EventHandler(this.chkSameRISIP_CheckedChanged);
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new Point(126, 89);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new Size(135, 20);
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
            this.label7.Location = new Point(42, 92);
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
            // groupDBName
            // 
            this.groupDBName.Controls.Add(this.chkShowPass);
            this.groupDBName.Controls.Add(this.label12);
            this.groupDBName.Controls.Add(this.txtDbConfirmPassUser);
            this.groupDBName.Controls.Add(this.txtDbPassUser);
            this.groupDBName.Controls.Add(this.label13);
            this.groupDBName.Controls.Add(this.label6);
            this.groupDBName.Controls.Add(this.label14);
            this.groupDBName.Controls.Add(this.label8);
            this.groupDBName.Controls.Add(this.lblpacs);
            this.groupDBName.Controls.Add(this.txtDbUser);
            this.groupDBName.Controls.Add(this.txtDbPort);
            this.groupDBName.Controls.Add(this.txtDbSeverIP);
            this.groupDBName.Controls.Add(this.txtDbName);
            this.groupDBName.Location = new Point(312, 209);
            this.groupDBName.Name = "groupDBName";
            this.groupDBName.Size = new Size(495, 165);
            this.groupDBName.TabIndex = 55;
            this.groupDBName.TabStop = false;
            this.groupDBName.Text = "Database info (MongoDB)";
            // 
            // chkShowPass
            // 
            this.chkShowPass.AutoSize = true;
            this.chkShowPass.Location = new Point(266, 108);
            this.chkShowPass.Name = "chkShowPass";
            this.chkShowPass.Size = new Size(101, 17);
            this.chkShowPass.TabIndex = 6;
            this.chkShowPass.Text = "Show password";
            this.chkShowPass.UseVisualStyleBackColor = true;
            this.chkShowPass.CheckedChanged += new EventHandler(this.chkShowPass_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(11, 135);
            this.label12.Name = "label12";
            this.label12.Size = new Size(90, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Confirm password";
            // 
            // txtDbConfirmPassUser
            // 
            this.txtDbConfirmPassUser.Location = new Point(109, 132);
            this.txtDbConfirmPassUser.Name = "txtDbConfirmPassUser";
            this.txtDbConfirmPassUser.PasswordChar = '*';
            this.txtDbConfirmPassUser.Size = new Size(141, 20);
            this.txtDbConfirmPassUser.TabIndex = 5;
            // 
            // txtDbPassUser
            // 
            this.txtDbPassUser.Location = new Point(109, 106);
            this.txtDbPassUser.Name = "txtDbPassUser";
            this.txtDbPassUser.PasswordChar = '*';
            this.txtDbPassUser.Size = new Size(141, 20);
            this.txtDbPassUser.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(48, 109);
            this.label13.Name = "label13";
            this.label13.Size = new Size(53, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "Password";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(47, 83);
            this.label6.Name = "label6";
            this.label6.Size = new Size(44, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Db user";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(288, 30);
            this.label14.Name = "label14";
            this.label14.Size = new Size(42, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Db port";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(35, 30);
            this.label8.Name = "label8";
            this.label8.Size = new Size(66, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Db server IP";
            // 
            // lblpacs
            // 
            this.lblpacs.AutoSize = true;
            this.lblpacs.Location = new Point(47, 57);
            this.lblpacs.Name = "lblpacs";
            this.lblpacs.Size = new Size(50, 13);
            this.lblpacs.TabIndex = 0;
            this.lblpacs.Text = "Db name";
            // 
            // txtDbUser
            // 
            this.txtDbUser.Location = new Point(108, 79);
            this.txtDbUser.Name = "txtDbUser";
            this.txtDbUser.Size = new Size(141, 20);
            this.txtDbUser.TabIndex = 3;
            // 
            // txtDbPort
            // 
            this.txtDbPort.Location = new Point(341, 27);
            this.txtDbPort.Name = "txtDbPort";
            this.txtDbPort.Size = new Size(69, 20);
            this.txtDbPort.TabIndex = 1;
            this.txtDbPort.Text = "27017";
            // 
            // txtDbSeverIP
            // 
            this.txtDbSeverIP.Location = new Point(108, 27);
            this.txtDbSeverIP.Name = "txtDbSeverIP";
            this.txtDbSeverIP.Size = new Size(141, 20);
            this.txtDbSeverIP.TabIndex = 0;
            this.txtDbSeverIP.Text = "localhost";
            // 
            // txtDbName
            // 
            this.txtDbName.Location = new Point(108, 53);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new Size(141, 20);
            this.txtDbName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(318, 388);
            this.label2.Name = "label2";
            this.label2.Size = new Size(85, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Dicom libs path";
            // 
            // txtDicomLibsPath
            // 
            this.txtDicomLibsPath.Location = new Point(420, 385);
            this.txtDicomLibsPath.Name = "txtDicomLibsPath";
            this.txtDicomLibsPath.Size = new Size(387, 20);
            this.txtDicomLibsPath.TabIndex = 56;
            // 
            // PACS_SiteInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.txtDicomLibsPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupDBName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTittle);
            this.Name = "PACS_SiteInfo";
            this.Text = "PACS Install Tool - PACS.Web Site Info";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupDBName.ResumeLayout(false);
            this.groupDBName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
