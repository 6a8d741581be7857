namespace PacsInstallTool
{
    partial class Step0_SiteInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step0_SiteInfo));
            this.txtMSADomain = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblFilePathWebsite = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbUseLog4net = new System.Windows.Forms.CheckBox();
            this.radMSATest = new System.Windows.Forms.RadioButton();
            this.radMSAReal = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radCloud = new System.Windows.Forms.RadioButton();
            this.radLocalServer = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTittle = new System.Windows.Forms.Label();
            this.btnNextStep = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.htmlLblSteps = new System.Windows.Forms.WebBrowser();
            this.chkNewPACSRIS = new System.Windows.Forms.CheckBox();
            this.lblWebsiteFolder = new System.Windows.Forms.Label();
            this.btnBackStep = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.comboBoxIpAddress = new System.Windows.Forms.ComboBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.comboBoxBindingProtocol = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMSADomain
            // 
            this.txtMSADomain.Location = new System.Drawing.Point(423, 190);
            this.txtMSADomain.Name = "txtMSADomain";
            this.txtMSADomain.Size = new System.Drawing.Size(182, 20);
            this.txtMSADomain.TabIndex = 3;
            this.txtMSADomain.Text = "alpha.example";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(348, 193);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Domain MSA";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(423, 78);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(182, 20);
            this.txtDomain.TabIndex = 1;
            this.txtDomain.Leave += new System.EventHandler(this.txtDomain_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(374, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Domain";
            // 
            // lblFilePathWebsite
            // 
            this.lblFilePathWebsite.AutoSize = true;
            this.lblFilePathWebsite.Location = new System.Drawing.Point(340, 286);
            this.lblFilePathWebsite.Name = "lblFilePathWebsite";
            this.lblFilePathWebsite.Size = new System.Drawing.Size(78, 13);
            this.lblFilePathWebsite.TabIndex = 24;
            this.lblFilePathWebsite.Text = "Website folder:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radMSATest);
            this.panel2.Controls.Add(this.radMSAReal);
            this.panel2.Location = new System.Drawing.Point(423, 216);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(105, 54);
            this.panel2.TabIndex = 5;
            // 
            // cbUseLog4net
            // 
            this.cbUseLog4net.AutoSize = true;
            this.cbUseLog4net.Checked = true;
            this.cbUseLog4net.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseLog4net.Location = new System.Drawing.Point(574, 139);
            this.cbUseLog4net.Name = "cbUseLog4net";
            this.cbUseLog4net.Size = new System.Drawing.Size(108, 17);
            this.cbUseLog4net.TabIndex = 3;
            this.cbUseLog4net.Text = "Sử dụng Log4net";
            this.cbUseLog4net.UseVisualStyleBackColor = true;
            // 
            // radMSATest
            // 
            this.radMSATest.AutoSize = true;
            this.radMSATest.Location = new System.Drawing.Point(0, 33);
            this.radMSATest.Name = "radMSATest";
            this.radMSATest.Size = new System.Drawing.Size(68, 17);
            this.radMSATest.TabIndex = 1;
            this.radMSATest.Text = "MSA test";
            this.radMSATest.UseVisualStyleBackColor = true;
            // 
            // radMSAReal
            // 
            this.radMSAReal.AutoSize = true;
            this.radMSAReal.Checked = true;
            this.radMSAReal.Location = new System.Drawing.Point(0, 10);
            this.radMSAReal.Name = "radMSAReal";
            this.radMSAReal.Size = new System.Drawing.Size(95, 17);
            this.radMSAReal.TabIndex = 0;
            this.radMSAReal.TabStop = true;
            this.radMSAReal.Text = "MSA chạy thật";
            this.radMSAReal.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radCloud);
            this.panel1.Controls.Add(this.radLocalServer);
            this.panel1.Location = new System.Drawing.Point(423, 130);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(105, 51);
            this.panel1.TabIndex = 3;
            // 
            // radCloud
            // 
            this.radCloud.AutoSize = true;
            this.radCloud.Location = new System.Drawing.Point(2, 31);
            this.radCloud.Name = "radCloud";
            this.radCloud.Size = new System.Drawing.Size(84, 17);
            this.radCloud.TabIndex = 1;
            this.radCloud.Text = "Cloud server";
            this.radCloud.UseVisualStyleBackColor = true;
            this.radCloud.CheckedChanged += new System.EventHandler(this.radCloud_CheckedChanged);
            // 
            // radLocalServer
            // 
            this.radLocalServer.AutoSize = true;
            this.radLocalServer.Checked = true;
            this.radLocalServer.Location = new System.Drawing.Point(2, 8);
            this.radLocalServer.Name = "radLocalServer";
            this.radLocalServer.Size = new System.Drawing.Size(83, 17);
            this.radLocalServer.TabIndex = 0;
            this.radLocalServer.TabStop = true;
            this.radLocalServer.Text = "Local server";
            this.radLocalServer.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(329, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Loại MSA server";
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new System.Drawing.Point(423, 52);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new System.Drawing.Size(317, 20);
            this.txtSiteName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(358, 138);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Loại server";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(372, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Tên site";
            // 
            // lblTittle
            // 
            this.lblTittle.AutoSize = true;
            this.lblTittle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTittle.Location = new System.Drawing.Point(295, 18);
            this.lblTittle.Name = "lblTittle";
            this.lblTittle.Size = new System.Drawing.Size(251, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "RIS.Web: thông tin chung của site";
            // 
            // btnNextStep
            // 
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.Image = ((System.Drawing.Image)(resources.GetObject("btnNextStep.Image")));
            this.btnNextStep.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextStep.Location = new System.Drawing.Point(728, 441);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(86, 27);
            this.btnNextStep.TabIndex = 8;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(611, 193);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(129, 13);
            this.label8.TabIndex = 39;
            this.label8.Text = "Example: beta.example or alpha.example";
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
            this.htmlLblSteps.TabIndex = 52;
            // 
            // chkNewPACSRIS
            // 
            this.chkNewPACSRIS.AutoSize = true;
            this.chkNewPACSRIS.Checked = true;
            this.chkNewPACSRIS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNewPACSRIS.Location = new System.Drawing.Point(423, 109);
            this.chkNewPACSRIS.Name = "chkNewPACSRIS";
            this.chkNewPACSRIS.Size = new System.Drawing.Size(160, 17);
            this.chkNewPACSRIS.TabIndex = 2;
            this.chkNewPACSRIS.Text = "Là mô hình PACS server mới";
            this.chkNewPACSRIS.UseVisualStyleBackColor = true;
            // 
            // lblWebsiteFolder
            // 
            this.lblWebsiteFolder.AutoSize = true;
            this.lblWebsiteFolder.Location = new System.Drawing.Point(424, 286);
            this.lblWebsiteFolder.Name = "lblWebsiteFolder";
            this.lblWebsiteFolder.Size = new System.Drawing.Size(0, 13);
            this.lblWebsiteFolder.TabIndex = 6;
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((System.Drawing.Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new System.Drawing.Point(636, 441);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new System.Drawing.Size(86, 27);
            this.btnBackStep.TabIndex = 7;
            this.btnBackStep.Text = "Back Step";
            this.btnBackStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackStep.UseVisualStyleBackColor = true;
            this.btnBackStep.Click += new System.EventHandler(this.btnBackStep_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtHostName);
            this.groupBox2.Controls.Add(this.comboBoxIpAddress);
            this.groupBox2.Controls.Add(this.txtPort);
            this.groupBox2.Controls.Add(this.comboBoxBindingProtocol);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(321, 302);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 117);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Binding";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(10, 82);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(247, 20);
            this.txtHostName.TabIndex = 3;
            // 
            // comboBoxIpAddress
            // 
            this.comboBoxIpAddress.FormattingEnabled = true;
            this.comboBoxIpAddress.Location = new System.Drawing.Point(109, 33);
            this.comboBoxIpAddress.Name = "comboBoxIpAddress";
            this.comboBoxIpAddress.Size = new System.Drawing.Size(208, 21);
            this.comboBoxIpAddress.TabIndex = 1;
            this.comboBoxIpAddress.Text = "All Unassigned";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(335, 33);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(69, 20);
            this.txtPort.TabIndex = 2;
            this.txtPort.Text = "443";
            // 
            // comboBoxBindingProtocol
            // 
            this.comboBoxBindingProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBindingProtocol.FormattingEnabled = true;
            this.comboBoxBindingProtocol.Items.AddRange(new object[] {
            "http",
            "https"});
            this.comboBoxBindingProtocol.Location = new System.Drawing.Point(10, 32);
            this.comboBoxBindingProtocol.Name = "comboBoxBindingProtocol";
            this.comboBoxBindingProtocol.Size = new System.Drawing.Size(82, 21);
            this.comboBoxBindingProtocol.TabIndex = 0;
            this.comboBoxBindingProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxBindingProtocol_SelectedIndexChanged);
            this.comboBoxBindingProtocol.Leave += new System.EventHandler(this.comboBoxBindingProtocol_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 13);
            this.label7.TabIndex = 37;
            this.label7.Text = "Host name/Binding IP:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(332, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Port:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(106, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 35;
            this.label10.Text = "IP address:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Type:";
            // 
            // Step0_SiteInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 483);
            this.Controls.Add(this.cbUseLog4net);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.chkNewPACSRIS);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.txtMSADomain);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblWebsiteFolder);
            this.Controls.Add(this.lblFilePathWebsite);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTittle);
            this.Name = "Step0_SiteInfo";
            this.Text = "PACS Install Tool - RIS.Web Site Info";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtMSADomain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFilePathWebsite;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radMSATest;
        private System.Windows.Forms.RadioButton radMSAReal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radCloud;
        private System.Windows.Forms.RadioButton radLocalServer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSiteName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTittle;
        private System.Windows.Forms.Button btnNextStep;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.WebBrowser htmlLblSteps;
        private System.Windows.Forms.CheckBox chkNewPACSRIS;
        private System.Windows.Forms.Label lblWebsiteFolder;
        private System.Windows.Forms.Button btnBackStep;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.ComboBox comboBoxIpAddress;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.ComboBox comboBoxBindingProtocol;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cbUseLog4net;
    }
}
