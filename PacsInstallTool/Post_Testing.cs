using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    /// <summary>
    /// Wizard step 7: the automation test of the RIS login page (TestCases, TestLogin) is run
    /// against the installed site before the wizard finishes.
    /// </summary>
    public class Post_Testing : Form
    {
        private static string LOGTAG = "Post_Testing";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Label label3;
        private Button btnBackStep;
        private Button btnNextStep;

        public Post_Testing()
        {
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 7: Post_Testing");
            htmlLblSteps.DocumentText = HelperModels.GetInstance().GetCurrentStepInfo("Step 7");
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            Finished Frm = new Finished();
            this.Hide();
            Frm.Location = this.Location;
            Frm.StartPosition = FormStartPosition.Manual;
            Frm.ShowDialog();
            this.Close();
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            Post_RisPostInstall Frm = new Post_RisPostInstall();
            this.Hide();
            Frm.Location = this.Location;
            Frm.StartPosition = FormStartPosition.Manual;
            Frm.ShowDialog();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Post_Testing));
            this.htmlLblSteps = new WebBrowser();
            this.label3 = new Label();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.SuspendLayout();
            // 
            // htmlLblSteps
            // 
            this.htmlLblSteps.AllowNavigation = false;
            this.htmlLblSteps.AllowWebBrowserDrop = false;
            this.htmlLblSteps.Location = new Point(22, 24);
            this.htmlLblSteps.MinimumSize = new Size(20, 20);
            this.htmlLblSteps.Name = "htmlLblSteps";
            this.htmlLblSteps.ScrollBarsEnabled = false;
            this.htmlLblSteps.Size = new Size(271, 456);
            this.htmlLblSteps.TabIndex = 76;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(313, 36);
            this.label3.MaximumSize = new Size(500, 450);
            this.label3.Name = "label3";
            this.label3.Size = new Size(480, 26);
            this.label3.TabIndex = 74;
            this.label3.Text = "Hãy chạy automation test (TestLogin) với url trang login RIS, user và password để kiểm tra việc cài đặt.";
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new Point(671, 453);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new Size(86, 27);
            this.btnBackStep.TabIndex = 75;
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
            this.btnNextStep.Location = new Point(763, 453);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new Size(86, 27);
            this.btnNextStep.TabIndex = 77;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new EventHandler(this.btnNextStep_Click);
            // 
            // Post_Testing
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(901, 507);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.label3);
            this.Name = "Post_Testing";
            this.Text = "RIS Install Tool - Automation test";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
