using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Barcodes;
using App.Settings2;
using AppCore;

namespace d
{
    /// <summary>
    /// 关于/客服：版本和联系方式（取自科目设置和aboutus.ini）
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            bx.CacheService papers = AppConfig.GetExamConfig();
            StringBuilder sb = new StringBuilder();
            if (papers != null)
            {
                AddLine(sb, "", papers.subject);
                AddLine(sb, "题库版本：", papers.verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + ")");
            }
            AddLine(sb, "软件版本：", AppConfig.GetProductVersion());
            AddLine(sb, "官方网站：", SettingsService.ReadSetting("sURL1T"));
            AddLine(sb, "客服电话：", SettingsService.ReadSetting("Phone1"));
            AddLine(sb, "电话：", SettingsService.ReadSetting("Phone2"));
            AddLine(sb, "客服QQ：", SettingsService.ReadSetting("sQQ2T"));
            AddLine(sb, "客服微信：", SettingsService.ReadSetting("sWeiXin2T"));
            if (papers != null)
            {
                AddLine(sb, "QQ群：", papers.sQQQun);
            }
            Text = "关于" + AppConfig.GetBrandText() + "考试练习系统";
            Icon = AppConfig.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 260);
            Label info = new Label();
            info.Location = new Point(20, 15);
            info.Size = new Size(340, 190);
            info.Text = sb.ToString();
            Controls.Add(info);
            if (papers != null && !string.IsNullOrEmpty(papers.sWeiXin1gzh))
            {
                PictureBox qr = new PictureBox();
                qr.Location = new Point(375, 15);
                qr.Size = new Size(120, 120);
                qr.Image = new BarcodeHelper().CreateQrCode(papers.sWeiXin1gzh, 120);
                Label qrLabel = new Label();
                qrLabel.Location = new Point(375, 140);
                qrLabel.AutoSize = true;
                qrLabel.Text = "微信扫一扫";
                Controls.Add(qr);
                Controls.Add(qrLabel);
            }
            Button ok = new Button();
            ok.Text = "确定";
            ok.Location = new Point(212, 215);
            ok.Size = new Size(95, 30);
            ok.DialogResult = DialogResult.OK;
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }

        private static void AddLine(StringBuilder sb, string title, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                sb.Append(title + value + "\r\n");
            }
        }
    }
}
