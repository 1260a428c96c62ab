/*
 * Event handlers and helpers for the main form's buttons, links and check box. They check state
 * read from AppCore.AppConfig (app class, the pcIsReg level of GetPcRecord(), display mode and
 * page index) before opening modal dialogs, showing help text, building a payment QR code or
 * clearing records. UpdateRowStats writes the latest exercise results into a grid row and then
 * calls SelectTabByState, so recording a result also switches the visible tab.
 */
namespace ExamPractice {
    #region Using Directives.
    using System;
    using System.Drawing;

    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Management;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    #endregion using Directives.
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Form {
        //文件开始

        void JoinClassClick(object e, EventArgs o) {
            // Joining a class needs app class 0 or 3 and a pcIsReg of at least 1; every other
            // combination falls through to the refusal message.
            if (AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3) {
                if (AppCore.AppConfig.GetPcRecord().pcIsReg >= 1) {
                    // The exam list is prepared before the class dialog opens, so the dialog sees
                    // current data.
                    PrepareExamList();
                    ExamScore.UserClassInfoForm frm = new ExamScore.UserClassInfoForm();
                    frm.ShowDialog();
                    return;
                }
            }
            MessageBox.Show("家庭单机版正式注册后才可以加入班级！");
        }

        void OpenTeacherDialog(object e, EventArgs o) {
            DataRecovery.RecoveryForm frm = new DataRecovery.RecoveryForm();
            frm.ShowDialog();
        }

        void ClearAnswerRecords(object e, EventArgs o) {
            // The records are backed up before anything is deleted, so a cleared history can still
            // be restored from the backup.
            if (MessageBox.Show("您要清空答题记录吗？", "清空记录", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                new DataBackup.BackupService().BackupData();
                new AppBootstrap.AppInitializer().EnsureDataDirectory();
                // The tmp folder is deleted and recreated, leaving it empty but present, while the
                // two data folders are only cleared.
                string tmpPath = Application.StartupPath + "\\tmp\\";
                FileIO.FileHelper.DeletePath(tmpPath);
                FileIO.FileHelper.EnsureDirectory(tmpPath);
                FileIO.FileHelper.ClearPath(AppCore.AppConfig.GetDataDirectory() + "uksdata\\");
                FileIO.FileHelper.ClearPath("c:\\ksdata");
                MessageBox.Show("已清空答题记录，重启软件后生效！", "清空记录");
                // After the two files in the startup folder are removed, the form closes; the
                // message above tells the user the change takes effect after a restart.
                FileIO.FileHelper.DeletePath(Application.StartupPath + "\\sysexefiletime.txt");
                FileIO.FileHelper.DeletePath(Application.StartupPath + "\\dataSysfiletime.txt");
                Close();
            }
        }

        void OpenModuleSettings(object e, EventArgs o) {
            ExamModuleSettings.ModuleSettingsForm frm = new ExamModuleSettings.ModuleSettingsForm(0);
            frm.ShowDialog();
        }

        void SearchBoxEnter(object e, EventArgs o) {
            // Tag holds the placeholder text and must be non-null. The box is emptied only while
            // it still shows exactly that placeholder, so typed text is kept.
            if (accountBox.Text == accountBox.Tag.ToString()) {
                accountBox.Text = "";
            }
            accountBox.ForeColor = Color.Black;
        }
        void SearchBoxLeave(object e, EventArgs o) {
            // Input that is blank or only whitespace is replaced by the gray placeholder again.
            if (accountBox.Text.Trim() == "") {
                accountBox.Text = accountBox.Tag.ToString();
                accountBox.ForeColor = Color.Gray;
            }
            else {
                accountBox.ForeColor = Color.Black;
            }
        }

        void StartDefaultPractice(object e, EventArgs o) {
            LaunchPracticeWindow(400, bd.ExamMode.BackBZ, -1);
        }
    #region 微信 微信 微信

        void StartModeByType(object e, EventArgs o) {
            // App class 1 opens the window with 300 and ExamMode.BackExam; every other class uses
            // the same call as StartDefaultPractice.
            if (AppCore.AppConfig.GetAppClass() == 1) { LaunchPracticeWindow(300, bd.ExamMode.BackExam, -1); }
            else { LaunchPracticeWindow(400, bd.ExamMode.BackBZ, -1); }
        }

        void LoadPaymentQrCode() {
            string name = new ExamFiles.ExamFilePaths().GetKmdmPath();
            // The first line of the file at the path from GetKmdmPath is read as GB2312. It is
            // passed to dn.StringHelper.faz with the brace delimiters, and the subject code is
            // used if the result is blank.
            string grpbm = FileIO.FileHelper.ReadFirstLine(name, "GB2312");
            string iname = dn.StringHelper.faz(grpbm, "{", "}");
            if (iname.Trim() == "") iname = AppCore.AppConfig.GetSubjectCode();
            string k = new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm);
            // If the digit summary built from pcNumZcm starts with the product code, it replaces
            // iname.
            if (k.IndexOf(AppCore.AppConfig.GetProductCode()) == 0) iname = k;

            string _url = AppCore.AppConfig.GetExamConfig().wxpay;
            // The configured wxpay URL is kept only if one of three host fragments appears after
            // position 0; otherwise a default pay URL carrying iname is used.
            if (_url.ToLower().IndexOf("gallaro.com/")<=0 && _url.ToLower().IndexOf("gallaro.net/") <= 0 && _url.ToLower().IndexOf("obreto.com/") <= 0)
                _url = "http://weixin.gallaro.net/pay.php?iname=" + iname;

            // The code is drawn at size 120 in color #007000, and the hint label is placed 25
            // pixels to the right of the picture.
            logoPicture.Image = new App.Barcodes.BarcodeHelper().CreateColoredQrCode(_url, 120, "#007000");
            payHintLabel.Left = logoPicture.Left + logoPicture.Width + 25;

            payHintLabel.Tag = AppCore.AppConfig.GetHomeUrl() + "Payment/stu/" + iname;
        }

    #endregion 微信

        void OnWeChatHelpClick(object e, EventArgs o)
        {
            ShowWeChatTip();
        }

        void ShowWeChatTip() {
            // App class 1 suppresses this tip. The help-click and tip-click handlers both route
            // here.
            if (AppCore.AppConfig.GetAppClass() == 1) return;
            MessageBox.Show("请扫码关注，\r\n直接打字咨询，\r\n 8:00-22:00 真人回复", "欢迎微信咨询 gallaro66", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        void OnWeChatTipClick(object e, EventArgs o)
        {
            ShowWeChatTip();
        }
        void OnShowPayPanelClick(object e, EventArgs o)
        {
            ShowAboutBox();
        }
        void OnPayInfoClick(object e, EventArgs o)
        {
            ShowPaymentInstructions();
        }
        void OnPayInfoLinkClick(object e, EventArgs o)
        {
            ShowPaymentInstructions();
        }
        void OnPayInfoButtonClick(object e, EventArgs o)
        {
            ShowPaymentInstructions();
        }

        void ShowPaymentInstructions()
        {
            // Three separate click handlers share this text, and like the WeChat tip it is skipped
            // for app class 1.
            if (AppCore.AppConfig.GetAppClass() == 1) return;
            MessageBox.Show("扫码付款，完成后，\r\n\r\n支付宝付款的，授权码会自动显示在您的支付宝上；\r\n\r\n微信付款的，授权码会自动显示在您的微信上；\r\n\r\n不需要你您的个人信息。", "付款结果", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        void ShowAuthCodeQueryHelp(object e, EventArgs o) {
            MessageBox.Show("付款后授权码自动显示在您手机屏幕上。\r\n\r\n如果不小心关了这个手机界面，\r\n\r\n请找到您的订单详情，\r\n\r\n商户单号(商家订单号)可以作为授权码\r\n\r\n", "查询授权码", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        void ShowAuthCodeFillHelp(object e, EventArgs o) {
            MessageBox.Show("授权码是23位数字。\r\n\r\n若您扫码购买后，没注意到授权码，\r\n可以填写商户单号(一般是17或18开\r\n头，请在账单详情中找)。", "如何填写授权码", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        void PreviewQuestions(object e, EventArgs o) {
            string title = "试题预览";
            // Preview requires a pcIsReg of 2 or more, higher than the level needed to join a
            // class; unregistered users are sent to the about tab.
            if (AppCore.AppConfig.GetPcRecord().pcIsReg < 2) {
                MessageBox.Show("软件尚未注册，请您注册！", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                mainTabs.SelectedTab = aboutTab;
                return;
            }
            // Only a non-empty status text shorter than 4 characters counts as a chosen question
            // type. Types flagged by IsSpecialClass are refused whichever button is pressed.
            if (AppCore.AppConfig.GetStatusText() != "" && AppCore.AppConfig.GetStatusText().Length < 4) {
                if (Study.Catalog.QuestionCatalog.IsSpecialClass(AppCore.AppConfig.GetStatusText())) { MessageBox.Show("选择判断题类型数据太多，加载太慢！\r\n我不预览了。", title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information); return; }
                Preview.PagePreviewForm frm = new Preview.PagePreviewForm();
                frm.ShowDialog();
            }
            else {
                MessageBox.Show("请先选一个上面的题目类型！", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        void OnRevealClick(object e, EventArgs o) {
            hiddenButton.Visible = true;
        }
        void OnShowSidePanelClick(object e, EventArgs o) { mainSplit2.Panel2.Visible = true; }
        void OnShowSidePanelLinkClick(object e, EventArgs o) { mainSplit2.Panel2.Visible = true; }

        void MinimizeWindow(object e, EventArgs o) {
            WindowState = FormWindowState.Minimized;
        }

        void OnForceExamModeToggled(object e, EventArgs o) {
            // Unchecking first applies the real-exam style. A red ForeColor marks the mode as
            // forced, and the box is then checked again.
            if (!forceExamModeCheckBox.Checked) {
                ApplyRealExamStyle();
                if (forceExamModeCheckBox.ForeColor == Color.Red) {
                    MessageBox.Show("老师已将模拟考场设置为 强制“全真考场模式”！");
                    forceExamModeCheckBox.Checked = true;
                }
            }
            // The final state is saved as "1" or "0" in GB2312, so the written value always
            // matches the box after any forced re-check.
            string fp = new AppFiles.AppFilePaths().GetExamStylePath();
            string k = "0";
            if (forceExamModeCheckBox.Checked) k = "1";
            FileIO.FileHelper.WriteTextFile(fp, k, "GB2312");
        }

        /// <summary>
        /// 设置答题最后信息
        /// </summary>
        /// <param name="dvHist"></param>
        public void UpdateRowStats(ExerciseSummaries.ExerciseSummary dvHist) {
            // In display mode 0 the practice grid row is PageIndex % 1000 (for example 1002 gives
            // row 2); other modes use PageIndex directly on the exam grid. Out-of-range rows or a
            // grid without a current row are skipped silently.
            if ((int)AppCore.AppConfig.GetDisplayMode() == 0) {
                if (this.practiceGrid.CurrentRow == null)
                    return;
                int a = AppCore.AppConfig.GetPageIndex() % 1000;
                if (a < 0 || a >= practiceGrid.Rows.Count)
                    return;
                practiceGrid.Rows[a].Cells["eLastTime"].Value = dvHist.eLastTime;
                // Scores are rounded to two decimals before display.
                practiceGrid.Rows[a].Cells["eGoodScore"].Value = Math.Round(dvHist.eGoodScore, 2);
                practiceGrid.Rows[a].Cells["eLastScore"].Value = Math.Round(dvHist.eLastScore, 2);
                practiceGrid.Rows[a].Cells["eDoTimes"].Value = dvHist.eDoTimes;
            }
            else {
                if (this.examGrid.CurrentRow == null)
                    return;
                int a = AppCore.AppConfig.GetPageIndex();
                if (a < 0 || a >= examGrid.Rows.Count)
                    return;
                examGrid.Rows[a].Cells["eLastTime"].Value = dvHist.eLastTime;
                examGrid.Rows[a].Cells["eGoodScore"].Value = Math.Round(dvHist.eGoodScore, 2);
                examGrid.Rows[a].Cells["eLastScore"].Value = Math.Round(dvHist.eLastScore, 2);
                examGrid.Rows[a].Cells["eDoTimes"].Value = dvHist.eDoTimes;
            }
            SelectTabByState();
        }

        public void SelectTabByState() {
            if (AppCore.AppConfig.GetDisplayMode() != bd.ExamMode.Setup) {
                // Setup mode leaves the tab unchanged. Below registration level 2, any page index
                // whose value modulo 100 is above 0 goes to the about tab: 5 does, 100 does not.
                if (AppCore.AppConfig.GetPcRecord().pcIsReg < 2 && AppCore.AppConfig.GetPageIndex() % 100 > 0) {
                    mainTabs.SelectedTab = aboutTab;
                    return;
                }
                if ((int)AppCore.AppConfig.GetDisplayMode() == 0) {
                    mainTabs.SelectedTab = firstTabPage;
                }
                else {
                    mainTabs.SelectedTab = examTab;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
