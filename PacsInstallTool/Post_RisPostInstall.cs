/*
 * Step 6 of the wizard shows the step HTML and lets the user open the RIS post-install web page
 * built from SiteDomain. Next stays disabled until that page has been opened once. Next and Back
 * each hide this page, show Post_Testing or Post_LicenseKey modally at the same screen position,
 * and close this page only after that form closes.
 */
using log4net;
using PacsInstallTool.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PacsInstallTool
{
    public class Post_RisPostInstall : System.Windows.Forms.Form
    {
        private static string LOGTAG = "Post_Testing";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private Button btnBackStep;
        private Button btnNextStep;
        private Label label3;
        private Button btnOpenRIS;

        public Post_RisPostInstall()
        {
            InitializeComponent();

            ILog log = LogManager.GetLogger(Post_RisPostInstall.LOGTAG);

            log.Info("Step 6: Post_RisPostInstall");

            string HtmlStepsInfo = HelperModels.GetInstance().GetCurrentStepInfo("Step 6");
            htmlLblSteps.DocumentText = HtmlStepsInfo;
        }



        private void Post_RisPostInstall_Shown(object sender, EventArgs e)
        {
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            Post_Testing Frm = new Post_Testing();
            this.Hide();
            Frm.Location = this.Location;
            // Manual placement makes the new form use the Location copied above instead of its
            // default start position.
            Frm.StartPosition = FormStartPosition.Manual;
            Frm.ShowDialog();
            // Runs only after the child's ShowDialog returns, so the stack of hidden pages unwinds
            // one by one once the last page closes.
            this.Close();
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            Post_LicenseKey Frm = new Post_LicenseKey();
            this.Hide();
            Frm.Location = this.Location;
            Frm.StartPosition = FormStartPosition.Manual;
            Frm.ShowDialog();
            this.Close();
        }

        private void btnOpenRIS_Click(object sender, EventArgs e)
        {
            this.btnNextStep.Enabled = true;
            System.Diagnostics.Process.Start(HelperModels.GetInstance().SiteDomain + "/AdminPages/PostInstall.aspx");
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Post_RisPostInstall));
            this.htmlLblSteps = new WebBrowser();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.label3 = new Label();
            this.btnOpenRIS = new Button();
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
            this.btnNextStep.Enabled = false;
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(313, 36);
            this.label3.MaximumSize = new Size(500, 450);
            this.label3.Name = "label3";
            this.label3.Size = new Size(287, 13);
            this.label3.TabIndex = 74;
            this.label3.Text = "Hãy truy cập RIS admin page để hoàn tất việc cài đặt RIS:";
            // 
            // btnOpenRIS
            // 
            this.btnOpenRIS.Font = new Font("Microsoft Sans Serif", 8.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenRIS.Location = new Point(316, 69);
            this.btnOpenRIS.Name = "btnOpenRIS";
            this.btnOpenRIS.Size = new Size(194, 28);
            this.btnOpenRIS.TabIndex = 78;
            this.btnOpenRIS.Text = "Open RIS post install page..";
            this.btnOpenRIS.UseVisualStyleBackColor = true;
            this.btnOpenRIS.Click += new EventHandler(this.btnOpenRIS_Click);
            // 
            // Post_RisPostInstall
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(901, 507);
            this.Controls.Add(this.btnOpenRIS);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.htmlLblSteps);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.label3);
            this.Name = "Post_RisPostInstall";
            this.Text = "RIS Install Tool - RIS PostInstall.aspx";
            this.Shown += new EventHandler(this.Post_RisPostInstall_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
