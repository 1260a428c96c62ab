using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Drawing.Imaging;
using AppCore;
using FileIO;
using ExamFiles;
using RtfExport;
using App.Barcodes;

namespace ExamPractice
{
    partial class MainForm
    {
        private void ApplyLayout()
        {
            this.Size = new Size(1024, 600);

            topButton.Size = new Size(26, 26);
            topButton.Top = 5;
            topButton.Left = this.Width - topButton.Width - topButton.Top;

            shortcutButton.Size = topButton.Size;
            shortcutButton.Top = topButton.Top;
            shortcutButton.Left = topButton.Left - (topButton.Width +2);


            try
            {

                Icon = AppConfig.GetIcon();
                string p = Application.StartupPath + "\\zxrddata\\img\\9l0050.jpg";
                if (File.Exists(p))
                {
                    this.BackgroundImage = (Image)new Bitmap(p);
                    Color c = new FileHelper().GetImagePixel(p, topButton.Left, topButton.Top);
                    if (c != Color.FromArgb(1, 2, 3))
                    {
                        topButton.BackColor = c;
                        shortcutButton.BackColor = c;
                    }
                }
                p = Application.StartupPath + "\\zxrddata\\img\\weixinzxrd.jpg";
                if (File.Exists(p)) { wechatPicture.Image = (Image)new Bitmap(p); }

                p = Application.StartupPath + "\\zxrddata\\img\\updata.png";
                if (File.Exists(p)) { updatePicture.Image = (Image)new Bitmap(p); }

            }
            catch (Exception ep)
            {
                string codeNum = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    codeNum = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "1setpostion", ep.Message, codeNum, AppConfig.GetSubjectCode());
            }



            headerSplit.SplitterDistance = (int)(headerSplit.Height * 0.125);

            mainSplit.SplitterDistance = (int)(mainSplit.Height * 0.952);

            sideSplit.SplitterDistance = (int)(sideSplit.Width * 0.21875);


            titleLabel.Location = new Point(240, 20);
            titleLabel.Size = new Size(715, 60);

            areaLabel.Location = new Point(20, 50);
            schoolLabel.Location = new Point(100, 50);
            int x8y20 = 80;
            schoolNameLabel.Location = new Point(20, x8y20);

            int x2y20 = 3;
            statusLabel.Location = new Point(15, x2y20);
            dateLabel.Location = new Point(100, x2y20);
            helpLabel.Location = new Point((int)(this.Width * 0.4), x2y20);
            percentLabel.Location = new Point((int)(this.Width * 0.62), x2y20);
            serviceLabel.Location = new Point((int)(this.Width * 0.83), x2y20);


            tabSplit.SplitterDistance = (int)(tabSplit.Width * 0.45);
            bottomSplit.SplitterDistance = (int)(bottomSplit.Height * 0.4);

            int x10 = 715, x20 = 0, x30 = 12;
            unitPanel.Size = new Size(x10, 71);
            unitPanel.Location = new Point(x20, 0);

            settingsPanel.Size = new Size(x10, 89);
            settingsPanel.Location = new Point(x20, unitPanel.Top + unitPanel.Height + x30);

            optionPanel.Size = new Size(x10, 65);
            optionPanel.Location = new Point(x20, settingsPanel.Top + settingsPanel.Height + x30);

            examPanel.Size = new Size(x10, 78);
            examPanel.Location = new Point(x20, optionPanel.Top + optionPanel.Height + x30);


            buttonPanel.Size = new Size(x10, 35);
            buttonPanel.Location = new Point(x20, examPanel.Top + examPanel.Height + 3 * x30);


            bottomPanel.Size = examPanel.Size;
            bottomPanel.Location = examPanel.Location;


            searchPanel.Size = new Size(442, 28);
            searchPanel.Location = new Point(3, 29);
            networkLabel.Location = new Point(10, 55);

            int x40 = 135, x50 = 30, x60 = 575;
            saveButton.Size = new Size(x40, x50);
            saveButton.Location = new Point(x60, 3);

            resetButton.Size = saveButton.Size;
            resetButton.Location = new Point(x60, 42);


            examModeButton.Size = new Size(100, x50);
            examModeButton.Location = new Point(8, 30);
            unitButton.Size = examModeButton.Size;
            unitButton.Location = new Point(115, 30);
            modeButton.Size = examModeButton.Size;
            modeButton.Location = new Point(222, 30);
            testButton.Size = examModeButton.Size;
            testButton.Location = new Point(329, 30);



            clearButton.Size = saveButton.Size;
            clearButton.Location = new Point(x60, 30);

            appPathBox.Size = new Size(552, 46);
            appPathBox.Location = new Point(8, 35);

            cancelButton.Size = saveButton.Size;
            cancelButton.Location = saveButton.Location;
            changeAppButton.Size = saveButton.Size;
            changeAppButton.Location = resetButton.Location;

            exitAppButton.Size = saveButton.Size;
            exitAppButton.Location = new Point(x60 - saveButton.Width - 10, 34);

            saveAllButton.Size = saveButton.Size;
            saveAllButton.Location = new Point(x60, 34);

            lastButton.Size = saveButton.Size;
            lastButton.Location = saveButton.Location;

            nextButton.Size = saveButton.Size;
            nextButton.Location = saveButton.Location;

            firstButton.Size = saveButton.Size;
            firstButton.Location = saveButton.Location;

            refreshButton.Size = saveButton.Size;
            refreshButton.Location = saveButton.Location;
            int x9 = 5;
            nextButton.Left = lastButton.Left - (lastButton.Width + x9);  
            firstButton.Left = lastButton.Left - (2*lastButton.Width + 2*x9);
            refreshButton.Left = lastButton.Left - (3*lastButton.Width + 3*x9);


            footerLabel.Location = new Point(modeButton.Left, bottomPanel.Top);
            codeBox.Location = new Point(exitAppButton.Left + exitAppButton.Width - codeBox.Width, footerLabel.Top + 4);
            verLabel.Location = new Point(codeBox.Left - 6 - verLabel.Width, footerLabel.Top + 8);


            connectButton.Location = new Point(saveButton.Left, footerLabel.Top);
            connectButton.Size = saveButton.Size;

            hiddenButton.Location = dateLabel.Location;
            hiddenButton.Visible = false;



            mainSplit2.Height = 187;
            mainSplit2.Width = 750;
            mainSplit2.SplitterDistance = 375;

            passLabel.Location = new Point(10, 150);
            payHintLabel.Location = new Point(196, 150);
            nameLabel.Location = new Point(25, 18);
            accountLabel.Location = new Point(25, 52);
            infoTextBox.Location = new Point(90, 18);
            accountBox.Location = new Point(90, 50);

            infoTextBox.Size = new Size(240, 22);
            accountBox.Size = infoTextBox.Size;
            infoTextBox.ForeColor = Color.FromArgb(225, 225, 225);

            copyrightLabel.Location = new Point(94, 76);


            registerInfoLabel.Location = new Point(25, 106);

            registerButton.Location = new Point(168, 129);
            registerButton.Size = new Size(115, 34);
            agreeCheckBox.Location = new Point(30, 137);
            autoConnectLabel.Location = new Point(48, 135);

             
            schoolLabel.Font = new Font(this.Font.FontFamily, 12f, FontStyle.Regular);
            areaLabel.Font = schoolLabel.Font;
            schoolNameLabel.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            titleLabel.Font = new Font(this.Font.FontFamily, 26f, FontStyle.Bold);

            mainTabs.Font = new Font(this.Font.FontFamily, 11f, FontStyle.Regular);
            for (int x1 = 0; x1 < mainTabs.TabPages.Count; x1++)
            {
                mainTabs.TabPages[x1].Font = new Font(this.Font.FontFamily, 9f, FontStyle.Regular);
            }
            StringBuilder x61 = new StringBuilder();
            x61.Append("1.选中“全真考场模式”时，考生答题过程中，不准看答案，交卷后不能重做。"); x61.Append("\r\n");
            x61.Append("2.不选“全真考场模式”时，答题过程中可以看答案。"); x61.Append("\r\n");
            x61.Append("3.“随机考试”指的是系统随机抽取题目。"); x61.Append("\r\n");
            if(AppConfig.GetAppClass() == 1)
            {
                x61.Append("4.“组卷考试”,学校机房版是作答教师抽取的题目。");
            }
            else
            {
                x61.Append("4.点“次数”可以查看历史成绩报告。");
            }
             
            introText.Text = x61.ToString();


            x61 = new StringBuilder();
            x61.Append("1.难题收藏不会自动收录题目，需要您手动在单元练习或模拟考场中自行收藏。"); x61.Append("\r\n");
            x61.Append("2.这里难题的含义是您认为比较难或者不好掌握的题，与您实际答题对错无关。"); x61.Append("\r\n");
            x61.Append("3.如果同时做多道操作题时，可以在“软件设置”中勾选“含题号”，以免同文件夹出现多个题目素材重名而影响操作。");
            tipsRtf.Text = x61.ToString();




            introRtf.Rtf = new RtfFormatter().TextToRtf(GetHomeIntroText(), "18", "288");
            introText.Height = introSplit.Panel1.Height - introText.Top - 10;


            BarcodeHelper.CenterControl(practiceGrid, gridSplitter.Panel1, "A");
            BarcodeHelper.CenterControl(wechatPicture, bottomSplit.Panel2, "H"); wechatPicture.Left = wechatPicture.Left - 15;

            toolTip.SetToolTip(wechatPicture, "微信扫码，联系人工客服");
            toolTip.SetToolTip(websiteLabel, "进入官方网站，最新资讯，最新软件");
            toolTip.SetToolTip(hotlineLabel, "节假日无休");
            toolTip.SetToolTip(statusLabel, "双击此处可以进入安装文件夹");
            toolTip.SetToolTip(dateLabel, "软件版本：" + Application.ProductVersion);
            toolTip.SetToolTip(updatePicture, "单击此处可以在线升级");
            toolTip.SetToolTip(helpLabel, "告诉您如何用微信或者QQ联系客服");
            toolTip.SetToolTip(qqLabel, "点击用QQ咨询客服。不加好友，可以直接联系");
            toolTip.SetToolTip(serviceLabel, "点击可以学习如何使用微信联系真人客服");
            toolTip.SetToolTip(infoLabel, "双击可以重新下载基本信息文件！");
            toolTip.SetToolTip(searchBox, "双击可以重新下载基本信息文件！");


               
            string xx = Environment.GetEnvironmentVariable("SystemDrive") + "\\ksdata\\";

            toolTip.SetToolTip(keepBackupCheck, "评分报告保存在考生电脑“" + xx + "评分报告”文件夹下" + "\r\n" + "答题文件（仅操作题）保存在“" + xx + "答题备份”文件夹下");
        }
        private void OnUnitToolTipNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex == 0) { e.ToolTipText = "本单元免费使用——请点“开始练习”"; }
        }
        private void OnExamToolTipNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex == 0) { e.ToolTipText = "本考场免费使用——请点“开始考试”"; }
        }

    }
}
