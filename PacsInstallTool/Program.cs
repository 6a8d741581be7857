using System;
using System.Windows.Forms;

namespace PacsInstallTool
{
    static class Program
    {
        /// <summary>
        /// The wizard starts at Step 2 (download code). Each page opens the next one as a dialog
        /// and closes when that dialog returns, so this first page ends the message loop last.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Pre_DownloadCode());
        }
    }
}
