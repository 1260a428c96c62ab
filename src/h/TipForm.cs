using System;
using System.Drawing;
using System.Windows.Forms;
using AppCore;
using FileIO;

namespace h
{
    /// <summary>
    /// 首次打开操作题文件前的作答提示，“不再提示”写 showinfo.txt
    /// </summary>
    public class TipForm : Form
    {
        private CheckBox chkNoMore = new CheckBox();

        public TipForm()
        {
            Label tip = new Label();
            tip.Location = new Point(20, 20);
            tip.Size = new Size(420, 110);
            tip.Font = new Font("微软雅黑", 11f);
            tip.Text = "作答提示：\r\n1、在考生文件夹中打开题目指定的文件，按题目要求操作。\r\n2、作答完毕后，一定要保存并关闭文件，再点“返回”或交卷评分。\r\n3、不要修改文件名和文件位置，否则不能评分。";
            chkNoMore.Text = "不再提示";
            chkNoMore.Location = new Point(20, 140);
            Button btnOk = new Button();
            btnOk.Text = "知道了";
            btnOk.Location = new Point(340, 138);
            btnOk.Click += BtnOk_Click;
            Controls.Add(tip);
            Controls.Add(chkNoMore);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            Text = "作答提示";
            Icon = AppConfig.GetIcon();
            ClientSize = new Size(460, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (chkNoMore.Checked)
            {
                FileHelper.WriteTextFile(Application.StartupPath + "\\showinfo.txt", "1", "GB2312");
            }
            Close();
        }
    }
}
