/*
 * Collects nine install paths for the RIS web step: seven data and log folders plus two tool
 * executables. The constructor and the Shown handler copy the current values from the shared
 * HelperModels singleton into the text boxes, and the browse buttons fill those boxes through two
 * dialogs that all buttons share. Next checks that no box is blank, writes the trimmed values back
 * into the singleton, offers to create each missing folder, and requires both tool files to exist
 * before calling FormUtilities.OpenNextModule. Back opens the RIS settings step modally and closes
 * this form once that step returns. The singleton is what carries the values between steps.
 */
using PacsInstallTool.Models;
using System;
using System.Windows.Forms;
using log4net;
using System.Web.Services.Description;
using System.IO;
using System.Data.SqlClient;

namespace PacsInstallTool
{
    public partial class StepN_OtherSetting : Form
    {
        /// <summary>
        /// Logger name used for the step-entry line the constructor writes.
        /// </summary>
        private static string LOGTAG = "OtherSetting";
        /// <summary>
        /// Fills each box only when its HelperModels value is non-null, so null values keep the
        /// designer's empty text. The Shown handler later reassigns every box from the same source,
        /// so the box contents seen by the user come from that handler.
        /// </summary>
        public StepN_OtherSetting()
        {
            InitializeComponent();
            HelperModels helper = HelperModels.GetInstance();
            if (helper.DicomFolder != null)
                txtDicomFolder.Text = helper.DicomFolder;
            if (helper.MediaFolder != null)
                txtMediaFolder.Text = helper.MediaFolder;
            if (helper.TempMediaFolder != null)
                txtTempMedia.Text = helper.TempMediaFolder;
            if (helper.Log4netFolder != null)
                txtLog4net.Text = helper.Log4netFolder;
            if (helper.Path3DFilesFolder != null)
                txtFolder3DPath.Text = helper.Path3DFilesFolder;

            if (helper.UpgradeLogsFolder != null)
                txtFolderUpgradeLogs.Text = helper.UpgradeLogsFolder;

            if (helper.InitialDicomPath != null)
                txtInitialDicomPath.Text = helper.InitialDicomPath;

            if (helper.Tool3DFile != null)
                txt3DFiles.Text = helper.Tool3DFile;

            if (helper.ToolPdfAppPath != null)
                txtPdfAppPath.Text = helper.ToolPdfAppPath;

            // The log line marks entry into this step. It is written on each construction, which
            // includes returning here from a later step that builds a new instance.
            ILog log = LogManager.GetLogger(LOGTAG);
            log.Info("Step 3.5: OtherSetting");
            // GetCurrentStepInfo returns the side-panel HTML with "Other settings" as the current
            // step. DocumentText renders that string directly in the WebBrowser.
            string content = HelperModels.GetInstance().GetCurrentStepInfo("Other settings");
            htmlLblSteps.DocumentText = content;
        }

        /// <summary>
        /// All seven folder buttons share dlgFolderBrowser, so SelectedPath carries over between
        /// them. Only the first click, while the path is still empty, seeds it with SiteCodeFolder.
        /// For example, after picking D:\PACS\Dicom here, the media button next opens at
        /// D:\PACS\Dicom, not at SiteCodeFolder.
        /// </summary>
        private void btnSelectDicomForlder_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            // Cancel or closing the dialog leaves the text box unchanged.
            if (result == DialogResult.OK)
            {
                txtDicomFolder.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern as the Dicom button, writing into the media folder box.
        /// </summary>
        private void btnSelectMediaForlder_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtMediaFolder.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern, writing into the temp media box.
        /// </summary>
        private void btnSelectTempMedia_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtTempMedia.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern, writing into the log4net folder box.
        /// </summary>
        private void btnLog4net_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtLog4net.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern, writing into the 3D path folder box.
        /// </summary>
        private void btnBrowse3DPath_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtFolder3DPath.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern, writing into the upgrade logs box.
        /// </summary>
        private void btnBrowseUpgradeLogs_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtFolderUpgradeLogs.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Same shared-dialog pattern, writing into the InitialDicomPath box.
        /// </summary>
        private void btnBrowseInitialDicom_Click(object sender, EventArgs e)
        {
            if (dlgFolderBrowser.SelectedPath == "")
            {
                dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
                dlgFolderBrowser.SelectedPath = HelperModels.GetInstance().SiteCodeFolder;
            }

            DialogResult result = dlgFolderBrowser.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtInitialDicomPath.Text = dlgFolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Shares dlgOpenFile with the PDF tool button. InitialDirectory is seeded with
        /// SiteCodeFolder only while it is empty, so the first of the two buttons clicked sets it
        /// for both.
        /// </summary>
        private void btn3DFiles_Click(object sender, EventArgs e)
        {
            if (dlgOpenFile.InitialDirectory == "")
            {
                dlgOpenFile.InitialDirectory = HelperModels.GetInstance().SiteCodeFolder;
            }

            // The filter is reassigned on every click, so both buttons list .exe files first and
            // offer an all-files fallback.
            dlgOpenFile.Filter = "Exe Files (.exe)|*.exe|All Files (*.*)|*.*";

            DialogResult result = dlgOpenFile.ShowDialog();
            if (result == DialogResult.OK)
            {
                // FileName holds the full path of the chosen file. That path is later tested with
                // File.Exists on Next.
                txt3DFiles.Text = dlgOpenFile.FileName;
            }
        }

        /// <summary>
        /// Same pattern as the 3D tool button, writing the chosen executable into the PDF tool box.
        /// </summary>
        private void btnBrowsePdfTool_Click(object sender, EventArgs e)
        {
            if (dlgOpenFile.InitialDirectory == "")
            {
                dlgOpenFile.InitialDirectory = HelperModels.GetInstance().SiteCodeFolder;
            }

            dlgOpenFile.Filter = "Exe Files (.exe)|*.exe|All Files (*.*)|*.*";

            DialogResult result = dlgOpenFile.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtPdfAppPath.Text = dlgOpenFile.FileName;
            }
        }

        /// <summary>
        /// Blank checks run in on-screen order and stop at the first empty box. A box holding only
        /// spaces counts as empty because the text is trimmed. Each failing check shows a message,
        /// focuses that box and returns before anything is stored.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            if (txtDicomFolder.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập Dicom folder!");
                txtDicomFolder.Focus();
                return;
            }

            if (txtMediaFolder.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập media folder!");
                txtMediaFolder.Focus();
                return;
            }

            if (txtTempMedia.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập temp media folder!");
                txtTempMedia.Focus();
                return;
            }

            if (txtLog4net.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập log4net folder!");
                txtLog4net.Focus();
                return;
            }

            if (txtFolder3DPath.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập 3D path folder!");
                txtFolder3DPath.Focus();
                return;
            }

            if (txtFolderUpgradeLogs.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập upgrade log folder!");
                txtFolderUpgradeLogs.Focus();
                return;
            }

            if (txtInitialDicomPath.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập InitialDicomPath folder!");
                txtInitialDicomPath.Focus();
                return;
            }

            if (txt3DFiles.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập tool 3D file!");
                txt3DFiles.Focus();
                return;
            }

            if (txtPdfAppPath.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập tool PdfAppPath!");
                txtPdfAppPath.Focus();
                return;
            }

            // Values are stored before any folder or file check, so they stay in HelperModels even
            // when a tool-file check below returns early. The empty checks above test the
            // trimmed text, as stored here.
            HelperModels helper = HelperModels.GetInstance();
            // Trimming here matches the trimming in the checks above, so for example "
            // D:\PACS\Dicom " is stored as "D:\PACS\Dicom". These stored values are what the Shown
            // handler puts back into the boxes.
            helper.DicomFolder = txtDicomFolder.Text.Trim();
            helper.MediaFolder = txtMediaFolder.Text.Trim();
            helper.TempMediaFolder = txtTempMedia.Text.Trim();
            helper.Log4netFolder = txtLog4net.Text.Trim();
            helper.Path3DFilesFolder = txtFolder3DPath.Text.Trim();

            helper.UpgradeLogsFolder = txtFolderUpgradeLogs.Text.Trim();
            helper.InitialDicomPath = txtInitialDicomPath.Text.Trim();
            helper.Tool3DFile = txt3DFiles.Text.Trim();
            helper.ToolPdfAppPath = txtPdfAppPath.Text.Trim();


            // Nếu thư mục dicom chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.DicomFolder)))
            {
                // The prompt does not block the step. On Cancel, or when CreateDirectory throws
                // and its message is shown, the method goes on to the next folder, so a folder can
                // still be missing when the step advances. CreateDirectory also creates any
                // missing parent folders of the path.
                if (MessageBox.Show("Thư mục " + helper.DicomFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.DicomFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục media chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.MediaFolder)))
            {
                // Handled like the Dicom folder; a declined or failed creation does not stop the
                // step.
                if (MessageBox.Show("Thư mục " + helper.MediaFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.MediaFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục temp media chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.TempMediaFolder)))
            {
                if (MessageBox.Show("Thư mục " + helper.TempMediaFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.TempMediaFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục log4net chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.Log4netFolder)))
            {
                // Handled like the Dicom folder, and the same applies to the remaining folders
                // below.
                if (MessageBox.Show("Thư mục " + helper.Log4netFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.Log4netFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục 3D path chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.Path3DFilesFolder)))
            {
                if (MessageBox.Show("Thư mục " + helper.Path3DFilesFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.Path3DFilesFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục upgrade logs chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.UpgradeLogsFolder)))
            {
                if (MessageBox.Show("Thư mục " + helper.UpgradeLogsFolder + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.UpgradeLogsFolder);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu thư mục InitialDicomPath chưa tồn thì hỏi có muốn tạo mới không
            if (!(Directory.Exists(helper.InitialDicomPath)))
            {
                // Last folder prompt; none of the seven folder checks can end the method.
                if (MessageBox.Show("Thư mục " + helper.InitialDicomPath + " chưa tồn tại. Tạo mới thư mục này?", "Cảnh báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    try
                    {
                        Directory.CreateDirectory(helper.InitialDicomPath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Lỗi khi tạo thư mục: " + ex.Message);
                    }
                }
            }

            // Nếu file tool 3D chưa tồn tại thì yêu cầu chọn lại
            if (!(File.Exists(helper.Tool3DFile)))
            {
                // A missing tool file, unlike a missing folder, stops the step. Its path is
                // already stored in HelperModels and focus moves to its box. Pressing Next again
                // repeats all the blank checks and asks again about every folder that is still
                // missing.
                MessageBox.Show("File " + helper.Tool3DFile + " chưa tồn tại. Hãy chọn lại file này!", "Cảnh báo");
                txt3DFiles.Focus();
                return;
            }

            // Nếu file PDF tool chưa tồn tại thì yêu cầu chọn lại
            if (!(File.Exists(helper.ToolPdfAppPath)))
            {
                // Checked only once the 3D tool file exists, and handled the same way.
                MessageBox.Show("File " + helper.ToolPdfAppPath + " chưa tồn tại. Hãy chọn lại file này!", "Cảnh báo");
                txtPdfAppPath.Focus();
                return;
            }

            // Reached only when all nine boxes are non-blank and both tool files exist. Moves on
            // to the next module and passes this form to FormUtilities.
            FormUtilities.OpenNextModule("RIS", "web", this);

        }

        private void btnBackStep_Click(object sender, EventArgs e)
        {
            // Builds a fresh RIS step form each time, so it shows whatever that form loads, not a
            // reused window.
            Step4_RIS_setting stepRIS = new Step4_RIS_setting();
            this.Hide();
            stepRIS.Location = this.Location;
            // Manual start position is needed for the copied Location to be used, which keeps the
            // next window in the same place on screen.
            stepRIS.StartPosition = FormStartPosition.Manual;
            // ShowDialog blocks until the RIS step closes. Only then does this form close, after
            // being hidden the whole time.
            stepRIS.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Runs after the form first appears and reassigns all nine boxes without null checks. A
        /// null HelperModels value sets its TextBox to empty text, so every box matches the
        /// singleton at that moment.
        /// </summary>
        private void Step_N_OtherSetting_Shown(object sender, EventArgs e)
        {
            HelperModels helper = HelperModels.GetInstance();
            txtDicomFolder.Text = helper.DicomFolder;
            txtMediaFolder.Text = helper.MediaFolder;
            txtTempMedia.Text = helper.TempMediaFolder;
            txtLog4net.Text = helper.Log4netFolder;
            txtFolder3DPath.Text = helper.Path3DFilesFolder;

            txtFolderUpgradeLogs.Text = helper.UpgradeLogsFolder;
            txtInitialDicomPath.Text = helper.InitialDicomPath;
            txt3DFiles.Text = helper.Tool3DFile;
            txtPdfAppPath.Text = helper.ToolPdfAppPath;
        }
    }
}
