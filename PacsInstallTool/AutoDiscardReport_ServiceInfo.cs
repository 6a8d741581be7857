/*
 * Collects five settings for the AutoDiscardReport service and keeps them in the shared
 * HelperModels instance, which later wizard pages and the install read. The constructor fills the
 * boxes from that instance, so coming back to this page shows what was entered before. Next checks
 * every box in tab order, writes all five values together and moves on through FormUtilities. Back
 * leaves without saving.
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
    /// Wizard page for the AutoDiscardReport Windows service, installed with every RIS.Web: its
    /// service name, the reporting and approving times and the socket it listens on.
    /// </summary>
    public class AutoDiscardReport_ServiceInfo : Form
    {
        /// <summary>
        /// Logger name passed to log4net, so entries from this page can be filtered by it.
        /// </summary>
        private static string LOGTAG = "AutoDiscardReport_ServiceInfo";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private Label label1;
        private TextBox txtServiceName;
        private Label label2;
        private TextBox txtReportingTime;
        private Label label3;
        private TextBox txtApprovingTime;
        private Label label4;
        private TextBox txtSocketIP;
        private Label label5;
        private TextBox txtSocketPort;
        private Button btnBackStep;
        private Button btnNextStep;

        /// <summary>
        /// InitializeComponent has to run first: the controls are null until it creates them, and
        /// the lines below write to them. A stored null or 0 counts as not yet set and leaves the
        /// box empty, so a port saved as 0 comes back blank and must be typed again.
        /// </summary>
        public AutoDiscardReport_ServiceInfo()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("AutoDiscardReport Service");
            htmlLblSteps.DocumentText = HelperModels.GetInstance().GetCurrentStepInfo("AutoDiscardReport Service");

            HelperModels helperModels = HelperModels.GetInstance();
            if (helperModels.AutoDiscardServiceName != null)
                txtServiceName.Text = helperModels.AutoDiscardServiceName;
            if (helperModels.AutoDiscardReportingTime != 0)
                txtReportingTime.Text = helperModels.AutoDiscardReportingTime.ToString();
            if (helperModels.AutoDiscardApprovingTime != 0)
                txtApprovingTime.Text = helperModels.AutoDiscardApprovingTime.ToString();
            if (helperModels.AutoDiscardSocketIP != null)
                txtSocketIP.Text = helperModels.AutoDiscardSocketIP;
            if (helperModels.AutoDiscardSocketPort != 0)
                txtSocketPort.Text = helperModels.AutoDiscardSocketPort.ToString();
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Checks stop at the first bad box: it shows a message, takes the focus and the method
            // returns. HelperModels is written only when all five boxes pass.
            if (txtServiceName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên service!");
                txtServiceName.Focus();
                return;
            }
            // A value that is not a number is refused like an empty one.
            int reportingTime;
            // TryParse takes any Int32, sign included, so "-5" or "100000" passes; no range is
            // checked here.
            if (!Int32.TryParse(txtReportingTime.Text.Trim(), out reportingTime))
            {
                MessageBox.Show("Hãy nhập AutoDiscardReportingTime!");
                txtReportingTime.Focus();
                return;
            }
            int approvingTime;
            if (!Int32.TryParse(txtApprovingTime.Text.Trim(), out approvingTime))
            {
                MessageBox.Show("Hãy nhập AutoDiscardApprovingTime!");
                txtApprovingTime.Focus();
                return;
            }
            if (txtSocketIP.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập socket IP!");
                txtSocketIP.Focus();
                return;
            }
            int socketPort;
            if (!Int32.TryParse(txtSocketPort.Text.Trim(), out socketPort))
            {
                MessageBox.Show("Hãy nhập socket port!");
                txtSocketPort.Focus();
                return;
            }

            HelperModels helperModels = HelperModels.GetInstance();
            helperModels.AutoDiscardServiceName = txtServiceName.Text.Trim();
            helperModels.AutoDiscardReportingTime = reportingTime;
            helperModels.AutoDiscardApprovingTime = approvingTime;
            helperModels.AutoDiscardSocketIP = txtSocketIP.Text.Trim();
            helperModels.AutoDiscardSocketPort = socketPort;

            // The key must match the "AutoDiscardReport" case in FormUtilities.CreateModulePage.
            // This page stays hidden while the next page is shown modally, and is closed once that
            // page returns.
            FormUtilities.OpenNextModule("AutoDiscardReport", "service", this);
        }

        /// <summary>
        /// Edits on this page are not saved here; only Next writes to HelperModels.
        /// </summary>
        private void btnBackStep_Click(object sender, EventArgs e)
        {
            FormUtilities.OpenPreviousModule("AutoDiscardReport", "service", this);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoDiscardReport_ServiceInfo));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.label1 = new Label();
            this.txtServiceName = new TextBox();
            this.label2 = new Label();
            this.txtReportingTime = new TextBox();
            this.label3 = new Label();
            this.txtApprovingTime = new TextBox();
            this.label4 = new Label();
            this.txtSocketIP = new TextBox();
            this.label5 = new Label();
            this.txtSocketPort = new TextBox();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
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
            this.lblTittle.Size = new Size(250, 20);
            this.lblTittle.TabIndex = 18;
            this.lblTittle.Text = "AutoDiscardReport: thông tin service";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(299, 55);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Tên service";
            // 
            // txtServiceName
            // 
            this.txtServiceName.Location = new Point(460, 52);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new Size(200, 20);
            this.txtServiceName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(299, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(140, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "AutoDiscardReportingTime";
            // 
            // txtReportingTime
            // 
            this.txtReportingTime.Location = new Point(460, 78);
            this.txtReportingTime.Name = "txtReportingTime";
            this.txtReportingTime.Size = new Size(60, 20);
            this.txtReportingTime.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(299, 107);
            this.label3.Name = "label3";
            this.label3.Size = new Size(140, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "AutoDiscardApprovingTime";
            // 
            // txtApprovingTime
            // 
            this.txtApprovingTime.Location = new Point(460, 104);
            this.txtApprovingTime.Name = "txtApprovingTime";
            this.txtApprovingTime.Size = new Size(60, 20);
            this.txtApprovingTime.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(299, 133);
            this.label4.Name = "label4";
            this.label4.Size = new Size(52, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Socket IP";
            // 
            // txtSocketIP
            // 
            this.txtSocketIP.Location = new Point(460, 130);
            this.txtSocketIP.Name = "txtSocketIP";
            this.txtSocketIP.Size = new Size(150, 20);
            this.txtSocketIP.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(299, 159);
            this.label5.Name = "label5";
            this.label5.Size = new Size(61, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Socket port";
            // 
            // txtSocketPort
            // 
            this.txtSocketPort.Location = new Point(460, 156);
            this.txtSocketPort.Name = "txtSocketPort";
            this.txtSocketPort.Size = new Size(60, 20);
            this.txtSocketPort.TabIndex = 4;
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
            // AutoDiscardReport_ServiceInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.txtSocketPort);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtSocketIP);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtApprovingTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtReportingTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtServiceName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "AutoDiscardReport_ServiceInfo";
            this.Text = "PACS Install Tool - AutoDiscardReport Service";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
