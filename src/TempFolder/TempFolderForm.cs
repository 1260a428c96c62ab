using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppCore;
using FileIO;

namespace TempFolder
{
    /// <summary>
    /// 数据文件夹设置：ksappdatapath.ini 中的文件夹下建 sydalin 存放答题记录，空则用用户应用数据文件夹
    /// </summary>
    public class TempFolderForm : Form
    {
        private string iniPath = Application.StartupPath + "\\ksappdatapath.ini";
        private TextBox pathBox = new TextBox();

        public TempFolderForm()
        {
            Text = "数据文件夹设置";
            Icon = AppConfig.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(470, 150);
            Label current = new Label();
            current.Location = new Point(15, 12);
            current.Size = new Size(440, 36);
            current.Text = "当前数据文件夹：" + AppConfig.GetDataDirectory();
            Label hint = new Label();
            hint.Location = new Point(15, 52);
            hint.AutoSize = true;
            hint.Text = "新的数据文件夹（空为默认）：";
            pathBox.Location = new Point(15, 74);
            pathBox.Size = new Size(360, 23);
            pathBox.Text = FileHelper.ReadFirstLine(iniPath, "GB2312");
            Button browse = new Button();
            browse.Text = "浏览";
            browse.Location = new Point(385, 72);
            browse.Size = new Size(70, 27);
            browse.Click += BrowseFolder;
            Button save = new Button();
            save.Text = "保存";
            save.Location = new Point(130, 110);
            save.Size = new Size(95, 30);
            save.Click += SaveFolder;
            Button close = new Button();
            close.Text = "关闭";
            close.Location = new Point(245, 110);
            close.Size = new Size(95, 30);
            close.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { current, hint, pathBox, browse, save, close });
            CancelButton = close;
        }

        private void BrowseFolder(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择数据文件夹：";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                pathBox.Text = dialog.SelectedPath;
            }
        }

        private void SaveFolder(object sender, EventArgs e)
        {
            string path = pathBox.Text.Trim();
            if (path != "" && !Directory.Exists(path))
            {
                MessageBox.Show("文件夹不存在！", Text);
                return;
            }
            FileHelper.WriteTextFile(iniPath, path, "GB2312");
            MessageBox.Show("已成功保存，重启软件后生效。", Text);
            Close();
        }
    }
}
