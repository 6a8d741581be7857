/*
 * Runs one wizard step: it shows the step's HTML description, then a background worker downloads a
 * license key page from the configured site and takes the text of the element with id lblKey. The
 * completion handler puts that key in the text box and enables the copy and open buttons. Either
 * button enables Next Step, which opens the next form modally at the same spot, then closes this
 * one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.IO;
using System.Windows.Forms;
using HtmlAgilityPack;
using MRG.Controls.UI;
using PacsInstallTool.Models;
using log4net;

namespace PacsInstallTool
{
    public class Post_LicenseKey : Form
    {
        static string LOGTAG = "Post_LicenseKey";

        private IContainer components = null;
        private WebBrowser htmlLblSteps;
        private TextBox txtLicenseKey;
        private Label lblKeyCopied;
        private Button btnOpenMSA;
        private Button btnCopyLicenseKey;
        private Label label8;
        private Label lblProcessing;
        private LoadingCircle loadingCircle1;
        private Button btnNextStep;
        private BackgroundWorker bgWorker;

        /// <summary>
        /// Written by the worker thread and read only in the completion handler, which runs after
        /// DoWork returns.
        /// </summary>
        string licenseKey = "";
        string url = "";


        public Post_LicenseKey()
        {
            // Must run before RunWorkerAsync, because it creates bgWorker and attaches its
            // handlers.
            InitializeComponent();
            LogManager.GetLogger(LOGTAG).Info("Step 5: Post_LicenseKey");

            // Get the Step description
            string msgHtmlBody = HelperModels.GetInstance().GetCurrentStepInfo("Step 5");
            htmlLblSteps.DocumentText = msgHtmlBody;

            // Get the license key from the website
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            url = HelperModels.GetInstance().SiteDomain;
            // WebRequest.Create needs an absolute URI, so SiteDomain must include the scheme.
            Stream objStream = WebRequest.Create(url + "/LicenseKey.aspx").GetResponse().GetResponseStream();

            string pageHtml = string.Empty;

            using (StreamReader reader = new StreamReader(objStream))
            {
                pageHtml = reader.ReadToEnd();
                reader.Close();
            }

            HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
            htmlDocument.LoadHtml(pageHtml);


            HtmlNode htmlNode = htmlDocument.GetElementbyId("lblKey");
            // InnerText keeps any whitespace around the key in the page, and that goes straight
            // into the text box.
            licenseKey = htmlNode.InnerText;

            btnNextStep.Enabled = true;
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            txtLicenseKey.Text = licenseKey;

            btnCopyLicenseKey.Enabled = true;
            btnOpenMSA.Enabled = true;
        }

        private void btnOpenMSA_Click(object sender, EventArgs e)
        {
            btnNextStep.Enabled = true;

            // Only the host part comes from MSAUrl, since the scheme is added here.
            Process.Start("http://" + HelperModels.GetInstance().MSAUrl + "/AdminPages/PartnerMngt.aspx");
        }

        private void btnCopyLicenseKey_Click(object sender, EventArgs e)
        {
            // Copies the text box, not the field, so any edits by the user are what get copied.
            Clipboard.SetText(txtLicenseKey.Text);

            btnNextStep.Enabled = true;
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            Post_RisPostInstall form = new Post_RisPostInstall();

            this.Hide();
            form.Location = this.Location;
            form.StartPosition = FormStartPosition.Manual;
            // ShowDialog blocks until the next form closes, and only then is this form closed.
            form.ShowDialog();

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

        /// <summary>
        /// The three buttons start disabled, and the progress label and spinner start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Post_LicenseKey));
            this.htmlLblSteps = new WebBrowser();
            this.txtLicenseKey = new TextBox();
            this.lblKeyCopied = new Label();
            this.btnOpenMSA = new Button();
            this.btnCopyLicenseKey = new Button();
            this.label8 = new Label();
            this.lblProcessing = new Label();
            this.loadingCircle1 = new LoadingCircle();
            this.btnNextStep = new Button();
            this.bgWorker = new BackgroundWorker();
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
            this.htmlLblSteps.TabIndex = 54;
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.Location = new Point(387, 43);
            this.txtLicenseKey.Multiline = true;
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.Size = new Size(399, 70);
            this.txtLicenseKey.TabIndex = 55;
            // 
            // lblKeyCopied
            // 
            this.lblKeyCopied.AutoSize = true;
            this.lblKeyCopied.ForeColor = Color.Green;
            this.lblKeyCopied.Location = new Point(491, 139);
            this.lblKeyCopied.Name = "lblKeyCopied";
            this.lblKeyCopied.Size = new Size(102, 13);
            this.lblKeyCopied.TabIndex = 56;
            this.lblKeyCopied.Text = "License key copied!";
            this.lblKeyCopied.Visible = false;
            // 
            // btnOpenMSA
            // 
            this.btnOpenMSA.Enabled = false;
            this.btnOpenMSA.Font = new Font("Microsoft Sans Serif", 8.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenMSA.Location = new Point(387, 168);
            this.btnOpenMSA.Name = "btnOpenMSA";
            this.btnOpenMSA.Size = new Size(98, 25);
            this.btnOpenMSA.TabIndex = 58;
            this.btnOpenMSA.Text = "Open MSA";
            this.btnOpenMSA.UseVisualStyleBackColor = true;
            this.btnOpenMSA.Click += new EventHandler(this.btnOpenMSA_Click);
            // 
            // btnCopyLicenseKey
            // 
            this.btnCopyLicenseKey.Enabled = false;
            this.btnCopyLicenseKey.Location = new Point(387, 134);
            this.btnCopyLicenseKey.Name = "btnCopyLicenseKey";
            this.btnCopyLicenseKey.Size = new Size(98, 25);
            this.btnCopyLicenseKey.TabIndex = 57;
            this.btnCopyLicenseKey.Text = "Copy license key";
            this.btnCopyLicenseKey.UseVisualStyleBackColor = true;
            this.btnCopyLicenseKey.Click += new EventHandler(this.btnCopyLicenseKey_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(299, 46);
            this.label8.Name = "label8";
            this.label8.Size = new Size(67, 13);
            this.label8.TabIndex = 59;
            this.label8.Text = "License key:";
            // 
            // lblProcessing
            // 
            this.lblProcessing.AutoSize = true;
            this.lblProcessing.Location = new Point(334, 445);
            this.lblProcessing.Name = "lblProcessing";
            this.lblProcessing.Size = new Size(103, 13);
            this.lblProcessing.TabIndex = 63;
            this.lblProcessing.Text = "Getting license key..";
            this.lblProcessing.Visible = false;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.Color = Color.DarkGray;
            this.loadingCircle1.InnerCircleRadius = 6;
            this.loadingCircle1.Location = new Point(299, 441);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 9;
            this.loadingCircle1.OuterCircleRadius = 7;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new Size(39, 23);
            this.loadingCircle1.SpokeThickness = 4;
            this.loadingCircle1.StylePreset = LoadingCircle.StylePresets.Firefox;
            this.loadingCircle1.TabIndex = 62;
            this.loadingCircle1.Text = "loadingCircle1";
            this.loadingCircle1.Visible = false;
            // 
            // btnNextStep
            // 
            this.btnNextStep.Enabled = false;
            this.btnNextStep.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStep.Image = ((Image)(resources.GetObject("btnNextStep.Image")));
            this.btnNextStep.ImageAlign = ContentAlignment.MiddleRight;
            this.btnNextStep.Location = new Point(700, 437);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new Size(86, 27);
            this.btnNextStep.TabIndex = 60;
            this.btnNextStep.Text = "Next Step";
            this.btnNextStep.TextAlign = ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new EventHandler(this.btnNextStep_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // Post_LicenseKey
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(807, 480);
            this.Controls.Add(this.lblProcessing);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.txtLicenseKey);
            this.Controls.Add(this.lblKeyCopied);
            this.Controls.Add(this.btnOpenMSA);
            this.Controls.Add(this.btnCopyLicenseKey);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.htmlLblSteps);
            this.Name = "Post_LicenseKey";
            this.Text = "RIS Install Tool - Setting license key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
