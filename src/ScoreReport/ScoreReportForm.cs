using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Exam.Config;
using App.Exam2;
using App.Settings2;
using AppBootstrap;
using AppCore;
using ExamPractice;
using ExamSubmission;
using Grading;
using RtfExport;

namespace ScoreReport
{
    /// <summary>
    /// 交卷评分：逐题评分，保存并上传成绩，显示评分报告；“查看试题”置状态"backques"
    /// </summary>
    public class ScoreReportForm : Form
    {
        private Form examForm;
        private MainForm mainForm;
        private bool noReport;
        private bool finished;

        public ScoreReportForm(Form examForm, MainForm mainForm)
        {
            this.examForm = examForm;
            this.mainForm = mainForm;
            bool regrade = AppConfig.GetIsDebug();
            double total = 0;
            double full = 0;
            StringBuilder report = new StringBuilder();
            for (int i = 0; i < AppConfig.GetQuestions().Count; i++)
            {
                AppConfig.SetQuestionIndex(i);
                ExamSettings q = new ScoreGrader().ScoreQuestion(AppConfig.GetQuestions()[i]);
                AppConfig.GetQuestions()[i] = q;
                total += q.GetScore();
                full += q.GetFullScore();
                report.Append("◎" + (q.GetScore() >= q.GetFullScore() ? "√" : "×") + (q.GetIndex() + 1) + "." + q.GetTitle() + "  得分：" + q.GetScore().ToString("0.##") + "/" + q.GetFullScore() + "◎" + q.GetReport() + "◎");
            }
            AppConfig.SetQuestionIndex(0);
            AppConfig.GetExamInfo().eLastScore = total;
            AppConfig.SetTotalScore(total);
            string summary = "本次成绩：" + total.ToString("0.##") + " 分（满分 " + full.ToString("0.##") + " 分）";
            AppConfig.SetLogPath(summary + "◎" + report);
            AppConfig.SetStatusText("");
            if (!regrade)
            {
                ExamFormHelper helper = new ExamFormHelper();
                helper.SaveLastScore();
                helper.SubmitExam();
                mainForm.UpdateRowStats(AppConfig.GetCategories());
            }
            noReport = AppConfig.GetAppClass() > 0 && SettingsService.ReadLegacySetting("examreport") == "NOREPORT";

            Label lblScore = new Label();
            lblScore.Dock = DockStyle.Top;
            lblScore.Height = 50;
            lblScore.Font = new Font("微软雅黑", 16f, FontStyle.Bold);
            lblScore.TextAlign = ContentAlignment.MiddleCenter;
            lblScore.Text = summary;
            RichTextBox rtbReport = new RichTextBox();
            rtbReport.Dock = DockStyle.Fill;
            rtbReport.ReadOnly = true;
            rtbReport.BackColor = Color.White;
            rtbReport.Rtf = RtfFormatter.ConvertToRtf(AppConfig.GetLogPath());
            Panel panButtons = new Panel();
            panButtons.Dock = DockStyle.Bottom;
            panButtons.Height = 44;
            Button btnReview = new Button();
            btnReview.Text = "查看试题";
            btnReview.Size = new Size(110, 30);
            btnReview.Location = new Point(20, 7);
            btnReview.Click += BtnReview_Click;
            Button btnFinish = new Button();
            btnFinish.Text = "返回首页";
            btnFinish.Size = new Size(110, 30);
            btnFinish.Location = new Point(150, 7);
            btnFinish.Click += BtnFinish_Click;
            panButtons.Controls.Add(btnReview);
            panButtons.Controls.Add(btnFinish);
            Controls.Add(rtbReport);
            Controls.Add(lblScore);
            Controls.Add(panButtons);
            Text = "评分报告";
            Icon = AppConfig.GetIcon();
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            FormClosed += ScoreReportForm_FormClosed;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (noReport)
            {
                Finish();
                new SubmitSuccessForm(examForm, mainForm).ShowDialog();
                Close();
            }
        }

        private void BtnReview_Click(object sender, EventArgs e)
        {
            AppConfig.SetStatusText("backques");
            examForm.Show();
            Close();
        }

        private void BtnFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ScoreReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (AppConfig.GetStatusText() != "backques")
            {
                Finish();
            }
        }

        private void Finish()
        {
            if (finished)
            {
                return;
            }
            finished = true;
            AppConfig.SetIsDebug(true);
            // Mono ignores Close() on the forms this dialog disabled
            foreach (Form f in Application.OpenForms)
            {
                f.Enabled = true;
            }
            ExamFormHelper helper = new ExamFormHelper();
            helper.CloseForm("FrmMNCREOper");
            helper.CloseForm("FrmMNChoice");
            examForm.Close();
            new AppInitializer().EnsureDataDirectory();
            mainForm.SelectTabByState();
            mainForm.Show();
        }
    }
}
