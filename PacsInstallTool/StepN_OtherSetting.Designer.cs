namespace PacsInstallTool
{
    partial class StepN_OtherSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepN_OtherSetting));
            this.htmlLblSteps = new System.Windows.Forms.WebBrowser();
            this.btnBackStep = new System.Windows.Forms.Button();
            this.btnNextStep = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectMediaForlder = new System.Windows.Forms.Button();
            this.txtMediaFolder = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSelectDicomForlder = new System.Windows.Forms.Button();
            this.txtDicomFolder = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnBrowseInitialDicom = new System.Windows.Forms.Button();
            this.txtInitialDicomPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBrowseUpgradeLogs = new System.Windows.Forms.Button();
            this.txtFolderUpgradeLogs = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowse3DPath = new System.Windows.Forms.Button();
            this.txtFolder3DPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLog4net = new System.Windows.Forms.Button();
            this.txtLog4net = new System.Windows.Forms.TextBox();
            this.lblLog4net = new System.Windows.Forms.Label();
            this.btnSelectTempMedia = new System.Windows.Forms.Button();
            this.txtTempMedia = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn3DFiles = new System.Windows.Forms.Button();
            this.txt3DFiles = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnBrowsePdfTool = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPdfAppPath = new System.Windows.Forms.TextBox();
            this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // htmlLblSteps
            // 
            this.htmlLblSteps.AllowNavigation = false;
            this.htmlLblSteps.AllowWebBrowserDrop = false;
            this.htmlLblSteps.Location = new System.Drawing.Point(12, 12);
            this.htmlLblSteps.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlLblSteps.Name = "htmlLblSteps";
            this.htmlLblSteps.ScrollBarsEnabled = false;
            this.htmlLblSteps.Size = new System.Drawing.Size(271, 456);
            this.htmlLblSteps.TabIndex = 53;
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((System.Drawing.Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new System.Drawing.Point(638, 453);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new System.Drawing.Size(86, 27);
            this.btnBackStep.TabIndex = 70;
            this.btnBackStep.Text = "Back Step";
            this.btnBackStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackStep.UseVisualStyleBackColor = true;
            this.btnBackStep.Click += new System.EventHandler(this.btnBackStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.Image = ((System.Drawing.Image)(resources.GetObject("btnNextStep.Image")));
            this.btnNextStep.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextStep.Location = new System.Drawing.Point(730, 453);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(86, 27);
            this.btnNextStep.TabIndex = 69;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectMediaForlder);
            this.groupBox1.Controls.Add(this.txtMediaFolder);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnSelectDicomForlder);
            this.groupBox1.Controls.Add(this.txtDicomFolder);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(308, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 97);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Main data folders";
            // 
            // btnSelectMediaForlder
            // 
            this.btnSelectMediaForlder.Location = new System.Drawing.Point(460, 59);
            this.btnSelectMediaForlder.Name = "btnSelectMediaForlder";
            this.btnSelectMediaForlder.Size = new System.Drawing.Size(30, 23);
            this.btnSelectMediaForlder.TabIndex = 60;
            this.btnSelectMediaForlder.Text = "...";
            this.btnSelectMediaForlder.UseVisualStyleBackColor = true;
            this.btnSelectMediaForlder.Click += new System.EventHandler(this.btnSelectMediaForlder_Click);
            // 
            // txtMediaFolder
            // 
            this.txtMediaFolder.Location = new System.Drawing.Point(99, 59);
            this.txtMediaFolder.Name = "txtMediaFolder";
            this.txtMediaFolder.Size = new System.Drawing.Size(351, 20);
            this.txtMediaFolder.TabIndex = 59;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 61;
            this.label7.Text = "Media folder";
            // 
            // btnSelectDicomForlder
            // 
            this.btnSelectDicomForlder.Location = new System.Drawing.Point(460, 26);
            this.btnSelectDicomForlder.Name = "btnSelectDicomForlder";
            this.btnSelectDicomForlder.Size = new System.Drawing.Size(30, 23);
            this.btnSelectDicomForlder.TabIndex = 27;
            this.btnSelectDicomForlder.Text = "...";
            this.btnSelectDicomForlder.UseVisualStyleBackColor = true;
            this.btnSelectDicomForlder.Click += new System.EventHandler(this.btnSelectDicomForlder_Click);
            // 
            // txtDicomFolder
            // 
            this.txtDicomFolder.Location = new System.Drawing.Point(99, 28);
            this.txtDicomFolder.Name = "txtDicomFolder";
            this.txtDicomFolder.Size = new System.Drawing.Size(351, 20);
            this.txtDicomFolder.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Dicom folder";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnBrowseInitialDicom);
            this.groupBox2.Controls.Add(this.txtInitialDicomPath);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnBrowseUpgradeLogs);
            this.groupBox2.Controls.Add(this.txtFolderUpgradeLogs);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnBrowse3DPath);
            this.groupBox2.Controls.Add(this.txtFolder3DPath);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnLog4net);
            this.groupBox2.Controls.Add(this.txtLog4net);
            this.groupBox2.Controls.Add(this.lblLog4net);
            this.groupBox2.Controls.Add(this.btnSelectTempMedia);
            this.groupBox2.Controls.Add(this.txtTempMedia);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new System.Drawing.Point(308, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(505, 194);
            this.groupBox2.TabIndex = 72;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Other folders";
            // 
            // btnBrowseInitialDicom
            // 
            this.btnBrowseInitialDicom.Location = new System.Drawing.Point(459, 154);
            this.btnBrowseInitialDicom.Name = "btnBrowseInitialDicom";
            this.btnBrowseInitialDicom.Size = new System.Drawing.Size(30, 23);
            this.btnBrowseInitialDicom.TabIndex = 85;
            this.btnBrowseInitialDicom.Text = "...";
            this.btnBrowseInitialDicom.UseVisualStyleBackColor = true;
            this.btnBrowseInitialDicom.Click += new System.EventHandler(this.btnBrowseInitialDicom_Click);
            // 
            // txtInitialDicomPath
            // 
            this.txtInitialDicomPath.Location = new System.Drawing.Point(98, 156);
            this.txtInitialDicomPath.Name = "txtInitialDicomPath";
            this.txtInitialDicomPath.Size = new System.Drawing.Size(352, 20);
            this.txtInitialDicomPath.TabIndex = 84;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 86;
            this.label3.Text = "InitialDicomPath";
            // 
            // btnBrowseUpgradeLogs
            // 
            this.btnBrowseUpgradeLogs.Location = new System.Drawing.Point(459, 123);
            this.btnBrowseUpgradeLogs.Name = "btnBrowseUpgradeLogs";
            this.btnBrowseUpgradeLogs.Size = new System.Drawing.Size(30, 23);
            this.btnBrowseUpgradeLogs.TabIndex = 82;
            this.btnBrowseUpgradeLogs.Text = "...";
            this.btnBrowseUpgradeLogs.UseVisualStyleBackColor = true;
            this.btnBrowseUpgradeLogs.Click += new System.EventHandler(this.btnBrowseUpgradeLogs_Click);
            // 
            // txtFolderUpgradeLogs
            // 
            this.txtFolderUpgradeLogs.Location = new System.Drawing.Point(98, 125);
            this.txtFolderUpgradeLogs.Name = "txtFolderUpgradeLogs";
            this.txtFolderUpgradeLogs.Size = new System.Drawing.Size(352, 20);
            this.txtFolderUpgradeLogs.TabIndex = 81;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 83;
            this.label2.Text = "Upgrade logs";
            // 
            // btnBrowse3DPath
            // 
            this.btnBrowse3DPath.Location = new System.Drawing.Point(459, 92);
            this.btnBrowse3DPath.Name = "btnBrowse3DPath";
            this.btnBrowse3DPath.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse3DPath.TabIndex = 79;
            this.btnBrowse3DPath.Text = "...";
            this.btnBrowse3DPath.UseVisualStyleBackColor = true;
            this.btnBrowse3DPath.Click += new System.EventHandler(this.btnBrowse3DPath_Click);
            // 
            // txtFolder3DPath
            // 
            this.txtFolder3DPath.Location = new System.Drawing.Point(98, 94);
            this.txtFolder3DPath.Name = "txtFolder3DPath";
            this.txtFolder3DPath.Size = new System.Drawing.Size(352, 20);
            this.txtFolder3DPath.TabIndex = 78;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 80;
            this.label1.Text = "Temp 3DPath";
            // 
            // btnLog4net
            // 
            this.btnLog4net.Location = new System.Drawing.Point(460, 60);
            this.btnLog4net.Name = "btnLog4net";
            this.btnLog4net.Size = new System.Drawing.Size(30, 23);
            this.btnLog4net.TabIndex = 77;
            this.btnLog4net.Text = "...";
            this.btnLog4net.UseVisualStyleBackColor = true;
            this.btnLog4net.Click += new System.EventHandler(this.btnLog4net_Click);
            // 
            // txtLog4net
            // 
            this.txtLog4net.Location = new System.Drawing.Point(99, 62);
            this.txtLog4net.Name = "txtLog4net";
            this.txtLog4net.Size = new System.Drawing.Size(352, 20);
            this.txtLog4net.TabIndex = 76;
            // 
            // lblLog4net
            // 
            this.lblLog4net.AutoSize = true;
            this.lblLog4net.Location = new System.Drawing.Point(16, 65);
            this.lblLog4net.Name = "lblLog4net";
            this.lblLog4net.Size = new System.Drawing.Size(75, 13);
            this.lblLog4net.TabIndex = 75;
            this.lblLog4net.Text = "Log4net folder";
            // 
            // btnSelectTempMedia
            // 
            this.btnSelectTempMedia.Location = new System.Drawing.Point(459, 28);
            this.btnSelectTempMedia.Name = "btnSelectTempMedia";
            this.btnSelectTempMedia.Size = new System.Drawing.Size(30, 23);
            this.btnSelectTempMedia.TabIndex = 73;
            this.btnSelectTempMedia.Text = "...";
            this.btnSelectTempMedia.UseVisualStyleBackColor = true;
            this.btnSelectTempMedia.Click += new System.EventHandler(this.btnSelectTempMedia_Click);
            // 
            // txtTempMedia
            // 
            this.txtTempMedia.Location = new System.Drawing.Point(98, 30);
            this.txtTempMedia.Name = "txtTempMedia";
            this.txtTempMedia.Size = new System.Drawing.Size(352, 20);
            this.txtTempMedia.TabIndex = 72;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 13);
            this.label10.TabIndex = 74;
            this.label10.Text = "Temp media";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn3DFiles);
            this.groupBox3.Controls.Add(this.txt3DFiles);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.btnBrowsePdfTool);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtPdfAppPath);
            this.groupBox3.Location = new System.Drawing.Point(308, 321);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(505, 117);
            this.groupBox3.TabIndex = 73;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tools";
            // 
            // btn3DFiles
            // 
            this.btn3DFiles.Location = new System.Drawing.Point(459, 22);
            this.btn3DFiles.Name = "btn3DFiles";
            this.btn3DFiles.Size = new System.Drawing.Size(30, 23);
            this.btn3DFiles.TabIndex = 86;
            this.btn3DFiles.Text = "...";
            this.btn3DFiles.UseVisualStyleBackColor = true;
            this.btn3DFiles.Click += new System.EventHandler(this.btn3DFiles_Click);
            // 
            // txt3DFiles
            // 
            this.txt3DFiles.Location = new System.Drawing.Point(98, 24);
            this.txt3DFiles.Name = "txt3DFiles";
            this.txt3DFiles.Size = new System.Drawing.Size(351, 20);
            this.txt3DFiles.TabIndex = 85;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(101, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 84;
            this.label6.Text = "(wkhtmltopdf.exe)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(101, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(132, 13);
            this.label4.TabIndex = 84;
            this.label4.Text = "(mscTestContourFilter.exe)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 13);
            this.label12.TabIndex = 84;
            this.label12.Text = "3DFilePath";
            // 
            // btnBrowsePdfTool
            // 
            this.btnBrowsePdfTool.Location = new System.Drawing.Point(460, 68);
            this.btnBrowsePdfTool.Name = "btnBrowsePdfTool";
            this.btnBrowsePdfTool.Size = new System.Drawing.Size(30, 23);
            this.btnBrowsePdfTool.TabIndex = 81;
            this.btnBrowsePdfTool.Text = "...";
            this.btnBrowsePdfTool.UseVisualStyleBackColor = true;
            this.btnBrowsePdfTool.Click += new System.EventHandler(this.btnBrowsePdfTool_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 83;
            this.label9.Text = "PDFAppPath";
            // 
            // txtPdfAppPath
            // 
            this.txtPdfAppPath.Location = new System.Drawing.Point(98, 70);
            this.txtPdfAppPath.Name = "txtPdfAppPath";
            this.txtPdfAppPath.Size = new System.Drawing.Size(351, 20);
            this.txtPdfAppPath.TabIndex = 82;
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.FileName = "openFileDialog1";
            // 
            // StepN_OtherSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 501);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Name = "Step_N_OtherSetting";
            this.Text = "PACS Install Tool - RIS.Web Other setting";
            this.Shown += new System.EventHandler(this.Step_N_OtherSetting_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.WebBrowser htmlLblSteps;
        private System.Windows.Forms.Button btnBackStep;
        private System.Windows.Forms.Button btnNextStep;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSelectMediaForlder;
        private System.Windows.Forms.TextBox txtMediaFolder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSelectDicomForlder;
        private System.Windows.Forms.TextBox txtDicomFolder;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnBrowseInitialDicom;
        private System.Windows.Forms.TextBox txtInitialDicomPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnBrowseUpgradeLogs;
        private System.Windows.Forms.TextBox txtFolderUpgradeLogs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBrowse3DPath;
        private System.Windows.Forms.TextBox txtFolder3DPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLog4net;
        private System.Windows.Forms.TextBox txtLog4net;
        private System.Windows.Forms.Label lblLog4net;
        private System.Windows.Forms.Button btnSelectTempMedia;
        private System.Windows.Forms.TextBox txtTempMedia;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn3DFiles;
        private System.Windows.Forms.TextBox txt3DFiles;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnBrowsePdfTool;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPdfAppPath;
        private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
    }
}
