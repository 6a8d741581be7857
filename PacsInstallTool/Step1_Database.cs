/*
 * Collects the database settings for the install wizard. The constructor fills every box from the
 * object HelperModels.GetInstance returns, and enables the Log4net and old-database groups
 * according to that object's UseLog4net and IsNewRISPACS flags. Next validates only the enabled
 * fields, writes them back to the same object and opens Step2_MSAInfo. Back opens Step0_SiteInfo.
 * Either way this form hides, shows the other page modally at its own position, and closes only
 * after that dialog returns, so pages nest rather than replace each other.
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
    /// Step 3.2: thông tin database. The SQL Server login that creates the databases, the PACS
    /// database, and, as Step 3.1 chose, the Log4net database and the old ArrDB and PACSDB names.
    /// </summary>
    public class Step1_Database : Form
    {
        private static string LOGTAG = "Step1_Database";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private GroupBox groupServer;
        private Label label1;
        private TextBox txtDbServerName;
        private Label label2;
        private TextBox txtDbServerLogin;
        private Label label3;
        private TextBox txtDbServerPassword;
        private GroupBox groupPacs;
        private Label label4;
        private TextBox txtDbNamePacs;
        private Label label5;
        private TextBox txtDbUserPass;
        private Label label6;
        private TextBox txtDbLogPath;
        private GroupBox groupLog4net;
        private Label label7;
        private TextBox txtDbNameLog4net;
        private Label label8;
        private TextBox txtDbUserLog4netPass;
        private Label label9;
        private TextBox txtDbLog4netPath;
        private GroupBox groupOldDb;
        private Label label10;
        private TextBox txtDbNameArrdb;
        private Label label11;
        private TextBox txtDbNamePacsdb;
        private Button btnBackStep;
        private Button btnNextStep;

        public Step1_Database()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 3.2: Database");
            HelperModels helper = HelperModels.GetInstance();
            htmlLblSteps.DocumentText = helper.GetCurrentStepInfo("Database info");

            // The Log4net and old database groups only apply as Step 3.1 chose.
            groupLog4net.Enabled = helper.UseLog4net;
            // A disabled group still gets its stored text below. Next reads these same Enabled
            // flags to decide which fields to check and save.
            groupOldDb.Enabled = !helper.IsNewRISPACS;

            // Boxes are filled from stored values, so a page rebuilt by Back from Step 3.3 shows
            // what was saved on an earlier visit.
            txtDbServerName.Text = helper.DbServerName;
            txtDbServerLogin.Text = helper.DbServerLogin;
            txtDbServerPassword.Text = helper.DbServerPassword;
            txtDbNamePacs.Text = helper.DbNamePacs;
            txtDbUserPass.Text = helper.DbUserPass;
            txtDbLogPath.Text = helper.DbLogPath;
            txtDbNameLog4net.Text = helper.DbNameLog4net;
            txtDbUserLog4netPass.Text = helper.DbUserLog4netPass;
            txtDbLog4netPath.Text = helper.DbLog4netPath;
            txtDbNameArrdb.Text = helper.DbNameArrdb;
            txtDbNamePacsdb.Text = helper.DbNamePacsdb;
        }

        /// <summary>
        /// Checks the fields in screen order and stops at the first empty one. Nothing is stored
        /// until every check passes.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Each CheckNotEmpty call shows its own message and focuses its box, and || stops at
            // the first failure. If the server name and login are both blank, only the server name
            // message appears.
            if (!CheckNotEmpty(txtDbServerName, "Hãy nhập DB server!")
                || !CheckNotEmpty(txtDbServerLogin, "Hãy nhập DB server login!")
                || !CheckNotEmpty(txtDbServerPassword, "Hãy nhập DB server password!")
                || !CheckNotEmpty(txtDbNamePacs, "Hãy nhập tên DB PACS!")
                || !CheckNotEmpty(txtDbUserPass, "Hãy nhập password user DB PACS!")
                || !CheckNotEmpty(txtDbLogPath, "Hãy nhập thư mục lưu DB!"))
            {
                return;
            }
            if (groupLog4net.Enabled
                && (!CheckNotEmpty(txtDbNameLog4net, "Hãy nhập tên DB Log4net!")
                || !CheckNotEmpty(txtDbUserLog4netPass, "Hãy nhập password user DB Log4net!")
                || !CheckNotEmpty(txtDbLog4netPath, "Hãy nhập thư mục lưu DB Log4net!")))
            {
                return;
            }
            // The old ArrDB and PACSDB names are required only when IsNewRISPACS was false when
            // the page loaded.
            if (groupOldDb.Enabled
                && (!CheckNotEmpty(txtDbNameArrdb, "Hãy nhập tên DB ArrDB!")
                || !CheckNotEmpty(txtDbNamePacsdb, "Hãy nhập tên DB PACSDB!")))
            {
                return;
            }

            // Reached only after every enabled field passed, so a failed check leaves the stored
            // settings as they were.
            HelperModels helper = HelperModels.GetInstance();
            helper.DbServerName = txtDbServerName.Text.Trim();
            helper.DbServerLogin = txtDbServerLogin.Text.Trim();
            // Passwords are stored as typed while names and paths are trimmed, so " ab " keeps its
            // spaces. The check above trims, so a password of only spaces is rejected.
            helper.DbServerPassword = txtDbServerPassword.Text;
            helper.DbNamePacs = txtDbNamePacs.Text.Trim();
            helper.DbUserPass = txtDbUserPass.Text;
            helper.DbLogPath = txtDbLogPath.Text.Trim();
            // For a disabled group the stored values are kept, not cleared, so they reappear if a
            // later visit enables the group.
            if (groupLog4net.Enabled)
            {
                helper.DbNameLog4net = txtDbNameLog4net.Text.Trim();
                helper.DbUserLog4netPass = txtDbUserLog4netPass.Text;
                helper.DbLog4netPath = txtDbLog4netPath.Text.Trim();
            }
            if (groupOldDb.Enabled)
            {
                helper.DbNameArrdb = txtDbNameArrdb.Text.Trim();
                helper.DbNamePacsdb = txtDbNamePacsdb.Text.Trim();
            }

            Step2_MSAInfo formNext = new Step2_MSAInfo();
            // Copying Location with a Manual start position opens the next page in the same screen
            // spot as this one.
            this.Hide();
            formNext.Location = this.Location;
            formNext.StartPosition = FormStartPosition.Manual;
            formNext.ShowDialog();
            // Runs only after the Step 3.3 dialog closes, and that page in turn closes only after
            // its own next or previous page returns.
            this.Close();
        }

        /// <summary>
        /// Whitespace-only text counts as empty. On failure the message is shown, the cursor moves
        /// to that box, and the caller stops.
        /// </summary>
        private static bool CheckNotEmpty(TextBox textBox, string message)
        {
            if (textBox.Text.Trim().Equals(""))
            {
                MessageBox.Show(message);
                textBox.Focus();
                return false;
            }
            return true;
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Nothing typed on this page is saved before going back, and the previous page is a
            // fresh instance that reloads from stored settings.
            Step0_SiteInfo formSiteInfo = new Step0_SiteInfo();
            this.Hide();
            formSiteInfo.Location = this.Location;
            formSiteInfo.StartPosition = FormStartPosition.Manual;
            formSiteInfo.ShowDialog();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Step1_Database));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.groupServer = new GroupBox();
            this.label1 = new Label();
            this.txtDbServerName = new TextBox();
            this.label2 = new Label();
            this.txtDbServerLogin = new TextBox();
            this.label3 = new Label();
            this.txtDbServerPassword = new TextBox();
            this.groupPacs = new GroupBox();
            this.label4 = new Label();
            this.txtDbNamePacs = new TextBox();
            this.label5 = new Label();
            this.txtDbUserPass = new TextBox();
            this.label6 = new Label();
            this.txtDbLogPath = new TextBox();
            this.groupLog4net = new GroupBox();
            this.label7 = new Label();
            this.txtDbNameLog4net = new TextBox();
            this.label8 = new Label();
            this.txtDbUserLog4netPass = new TextBox();
            this.label9 = new Label();
            this.txtDbLog4netPath = new TextBox();
            this.groupOldDb = new GroupBox();
            this.label10 = new Label();
            this.txtDbNameArrdb = new TextBox();
            this.label11 = new Label();
            this.txtDbNamePacsdb = new TextBox();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.groupServer.SuspendLayout();
            this.groupPacs.SuspendLayout();
            this.groupLog4net.SuspendLayout();
            this.groupOldDb.SuspendLayout();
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
            this.lblTittle.Text = "RIS.Web: thông tin database";
            // 
            // groupServer
            // 
            this.groupServer.Controls.Add(this.label1);
            this.groupServer.Controls.Add(this.txtDbServerName);
            this.groupServer.Controls.Add(this.label2);
            this.groupServer.Controls.Add(this.txtDbServerLogin);
            this.groupServer.Controls.Add(this.label3);
            this.groupServer.Controls.Add(this.txtDbServerPassword);
            this.groupServer.Location = new Point(299, 48);
            this.groupServer.Name = "groupServer";
            this.groupServer.Size = new Size(515, 75);
            this.groupServer.TabIndex = 0;
            this.groupServer.TabStop = false;
            this.groupServer.Text = "SQL Server";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "DB server";
            // 
            // txtDbServerName
            // 
            this.txtDbServerName.Location = new Point(110, 19);
            this.txtDbServerName.Name = "txtDbServerName";
            this.txtDbServerName.Size = new Size(390, 20);
            this.txtDbServerName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(33, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Login";
            // 
            // txtDbServerLogin
            // 
            this.txtDbServerLogin.Location = new Point(110, 45);
            this.txtDbServerLogin.Name = "txtDbServerLogin";
            this.txtDbServerLogin.Size = new Size(150, 20);
            this.txtDbServerLogin.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(275, 48);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Password";
            // 
            // txtDbServerPassword
            // 
            this.txtDbServerPassword.Location = new Point(340, 45);
            this.txtDbServerPassword.Name = "txtDbServerPassword";
            this.txtDbServerPassword.PasswordChar = '*';
            this.txtDbServerPassword.Size = new Size(160, 20);
            this.txtDbServerPassword.TabIndex = 2;
            // 
            // groupPacs
            // 
            this.groupPacs.Controls.Add(this.label4);
            this.groupPacs.Controls.Add(this.txtDbNamePacs);
            this.groupPacs.Controls.Add(this.label5);
            this.groupPacs.Controls.Add(this.txtDbUserPass);
            this.groupPacs.Controls.Add(this.label6);
            this.groupPacs.Controls.Add(this.txtDbLogPath);
            this.groupPacs.Location = new Point(299, 129);
            this.groupPacs.Name = "groupPacs";
            this.groupPacs.Size = new Size(515, 75);
            this.groupPacs.TabIndex = 1;
            this.groupPacs.TabStop = false;
            this.groupPacs.Text = "DB PACS";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 22);
            this.label4.Name = "label4";
            this.label4.Size = new Size(50, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Db name";
            // 
            // txtDbNamePacs
            // 
            this.txtDbNamePacs.Location = new Point(110, 19);
            this.txtDbNamePacs.Name = "txtDbNamePacs";
            this.txtDbNamePacs.Size = new Size(150, 20);
            this.txtDbNamePacs.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(275, 22);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "User pass";
            // 
            // txtDbUserPass
            // 
            this.txtDbUserPass.Location = new Point(340, 19);
            this.txtDbUserPass.Name = "txtDbUserPass";
            this.txtDbUserPass.PasswordChar = '*';
            this.txtDbUserPass.Size = new Size(160, 20);
            this.txtDbUserPass.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 48);
            this.label6.Name = "label6";
            this.label6.Size = new Size(76, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Thư mục file DB";
            // 
            // txtDbLogPath
            // 
            this.txtDbLogPath.Location = new Point(110, 45);
            this.txtDbLogPath.Name = "txtDbLogPath";
            this.txtDbLogPath.Size = new Size(390, 20);
            this.txtDbLogPath.TabIndex = 2;
            // 
            // groupLog4net
            // 
            this.groupLog4net.Controls.Add(this.label7);
            this.groupLog4net.Controls.Add(this.txtDbNameLog4net);
            this.groupLog4net.Controls.Add(this.label8);
            this.groupLog4net.Controls.Add(this.txtDbUserLog4netPass);
            this.groupLog4net.Controls.Add(this.label9);
            this.groupLog4net.Controls.Add(this.txtDbLog4netPath);
            this.groupLog4net.Location = new Point(299, 210);
            this.groupLog4net.Name = "groupLog4net";
            this.groupLog4net.Size = new Size(515, 75);
            this.groupLog4net.TabIndex = 2;
            this.groupLog4net.TabStop = false;
            this.groupLog4net.Text = "DB Log4net";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(15, 22);
            this.label7.Name = "label7";
            this.label7.Size = new Size(50, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Db name";
            // 
            // txtDbNameLog4net
            // 
            this.txtDbNameLog4net.Location = new Point(110, 19);
            this.txtDbNameLog4net.Name = "txtDbNameLog4net";
            this.txtDbNameLog4net.Size = new Size(150, 20);
            this.txtDbNameLog4net.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(275, 22);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "User pass";
            // 
            // txtDbUserLog4netPass
            // 
            this.txtDbUserLog4netPass.Location = new Point(340, 19);
            this.txtDbUserLog4netPass.Name = "txtDbUserLog4netPass";
            this.txtDbUserLog4netPass.PasswordChar = '*';
            this.txtDbUserLog4netPass.Size = new Size(160, 20);
            this.txtDbUserLog4netPass.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(15, 48);
            this.label9.Name = "label9";
            this.label9.Size = new Size(76, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Thư mục file DB";
            // 
            // txtDbLog4netPath
            // 
            this.txtDbLog4netPath.Location = new Point(110, 45);
            this.txtDbLog4netPath.Name = "txtDbLog4netPath";
            this.txtDbLog4netPath.Size = new Size(390, 20);
            this.txtDbLog4netPath.TabIndex = 2;
            // 
            // groupOldDb
            // 
            this.groupOldDb.Controls.Add(this.label10);
            this.groupOldDb.Controls.Add(this.txtDbNameArrdb);
            this.groupOldDb.Controls.Add(this.label11);
            this.groupOldDb.Controls.Add(this.txtDbNamePacsdb);
            this.groupOldDb.Location = new Point(299, 291);
            this.groupOldDb.Name = "groupOldDb";
            this.groupOldDb.Size = new Size(515, 50);
            this.groupOldDb.TabIndex = 3;
            this.groupOldDb.TabStop = false;
            this.groupOldDb.Text = "DB cũ (mô hình PACS server cũ)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(15, 22);
            this.label10.Name = "label10";
            this.label10.Size = new Size(41, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "ArrDB";
            // 
            // txtDbNameArrdb
            // 
            this.txtDbNameArrdb.Location = new Point(110, 19);
            this.txtDbNameArrdb.Name = "txtDbNameArrdb";
            this.txtDbNameArrdb.Size = new Size(150, 20);
            this.txtDbNameArrdb.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(275, 22);
            this.label11.Name = "label11";
            this.label11.Size = new Size(49, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "PACSDB";
            // 
            // txtDbNamePacsdb
            // 
            this.txtDbNamePacsdb.Location = new Point(340, 19);
            this.txtDbNamePacsdb.Name = "txtDbNamePacsdb";
            this.txtDbNamePacsdb.Size = new Size(160, 20);
            this.txtDbNamePacsdb.TabIndex = 1;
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
            // Step1_Database
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.groupOldDb);
            this.Controls.Add(this.groupLog4net);
            this.Controls.Add(this.groupPacs);
            this.Controls.Add(this.groupServer);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "Step1_Database";
            this.Text = "PACS Install Tool - RIS.Web Database";
            this.groupServer.ResumeLayout(false);
            this.groupServer.PerformLayout();
            this.groupPacs.ResumeLayout(false);
            this.groupPacs.PerformLayout();
            this.groupLog4net.ResumeLayout(false);
            this.groupLog4net.PerformLayout();
            this.groupOldDb.ResumeLayout(false);
            this.groupOldDb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
