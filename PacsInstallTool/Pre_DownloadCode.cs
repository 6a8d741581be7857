using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    /// <summary>
    /// Step 2: lấy code. Clones the release package with git into the code folder, or takes a
    /// folder that already holds it, and chooses the optional modules. A saved install report can
    /// be loaded to fill every setting at once.
    /// </summary>
    public class Pre_DownloadCode : Form
    {
        private static string LOGTAG = "Pre_DownloadCode";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private GroupBox groupGit;
        private Label label1;
        private TextBox txtGitUrl;
        private Label label2;
        private TextBox txtGitUserName;
        private Label label3;
        private TextBox txtGitPassword;
        private Label label4;
        private TextBox txtCodeFolder;
        private Button btnBrowseCodeFolder;
        private Button btnDownload;
        private Label lblDownloadStatus;
        private GroupBox groupModules;
        private CheckBox chkRIS;
        private CheckBox chkPACS;
        private CheckBox chkMSA;
        private CheckBox chkRISAPI;
        private CheckBox chkMDWorklist;
        private CheckBox chkMDStorage;
        private CheckBox chkCacheManager;
        private Button btnLoadReport;
        private Label lblLoadStatus;
        private Button btnNextStep;
        private FolderBrowserDialog dlgFolderBrowser;
        private OpenFileDialog dlgOpenFile;

        public Pre_DownloadCode()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 2: Download code");
            LoadFromModel();
        }

        /// <summary>
        /// Fills the page from the shared settings, so values entered earlier or loaded from a
        /// report show again.
        /// </summary>
        private void LoadFromModel()
        {
            HelperModels helper = HelperModels.GetInstance();
            htmlLblSteps.DocumentText = helper.GetCurrentStepInfo("Step 2");
            txtGitUrl.Text = helper.GitUrl;
            txtGitUserName.Text = helper.GitUserName;
            txtGitPassword.Text = helper.GitPassword;
            txtCodeFolder.Text = helper.DownloadCodeFolder;
            chkPACS.Checked = helper.InstallPACS;
            chkMSA.Checked = helper.InstallMSA;
            chkRISAPI.Checked = helper.InstallRISAPI;
            chkMDWorklist.Checked = helper.InstallMDWorklist;
            chkMDStorage.Checked = helper.InstallMDStorage;
            chkCacheManager.Checked = helper.InstallCacheManager;
        }

        private void btnBrowseCodeFolder_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtCodeFolder.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Clones the git URL into the code folder. A user name and password, when given, go
        /// into the URL, e.g. https://user:pass@host/repo.git.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (txtGitUrl.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập git URL!");
                txtGitUrl.Focus();
                return;
            }
            if (txtCodeFolder.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy chọn thư mục code!");
                txtCodeFolder.Focus();
                return;
            }

            string url = txtGitUrl.Text.Trim();
            if (!txtGitUserName.Text.Trim().Equals(""))
            {
                UriBuilder builder = new UriBuilder(url);
                builder.UserName = Uri.EscapeDataString(txtGitUserName.Text.Trim());
                builder.Password = Uri.EscapeDataString(txtGitPassword.Text);
                url = builder.Uri.AbsoluteUri;
            }

            ProcessStartInfo startInfo = new ProcessStartInfo("git", "clone \"" + url + "\" \"" + txtCodeFolder.Text.Trim() + "\"");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardError = true;
            try
            {
                Cursor = Cursors.WaitCursor;
                using (Process git = Process.Start(startInfo))
                {
                    string error = git.StandardError.ReadToEnd();
                    git.WaitForExit();
                    if (git.ExitCode == 0)
                    {
                        lblDownloadStatus.ForeColor = Color.Green;
                        lblDownloadStatus.Text = "Download code thành công!";
                    }
                    else
                    {
                        lblDownloadStatus.ForeColor = Color.Red;
                        lblDownloadStatus.Text = "Download code lỗi: " + error.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                lblDownloadStatus.ForeColor = Color.Red;
                lblDownloadStatus.Text = "Download code lỗi: " + ex.Message;
                LogManager.GetLogger(LOGTAG).Fatal("git clone", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads a saved install report (the log Post_Processing writes beside the program).
        /// </summary>
        private void btnLoadReport_Click(object sender, EventArgs e)
        {
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                LoadReport(dlgOpenFile.FileName);
            }
        }

        private void LoadReport(string fileName)
        {
            if (HelperModels.GetInstance().ImportFromFile(File.ReadAllText(fileName)))
            {
                LoadFromModel();
                lblLoadStatus.ForeColor = Color.Green;
                lblLoadStatus.Text = "Đã tải thông tin cài đặt từ " + Path.GetFileName(fileName)
                    + ": site " + HelperModels.GetInstance().SiteName + ", database " + HelperModels.GetInstance().DbNamePacs;
            }
            else
            {
                lblLoadStatus.ForeColor = Color.Red;
                lblLoadStatus.Text = "File " + Path.GetFileName(fileName) + " không đúng định dạng báo cáo cài đặt!";
            }
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            string codeFolder = txtCodeFolder.Text.Trim().TrimEnd('\\', '/');
            if (codeFolder.Equals(""))
            {
                MessageBox.Show("Hãy chọn thư mục code!");
                txtCodeFolder.Focus();
                return;
            }
            if (!Directory.Exists(codeFolder + "\\1-Webs\\RIS.Web"))
            {
                MessageBox.Show("Thư mục " + codeFolder + " không có 1-Webs\\RIS.Web! Hãy download code hoặc chọn lại thư mục.");
                txtCodeFolder.Focus();
                return;
            }

            HelperModels helper = HelperModels.GetInstance();
            helper.GitUrl = txtGitUrl.Text.Trim();
            helper.GitUserName = txtGitUserName.Text.Trim();
            helper.GitPassword = txtGitPassword.Text;
            helper.DownloadCodeFolder = codeFolder;
            helper.SiteCodeFolder = codeFolder + "\\1-Webs\\RIS.Web";
            helper.InstallPACS = chkPACS.Checked;
            helper.InstallMSA = chkMSA.Checked;
            helper.InstallRISAPI = chkRISAPI.Checked;
            helper.InstallMDWorklist = chkMDWorklist.Checked;
            helper.InstallMDStorage = chkMDStorage.Checked;
            helper.InstallCacheManager = chkCacheManager.Checked;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Pre_DownloadCode));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.groupGit = new GroupBox();
            this.label1 = new Label();
            this.txtGitUrl = new TextBox();
            this.label2 = new Label();
            this.txtGitUserName = new TextBox();
            this.label3 = new Label();
            this.txtGitPassword = new TextBox();
            this.label4 = new Label();
            this.txtCodeFolder = new TextBox();
            this.btnBrowseCodeFolder = new Button();
            this.btnDownload = new Button();
            this.lblDownloadStatus = new Label();
            this.groupModules = new GroupBox();
            this.chkRIS = new CheckBox();
            this.chkPACS = new CheckBox();
            this.chkMSA = new CheckBox();
            this.chkRISAPI = new CheckBox();
            this.chkMDWorklist = new CheckBox();
            this.chkMDStorage = new CheckBox();
            this.chkCacheManager = new CheckBox();
            this.btnLoadReport = new Button();
            this.lblLoadStatus = new Label();
            this.btnNextStep = new Button();
            this.dlgFolderBrowser = new FolderBrowserDialog();
            this.dlgOpenFile = new OpenFileDialog();
            this.groupGit.SuspendLayout();
            this.groupModules.SuspendLayout();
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
            this.lblTittle.Size = new Size(211, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "Download code và chọn module";
            // 
            // groupGit
            // 
            this.groupGit.Controls.Add(this.label1);
            this.groupGit.Controls.Add(this.txtGitUrl);
            this.groupGit.Controls.Add(this.label2);
            this.groupGit.Controls.Add(this.txtGitUserName);
            this.groupGit.Controls.Add(this.label3);
            this.groupGit.Controls.Add(this.txtGitPassword);
            this.groupGit.Controls.Add(this.label4);
            this.groupGit.Controls.Add(this.txtCodeFolder);
            this.groupGit.Controls.Add(this.btnBrowseCodeFolder);
            this.groupGit.Controls.Add(this.btnDownload);
            this.groupGit.Controls.Add(this.lblDownloadStatus);
            this.groupGit.Location = new Point(299, 50);
            this.groupGit.Name = "groupGit";
            this.groupGit.Size = new Size(515, 185);
            this.groupGit.TabIndex = 0;
            this.groupGit.TabStop = false;
            this.groupGit.Text = "Git";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(46, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Git URL";
            // 
            // txtGitUrl
            // 
            this.txtGitUrl.Location = new Point(110, 22);
            this.txtGitUrl.Name = "txtGitUrl";
            this.txtGitUrl.Size = new Size(390, 20);
            this.txtGitUrl.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "User name";
            // 
            // txtGitUserName
            // 
            this.txtGitUserName.Location = new Point(110, 48);
            this.txtGitUserName.Name = "txtGitUserName";
            this.txtGitUserName.Size = new Size(150, 20);
            this.txtGitUserName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(275, 51);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Password";
            // 
            // txtGitPassword
            // 
            this.txtGitPassword.Location = new Point(340, 48);
            this.txtGitPassword.Name = "txtGitPassword";
            this.txtGitPassword.PasswordChar = '*';
            this.txtGitPassword.Size = new Size(160, 20);
            this.txtGitPassword.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 77);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Thư mục code";
            // 
            // txtCodeFolder
            // 
            this.txtCodeFolder.Location = new Point(110, 74);
            this.txtCodeFolder.Name = "txtCodeFolder";
            this.txtCodeFolder.Size = new Size(310, 20);
            this.txtCodeFolder.TabIndex = 3;
            // 
            // btnBrowseCodeFolder
            // 
            this.btnBrowseCodeFolder.Location = new Point(426, 72);
            this.btnBrowseCodeFolder.Name = "btnBrowseCodeFolder";
            this.btnBrowseCodeFolder.Size = new Size(74, 23);
            this.btnBrowseCodeFolder.TabIndex = 4;
            this.btnBrowseCodeFolder.Text = "Browse..";
            this.btnBrowseCodeFolder.UseVisualStyleBackColor = true;
            this.btnBrowseCodeFolder.Click += new EventHandler(this.btnBrowseCodeFolder_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new Point(110, 104);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(120, 25);
            this.btnDownload.TabIndex = 5;
            this.btnDownload.Text = "Download code";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            // 
            // lblDownloadStatus
            // 
            this.lblDownloadStatus.Location = new Point(15, 136);
            this.lblDownloadStatus.Name = "lblDownloadStatus";
            this.lblDownloadStatus.Size = new Size(485, 40);
            this.lblDownloadStatus.TabIndex = 14;
            // 
            // groupModules
            // 
            this.groupModules.Controls.Add(this.chkRIS);
            this.groupModules.Controls.Add(this.chkPACS);
            this.groupModules.Controls.Add(this.chkMSA);
            this.groupModules.Controls.Add(this.chkRISAPI);
            this.groupModules.Controls.Add(this.chkMDWorklist);
            this.groupModules.Controls.Add(this.chkMDStorage);
            this.groupModules.Controls.Add(this.chkCacheManager);
            this.groupModules.Location = new Point(299, 245);
            this.groupModules.Name = "groupModules";
            this.groupModules.Size = new Size(515, 100);
            this.groupModules.TabIndex = 1;
            this.groupModules.TabStop = false;
            this.groupModules.Text = "Module cài đặt";
            // 
            // chkRIS
            // 
            this.chkRIS.AutoSize = true;
            this.chkRIS.Checked = true;
            this.chkRIS.CheckState = CheckState.Checked;
            this.chkRIS.Enabled = false;
            this.chkRIS.Location = new Point(18, 22);
            this.chkRIS.Name = "chkRIS";
            this.chkRIS.Size = new Size(68, 17);
            this.chkRIS.TabIndex = 0;
            this.chkRIS.Text = "RIS.Web";
            this.chkRIS.UseVisualStyleBackColor = true;
            // 
            // chkPACS
            // 
            this.chkPACS.AutoSize = true;
            this.chkPACS.Location = new Point(18, 45);
            this.chkPACS.Name = "chkPACS";
            this.chkPACS.Size = new Size(76, 17);
            this.chkPACS.TabIndex = 1;
            this.chkPACS.Text = "PACS.Web";
            this.chkPACS.UseVisualStyleBackColor = true;
            // 
            // chkMSA
            // 
            this.chkMSA.AutoSize = true;
            this.chkMSA.Location = new Point(18, 68);
            this.chkMSA.Name = "chkMSA";
            this.chkMSA.Size = new Size(71, 17);
            this.chkMSA.TabIndex = 2;
            this.chkMSA.Text = "MSA.Web";
            this.chkMSA.UseVisualStyleBackColor = true;
            // 
            // chkRISAPI
            // 
            this.chkRISAPI.AutoSize = true;
            this.chkRISAPI.Location = new Point(170, 22);
            this.chkRISAPI.Name = "chkRISAPI";
            this.chkRISAPI.Size = new Size(85, 17);
            this.chkRISAPI.TabIndex = 3;
            this.chkRISAPI.Text = "RISAPI.Web";
            this.chkRISAPI.UseVisualStyleBackColor = true;
            // 
            // chkMDWorklist
            // 
            this.chkMDWorklist.AutoSize = true;
            this.chkMDWorklist.Location = new Point(170, 45);
            this.chkMDWorklist.Name = "chkMDWorklist";
            this.chkMDWorklist.Size = new Size(79, 17);
            this.chkMDWorklist.TabIndex = 4;
            this.chkMDWorklist.Text = "MDWorklist";
            this.chkMDWorklist.UseVisualStyleBackColor = true;
            // 
            // chkMDStorage
            // 
            this.chkMDStorage.AutoSize = true;
            this.chkMDStorage.Location = new Point(170, 68);
            this.chkMDStorage.Name = "chkMDStorage";
            this.chkMDStorage.Size = new Size(79, 17);
            this.chkMDStorage.TabIndex = 5;
            this.chkMDStorage.Text = "MDStorage";
            this.chkMDStorage.UseVisualStyleBackColor = true;
            // 
            // chkCacheManager
            // 
            this.chkCacheManager.AutoSize = true;
            this.chkCacheManager.Location = new Point(320, 22);
            this.chkCacheManager.Name = "chkCacheManager";
            this.chkCacheManager.Size = new Size(96, 17);
            this.chkCacheManager.TabIndex = 6;
            this.chkCacheManager.Text = "CacheManager";
            this.chkCacheManager.UseVisualStyleBackColor = true;
            // 
            // btnLoadReport
            // 
            this.btnLoadReport.Location = new Point(299, 355);
            this.btnLoadReport.Name = "btnLoadReport";
            this.btnLoadReport.Size = new Size(200, 25);
            this.btnLoadReport.TabIndex = 2;
            this.btnLoadReport.Text = "Tải thông tin từ file báo cáo cài đặt..";
            this.btnLoadReport.UseVisualStyleBackColor = true;
            this.btnLoadReport.Click += new EventHandler(this.btnLoadReport_Click);
            // 
            // lblLoadStatus
            // 
            this.lblLoadStatus.Location = new Point(299, 386);
            this.lblLoadStatus.Name = "lblLoadStatus";
            this.lblLoadStatus.Size = new Size(515, 40);
            this.lblLoadStatus.TabIndex = 15;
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
            // dlgOpenFile
            // 
            this.dlgOpenFile.Filter = "Install log (*.txt)|*.txt|All Files (*.*)|*.*";
            // 
            // Pre_DownloadCode
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.lblLoadStatus);
            this.Controls.Add(this.btnLoadReport);
            this.Controls.Add(this.groupModules);
            this.Controls.Add(this.groupGit);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "Pre_DownloadCode";
            this.Text = "PACS Install Tool - Download code";
            this.groupGit.ResumeLayout(false);
            this.groupGit.PerformLayout();
            this.groupModules.ResumeLayout(false);
            this.groupModules.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
