using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppCore;
using DataBackup;
using FileIO;

namespace DataRecovery
{
    /// <summary>
    /// 恢复数据：把 BackupService 备份的答题记录拷回 uksdata
    /// </summary>
    public class RecoveryForm : Form
    {
        private ListBox backupList = new ListBox();
        private List<string> backupDirs = new List<string>();

        public RecoveryForm()
        {
            Text = "恢复数据";
            Icon = AppConfig.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 320);
            Label hint = new Label();
            hint.Location = new Point(15, 12);
            hint.AutoSize = true;
            hint.Text = "请选择要恢复的答题记录备份：";
            backupList.Location = new Point(15, 35);
            backupList.Size = new Size(350, 230);
            string[] dirs = Directory.GetDirectories(new BackupService().GetBackupFolder());
            Array.Sort(dirs);
            Array.Reverse(dirs);
            foreach (string dir in dirs)
            {
                backupDirs.Add(dir);
                backupList.Items.Add(Path.GetFileName(dir));
            }
            Button restore = new Button();
            restore.Text = "恢复数据";
            restore.Location = new Point(85, 278);
            restore.Size = new Size(95, 30);
            restore.Click += RestoreSelected;
            Button close = new Button();
            close.Text = "关闭";
            close.Location = new Point(200, 278);
            close.Size = new Size(95, 30);
            close.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { hint, backupList, restore, close });
            CancelButton = close;
        }

        private void RestoreSelected(object sender, EventArgs e)
        {
            if (backupList.SelectedIndex < 0)
            {
                MessageBox.Show("请先选择一个备份！", Text);
                return;
            }
            if (MessageBox.Show("当前的答题记录将被备份中的记录覆盖。\r\n确实要恢复吗？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            FileHelper.CopyDirectoryTree(backupDirs[backupList.SelectedIndex], AppConfig.GetDataDirectory() + "uksdata");
            MessageBox.Show("已恢复答题记录，重启软件后生效！", Text);
            Close();
        }
    }
}
