/*
 * Collects the MDWorklist service settings on one wizard page and stores them in the shared
 * HelperModels singleton. The constructor pre-fills the boxes from the singleton.
 * btnNextStep_Click checks the fields in order and writes all five values back only after every
 * check passes. It then calls FormUtilities to move on. Back moves to the previous step without
 * writing anything, so edits made on this page are not kept in the model.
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
    /// Wizard page for the MDWorklist Windows service: its service name, DICOM AE title and port,
    /// the longest DICOM string it sends, and whether the accession number stands for the patient
    /// id.
    /// </summary>
    public class MDWorklist_ServiceInfo : Form
    {
        /// <summary>
        /// Logger name for this page; the constructor logs once under it each time the page is
        /// built.
        /// </summary>
        private static string LOGTAG = "MDWorklist_ServiceInfo";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label lblTittle;
        private Label label1;
        private TextBox txtServiceName;
        private Label label2;
        private TextBox txtMyAETitle;
        private Label label3;
        private TextBox txtMyPort;
        private Label label4;
        private TextBox txtMaxDicomStringLength;
        private CheckBox chkUseAccNo4PatientId;
        private Button btnBackStep;
        private Button btnNextStep;

        /// <summary>
        /// InitializeComponent must run first because the boxes filled below are created there. A
        /// null string or a zero number leaves its box empty. For example, a stored port of 0 shows
        /// a blank box, and Next then refuses it until a number is typed.
        /// </summary>
        public MDWorklist_ServiceInfo()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("MDWorklist Service");
            htmlLblSteps.DocumentText = HelperModels.GetInstance().GetCurrentStepInfo("MDWorklist Service");

            HelperModels helperModels = HelperModels.GetInstance();
            if (helperModels.MDWorklist_ServiceName != null)
                txtServiceName.Text = helperModels.MDWorklist_ServiceName;
            if (helperModels.MDWorklist_MyAETitle != null)
                txtMyAETitle.Text = helperModels.MDWorklist_MyAETitle;
            if (helperModels.MDWorklist_MyPort != 0)
                txtMyPort.Text = helperModels.MDWorklist_MyPort.ToString();
            if (helperModels.MDWorklist_MaxDicomStringLength != 0)
                txtMaxDicomStringLength.Text = helperModels.MDWorklist_MaxDicomStringLength.ToString();
            // Copied without a check because a bool has no unset value; a model that was never
            // filled gives an unchecked box.
            chkUseAccNo4PatientId.Checked = helperModels.MDWorklist_UseAccNo4PatientId;
        }

        /// <summary>
        /// Runs the checks top to bottom and stops at the first failure: it shows a message,
        /// focuses that box and returns before any value reaches the model. The model is therefore
        /// never left half updated.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (txtServiceName.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập tên service!");
                txtServiceName.Focus();
                return;
            }
            if (txtMyAETitle.Text.Trim().Equals(""))
            {
                MessageBox.Show("Hãy nhập AE title!");
                txtMyAETitle.Focus();
                return;
            }
            // A value that is not a number is refused like an empty one.
            int myPort;
            // Only the parse is checked. For example, " 104 " gives 104 after Trim, while "abc" or
            // an empty box stops here.
            if (!Int32.TryParse(txtMyPort.Text.Trim(), out myPort))
            {
                MessageBox.Show("Hãy nhập port!");
                txtMyPort.Focus();
                return;
            }
            int maxDicomStringLength;
            if (!Int32.TryParse(txtMaxDicomStringLength.Text.Trim(), out maxDicomStringLength))
            {
                MessageBox.Show("Hãy nhập max Dicom string length!");
                txtMaxDicomStringLength.Focus();
                return;
            }

            // Values are saved trimmed, matching what was validated.
            HelperModels helperModels = HelperModels.GetInstance();
            helperModels.MDWorklist_ServiceName = txtServiceName.Text.Trim();
            helperModels.MDWorklist_MyAETitle = txtMyAETitle.Text.Trim();
            helperModels.MDWorklist_MyPort = myPort;
            helperModels.MDWorklist_MaxDicomStringLength = maxDicomStringLength;
            helperModels.MDWorklist_UseAccNo4PatientId = chkUseAccNo4PatientId.Checked;

            // Saving must happen before this call so the next page reads the new values from the
            // singleton.
            FormUtilities.OpenNextModule("MDWorklist", "service", this);
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            FormUtilities.OpenPreviousModule("MDWorklist", "service", this);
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
        /// Designer layout: TabIndex 0 to 4 runs through the inputs in order, and the button images
        /// come from this form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MDWorklist_ServiceInfo));
            this.htmlLblSteps = new WebBrowser();
            this.lblTittle = new Label();
            this.label1 = new Label();
            this.txtServiceName = new TextBox();
            this.label2 = new Label();
            this.txtMyAETitle = new TextBox();
            this.label3 = new Label();
            this.txtMyPort = new TextBox();
            this.label4 = new Label();
            this.txtMaxDicomStringLength = new TextBox();
            this.chkUseAccNo4PatientId = new CheckBox();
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
            this.lblTittle.Text = "MDWorklist: thông tin service";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(299, 55);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 13);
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
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "AE title";
            // 
            // txtMyAETitle
            // 
            this.txtMyAETitle.Location = new Point(460, 78);
            this.txtMyAETitle.Name = "txtMyAETitle";
            this.txtMyAETitle.Size = new Size(200, 20);
            this.txtMyAETitle.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(299, 107);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Port";
            // 
            // txtMyPort
            // 
            this.txtMyPort.Location = new Point(460, 104);
            this.txtMyPort.Name = "txtMyPort";
            this.txtMyPort.Size = new Size(60, 20);
            this.txtMyPort.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(299, 133);
            this.label4.Name = "label4";
            this.label4.Size = new Size(143, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Max Dicom string length";
            // 
            // txtMaxDicomStringLength
            // 
            this.txtMaxDicomStringLength.Location = new Point(460, 130);
            this.txtMaxDicomStringLength.Name = "txtMaxDicomStringLength";
            this.txtMaxDicomStringLength.Size = new Size(60, 20);
            this.txtMaxDicomStringLength.TabIndex = 3;
            // 
            // chkUseAccNo4PatientId
            // 
            this.chkUseAccNo4PatientId.AutoSize = true;
            this.chkUseAccNo4PatientId.Location = new Point(460, 156);
            this.chkUseAccNo4PatientId.Name = "chkUseAccNo4PatientId";
            this.chkUseAccNo4PatientId.Size = new Size(230, 17);
            this.chkUseAccNo4PatientId.TabIndex = 4;
            this.chkUseAccNo4PatientId.Text = "Use accession number for patient id";
            this.chkUseAccNo4PatientId.UseVisualStyleBackColor = true;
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
            // MDWorklist_ServiceInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 483);
            this.Controls.Add(this.chkUseAccNo4PatientId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMaxDicomStringLength);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMyPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMyAETitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtServiceName);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.lblTittle);
            this.Name = "MDWorklist_ServiceInfo";
            this.Text = "PACS Install Tool - MDWorklist Service";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
