/*
 * A wizard step that collects the MSA.Web site, binding and database settings and keeps them in
 * the shared HelperModels singleton. The constructor builds the controls, shows the step's HTML
 * help, then fills each field from the stored values. Where a stored value is null, or a port is
 * 0, the designer default stays. Next Step writes the trimmed values back to the singleton and
 * hands control to FormUtilities for the next module. Back Step hands control back without saving,
 * although the same-IP checkbox and the constructor's binding-IP default write to the singleton as
 * soon as they run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Net.Sockets;
using System.Collections.Generic;
using log4net;
using MRG.Controls.UI;
using HtmlAgilityPack;

using PacsInstallTool.Models;
using PacsInstallTool.Controller;
using Microsoft.Web.Administration;

using Newtonsoft.Json;
using System.Security;

namespace PacsInstallTool
{
    public class MSA_SiteInfo : Form
    {
        /// <summary>
        /// Used as the logger name when the constructor logs the step.
        /// </summary>
        private static string LOGTAG = "MSA_SiteInfo";
        private System.ComponentModel.IContainer components = null;
        private Label label3;
        private TextBox txtSiteName;
        private Label label1;
        private Label lblTittle;
        private Button btnNextStep;
        private WebBrowser htmlLblSteps;
        private Label lblWebsiteFolder;
        private Button btnBackStep;
        private FolderBrowserDialog openFD = new FolderBrowserDialog();
        private GroupBox groupBox2;
        private TextBox txtHostName;
        private ComboBox comboBoxIpAddress;
        private TextBox txtBindingPort;
        private ComboBox comboBoxBindingProtocol;
        private Label label7;
        private Label label9;
        private Label label10;
        private Label label11;
        private GroupBox groupDBName;
        private Label label2;
        private Label lblCheckConfirmPasswordUserDB;
        private CheckBox chkShowPass;
        private Label label12;
        private TextBox txtDbConfirmPassUser;
        private TextBox txtDbPassUser;
        private Label label13;
        private Label lblpacs;
        private TextBox txtDbName;
        private Label label5;
        private TextBox txtLocalIP;
        private TextBox txtLoginFailedCount;
        private Label label6;
        private TextBox txtDbUser;
        private Label label14;
        private Label label8;
        private TextBox txtDbPort;
        private TextBox txtDbSeverIP;
        private CheckBox chkSameRISIP;

        public MSA_SiteInfo()
        {
            // Must run first: every control field is null until InitializeComponent creates it,
            // and the event handlers are wired there too.
            this.InitializeComponent();
            ILog log = LogManager.GetLogger(LOGTAG);
            log.Info("MSA.Web");

            // The help HTML goes into a browser that has navigation disabled, so links in it
            // cannot move away from the text.
            String stepHtmlText = HelperModels.GetInstance().GetCurrentStepInfo("MSA.Web");
            

            this.htmlLblSteps.DocumentText = stepHtmlText;

            HelperModels helperModels = HelperModels.GetInstance();

            // Each value is copied only when it is set, so an empty store leaves the designer text
            // in place, such as "5" for the login failed count.
            if (helperModels.MSAWeb_SiteName != null)
            {
                this.txtSiteName.Text = helperModels.MSAWeb_SiteName;
            }
            if (helperModels.MSAWeb_LoginFailedCount != null)
            {
                this.txtLoginFailedCount.Text = helperModels.MSAWeb_LoginFailedCount;
            }
            if (helperModels.MSAWeb_LocalIP != null)
            {
                this.txtLocalIP.Text = helperModels.MSAWeb_LocalIP;
            }
            if(helperModels.MSAWeb_DbServerName != null)
            {

                this.txtDbSeverIP.Text = helperModels.MSAWeb_DbServerName;
            }

            // The port is an int, so 0 stands for "not stored". In that case the box keeps its
            // designer text "27017".
            if (helperModels.MSAWeb_DbServerPort !=0)
            {
                this.txtDbPort.Text = helperModels.MSAWeb_DbServerPort.ToString();
            }
            if (helperModels.MSAWeb_DbName != null)
            {
                this.txtDbName.Text = helperModels.MSAWeb_DbName;
            }
            if (helperModels.MSAWeb_DbServerLogin != null)
            {
                this.txtDbUser.Text = helperModels.MSAWeb_DbServerLogin;
            }
           
            // Filling both boxes with the same stored password lets the confirmation check in Next
            // Step pass when the user comes back to this step.
            if (helperModels.MSAWeb_DbServerPassword != null)
            {
                this.txtDbPassUser.Text = helperModels.MSAWeb_DbServerPassword;
                this.txtDbConfirmPassUser.Text = helperModels.MSAWeb_DbServerPassword;
            }

            // Setting Checked to true here also raises chkSameRISIP_CheckedChanged, which writes
            // BindingIP into the singleton and the text box. Since the two values are already
            // equal on this path, that write changes nothing.
            if(helperModels.MSAWeb_BindingIP != null)
            {

                this.txtHostName.Text = helperModels.MSAWeb_BindingIP;
                if (helperModels.MSAWeb_BindingIP.Equals(helperModels.BindingIP))
                {
                    this.chkSameRISIP.Checked = true;
                    this.txtHostName.Enabled = false;
                }
            }
            else
            {
                // With no stored binding IP, the RIS.Web BindingIP becomes the default. It is
                // written to the singleton at once, before the user presses Next.
                helperModels.MSAWeb_BindingIP = helperModels.BindingIP;
                this.txtHostName.Text = helperModels.BindingIP;
                this.chkSameRISIP.Checked = true;
                this.txtHostName.Enabled = false;
            }
            // A null or empty stored protocol falls back to "https", one of the two items in the
            // list.
            if (String.IsNullOrEmpty(HelperModels.GetInstance().MSAWeb_BindingProtocol))
            {
                this.comboBoxBindingProtocol.Text = "https";
            }
            else
            {
                this.comboBoxBindingProtocol.Text = HelperModels.GetInstance().MSAWeb_BindingProtocol;
            }

            if (helperModels.MSAWeb_BindingPort != null)
            {
                this.txtBindingPort.Text = helperModels.MSAWeb_BindingPort;
            }
        }

        /// <summary>
        /// Each check stops at the first empty field, shows a message (for a confirmation that
        /// differs, the red hint), focuses that field and returns. Nothing is written to
        /// HelperModels until every check has passed. Trimming makes a field of only spaces count
        /// as empty.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (this.txtSiteName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên site!");
                this.txtSiteName.Focus();
                return;
            }
            if (this.txtLocalIP.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập local IP!");
                this.txtLocalIP.Focus();
                return;
            }
            if (this.txtLoginFailedCount.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập Login Failed Count!");
                this.txtLoginFailedCount.Focus();
                return;
            }

            if (this.txtHostName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập host name!");
                this.txtHostName.Focus();
                return;
            }
            if (this.txtBindingPort.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập port!");
                this.txtBindingPort.Focus();
                return;
            }
            if (this.txtDbSeverIP.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB server IP!");
                this.txtDbSeverIP.Focus();
                return;
            }
            // A port that is not a number is refused like an empty one.
            int dbPort;
            if (!Int32.TryParse(this.txtDbPort.Text.Trim(), out dbPort))
            {
                MessageBox.Show("Hãy nhập DB server port!");
                this.txtDbPort.Focus();
                return;
            }
            if (this.txtDbName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB name!");
                this.txtDbName.Focus();
                return;
            }
            if (this.txtDbUser.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB user!");
                this.txtDbUser.Focus();
                return;
            }
            if (this.txtDbPassUser.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập DB password!");
                this.txtDbPassUser.Focus();
                return;
            }
            // The red hint beside the confirmation box shows when the two passwords differ.
            if (!this.txtDbConfirmPassUser.Text.Trim().Equals(this.txtDbPassUser.Text.Trim()))
            {
                this.lblCheckConfirmPasswordUserDB.Visible = true;
                this.txtDbConfirmPassUser.Focus();
                return;
            }
            

            // Only reached after every check has passed. Apart from the protocol, each value is
            // trimmed before it is stored, so leading or trailing spaces in the password are not
            // kept.
            HelperModels helperModels = HelperModels.GetInstance();
            helperModels.MSAWeb_SiteName = this.txtSiteName.Text.Trim();
            helperModels.MSAWeb_BindingProtocol = this.comboBoxBindingProtocol.Text;
            helperModels.MSAWeb_BindingIP = this.txtHostName.Text.Trim();
            helperModels.MSAWeb_BindingPort = this.txtBindingPort.Text.Trim();
            helperModels.MSAWeb_DbServerName = this.txtDbSeverIP.Text.Trim();
            // Stores the number already parsed by the port check, so no second parse is needed.
            helperModels.MSAWeb_DbServerPort = dbPort;
            helperModels.MSAWeb_DbName = this.txtDbName.Text.Trim();
            helperModels.MSAWeb_DbServerLogin = this.txtDbUser.Text.Trim();
            helperModels.MSAWeb_DbServerPassword = this.txtDbPassUser.Text.Trim();
            helperModels.MSAWeb_LoginFailedCount = this.txtLoginFailedCount.Text.Trim();
            helperModels.MSAWeb_LocalIP = this.txtLocalIP.Text.Trim();

            // The values are stored before navigation, so the next module reads the settings from
            // this step.
            FormUtilities.OpenNextModule("MSA", "web", this);
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Nothing typed on this form is saved here. Only a binding IP already written by the
            // constructor or the checkbox handler stays in the singleton.
            FormUtilities.OpenPreviousModule("MSA", "web", this);
        }

        /// <summary>
        /// Switches both password boxes together so they always show the same way.
        /// </summary>
        private void chkShowPass_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowPass.Checked == true)
            {
                // new char() is '\0', and a PasswordChar of '\0' makes the TextBox show its text
                // as typed.
                this.txtDbPassUser.PasswordChar = new char();
                this.txtDbConfirmPassUser.PasswordChar = new char();
            }
            else
            {
                this.txtDbPassUser.PasswordChar = '*';
                this.txtDbConfirmPassUser.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Checking the box locks the host name and copies the RIS.Web BindingIP into both the
        /// singleton and the box right away. Unchecking only unlocks the box: the old text and
        /// stored value stay until Next Step stores the new text.
        /// </summary>
        private void chkSameRISIP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSameRISIP.Checked == true)
            {
                this.txtHostName.Enabled = false;
                HelperModels.GetInstance().MSAWeb_BindingIP = HelperModels.GetInstance().BindingIP;
                this.txtHostName.Text = HelperModels.GetInstance().BindingIP;
            }
            else
            {
                this.txtHostName.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless something has assigned it, so it is disposed only when
            // present and only on an explicit Dispose call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and sets defaults such as binding port "17285", DB port
        /// "27017" and server "localhost". It also wires the Click and CheckedChanged handlers.
        /// Layout is suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSA_SiteInfo));
            this.label3 = new Label();
            this.txtSiteName = new TextBox();
            this.label1 = new Label();
            this.lblTittle = new Label();
            this.btnNextStep = new Button();
            this.htmlLblSteps = new WebBrowser();
            this.lblWebsiteFolder = new Label();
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
            this.label2 = new Label();
            this.lblCheckConfirmPasswordUserDB = new Label();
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
            this.label5 = new Label();
            this.txtLocalIP = new TextBox();
            this.txtLoginFailedCount = new TextBox();
            this.groupBox2.SuspendLayout();
            this.groupDBName.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(317, 81);
            this.label3.Name = "label3";
            this.label3.Size = new Size(91, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Login failed count";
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
            this.lblTittle.Size = new Size(180, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "MSA.Web: thông tin site";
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
            this.groupBox2.Location = new Point(312, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(495, 123);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Binding";
            // 
            // chkSameRISIP
            // 
            this.chkSameRISIP.AutoSize = true;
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
            this.txtBindingPort.Text = "17285";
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
            this.groupDBName.Controls.Add(this.label2);
            this.groupDBName.Controls.Add(this.lblCheckConfirmPasswordUserDB);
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
            this.groupDBName.Location = new Point(312, 242);
            this.groupDBName.Name = "groupDBName";
            this.groupDBName.Size = new Size(495, 180);
            this.groupDBName.TabIndex = 55;
            this.groupDBName.TabStop = false;
            this.groupDBName.Text = "Database info";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(60, 326);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0, 20);
            this.label2.TabIndex = 24;
            // 
            // lblCheckConfirmPasswordUserDB
            // 
            this.lblCheckConfirmPasswordUserDB.AutoSize = true;
            this.lblCheckConfirmPasswordUserDB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCheckConfirmPasswordUserDB.ForeColor = Color.Red;
            this.lblCheckConfirmPasswordUserDB.Location = new Point(263, 135);
            this.lblCheckConfirmPasswordUserDB.Name = "lblCheckConfirmPasswordUserDB";
            this.lblCheckConfirmPasswordUserDB.Size = new Size(126, 13);
            this.lblCheckConfirmPasswordUserDB.TabIndex = 16;
            this.lblCheckConfirmPasswordUserDB.Text = "Check confirm pass word";
            this.lblCheckConfirmPasswordUserDB.Visible = false;
            // 
            // chkShowPass
            // 
            this.chkShowPass.AutoSize = true;
            this.chkShowPass.Location = new Point(266, 108);
            this.chkShowPass.Name = "chkShowPass";
            this.chkShowPass.Size = new Size(101, 17);
            this.chkShowPass.TabIndex = 5;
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(600, 81);
            this.label5.Name = "label5";
            this.label5.Size = new Size(46, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Local IP";
            // 
            // txtLocalIP
            // 
            this.txtLocalIP.Location = new Point(653, 78);
            this.txtLocalIP.Name = "txtLocalIP";
            this.txtLocalIP.Size = new Size(152, 20);
            this.txtLocalIP.TabIndex = 1;
            // 
            // txtLoginFailedCount
            // 
            this.txtLoginFailedCount.Location = new Point(414, 78);
            this.txtLoginFailedCount.Name = "txtLoginFailedCount";
            this.txtLoginFailedCount.Size = new Size(60, 20);
            this.txtLoginFailedCount.TabIndex = 56;
            this.txtLoginFailedCount.Text = "5";
            // 
            // MSA_SiteInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.txtLoginFailedCount);
            this.Controls.Add(this.groupDBName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.txtLocalIP);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblWebsiteFolder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTittle);
            this.Name = "MSA_SiteInfo";
            this.Text = "PACS Install Tool - MSA.Web Site Info";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupDBName.ResumeLayout(false);
            this.groupDBName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
