/*
 * Shows the settings report built by HelperModels and asks the user to confirm it. It opens no
 * other page: Next and Back only set DialogResult to OK or Cancel and close, so the form that
 * showed it decides what comes next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PacsInstallTool.Models;

namespace PacsInstallTool
{
    public class Post_PreviewInfo : Form
    {
        private IContainer components = null;
        private TextBox txtMessage;
        private Label label1;
        private Button btnBackStep;
        private Button btnNextStep;

        public Post_PreviewInfo()
        {
            InitializeComponent();
        }

        private void Post_PreviewInfo_Load(object sender, EventArgs e)
        {
            string strVarContent = HelperModels.GetInstance().ToStringReport();
            // A multiline TextBox breaks lines only at \r\n, so a report that uses bare \n would
            // otherwise show as one long line.
            strVarContent = strVarContent.Replace("\n", "\r\n");
            txtMessage.Text = strVarContent;
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Post_PreviewInfo));
            this.txtMessage = new TextBox();
            this.label1 = new Label();
            this.btnBackStep = new Button();
            this.btnNextStep = new Button();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new Point(12, 12);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Size = new Size(663, 515);
            this.txtMessage.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 539);
            this.label1.Name = "label1";
            this.label1.Size = new Size(490, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bạn có chắc chắn các thiết lập của mình là chính xác và sẵn sàng chuyển sang bước setup website?";
            // 
            // btnBackStep
            // 
            this.btnBackStep.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBackStep.Image = ((Image)(resources.GetObject("btnBackStep.Image")));
            this.btnBackStep.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBackStep.Location = new Point(471, 562);
            this.btnBackStep.Name = "btnBackStep";
            this.btnBackStep.Size = new Size(86, 27);
            this.btnBackStep.TabIndex = 12;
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
            this.btnNextStep.Location = new Point(563, 562);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new Size(112, 27);
            this.btnNextStep.TabIndex = 11;
            this.btnNextStep.Text = "Yes, install now!";
            this.btnNextStep.TextAlign = ContentAlignment.MiddleLeft;
            this.btnNextStep.UseVisualStyleBackColor = true;
            this.btnNextStep.Click += new EventHandler(this.btnNextStep_Click);
            // 
            // Post_PreviewInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(690, 601);
            this.Controls.Add(this.btnBackStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMessage);
            this.Name = "Post_PreviewInfo";
            this.Text = "Cheking all configs";
            this.Load += new EventHandler(this.Post_PreviewInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
