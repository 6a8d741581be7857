using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PacsInstallTool
{
    /// <summary>
    /// Last wizard screen. Its only button ends the whole installer.
    /// </summary>
    public class Finished : Form
    {
        private IContainer components = null;
        private Button btnFinished;

        public Finished()
        {
            InitializeComponent();
        }

      
        private void btnFinished_Click(object sender, EventArgs e)
        {
            // Each page waits in ShowDialog for the page it opened and then closes itself, so closing
            // this last page closes every wizard page below it and ends the program. (Under Mono,
            // Application.Exit ends only the innermost of those loops.)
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
            this.btnFinished = new Button();
            this.SuspendLayout();
            // 
            // btnFinished
            // 
            this.btnFinished.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFinished.Location = new Point(196, 153);
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.Size = new Size(185, 92);
            this.btnFinished.TabIndex = 0;
            this.btnFinished.Text = "Cài đặt hoàn tất";
            this.btnFinished.UseVisualStyleBackColor = true;
            this.btnFinished.Click += new EventHandler(this.btnFinished_Click);
            // 
            // Finished
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 461);
            this.Controls.Add(this.btnFinished);
            this.Name = "Finished";
            this.Text = "Finished";
            this.ResumeLayout(false);
        }
    }
}
