using System;
using System.Drawing;
using System.Windows.Forms;
using App.Exam2;
using AppCore;
using ChoiceExam;
using Exam.Choice;
using Study.Catalog;

namespace CardSelection
{
    /// <summary>
    /// 答题卡：style 0 只列选择题，1 列全部题；ask 1 时显示状态文字并确认，确认后状态为"askqueryokexits"
    /// </summary>
    public class QuestionCardForm : Form
    {
        public QuestionCardForm(int style, int ask)
        {
            int count = AppConfig.GetQuestionCount();
            if (style == 0)
            {
                count = 0;
                while (count < AppConfig.GetQuestionCount() && QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[count].qClass))
                {
                    count++;
                }
            }
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.AutoScroll = true;
            for (int i = 0; i < count; i++)
            {
                Button btn = new Button();
                btn.Size = new Size(44, 34);
                btn.Text = (i + 1).ToString();
                btn.Tag = i;
                btn.FlatStyle = FlatStyle.Flat;
                btn.TextImageRelation = TextImageRelation.Overlay;
                btn = ExamFormHelper.StyleQuestionButton(btn, i);
                btn.Click += Question_Click;
                flow.Controls.Add(btn);
            }
            Controls.Add(flow);
            if (ask == 1)
            {
                Panel panAsk = new Panel();
                panAsk.Dock = DockStyle.Bottom;
                panAsk.Height = 80;
                Label lblAsk = new Label();
                lblAsk.Text = AppConfig.GetStatusText();
                lblAsk.Location = new Point(10, 8);
                lblAsk.Size = new Size(520, 36);
                Button btnOk = new Button();
                btnOk.Text = "确定";
                btnOk.Location = new Point(330, 46);
                btnOk.Click += BtnOk_Click;
                Button btnCancel = new Button();
                btnCancel.Text = "返回作答";
                btnCancel.Location = new Point(430, 46);
                btnCancel.Click += BtnCancel_Click;
                panAsk.Controls.Add(lblAsk);
                panAsk.Controls.Add(btnOk);
                panAsk.Controls.Add(btnCancel);
                Controls.Add(panAsk);
            }
            Text = "答题卡";
            Icon = AppConfig.GetIcon();
            ClientSize = new Size(540, 360);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        private void Question_Click(object sender, EventArgs e)
        {
            int index = (int)((Button)sender).Tag;
            AppConfig.SetQuestionIndex(index);
            ExamFormHelper helper = new ExamFormHelper();
            if (QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[index].qClass))
            {
                ChoiceForm choice = helper.FindOpenForm("FrmMNChoice") as ChoiceForm;
                if (choice != null)
                {
                    choice.ShowQuestion(index);
                }
            }
            else
            {
                ChoiceExamForm oper = helper.FindOpenForm("FrmMNCREOper") as ChoiceExamForm;
                if (oper != null)
                {
                    oper.ShowQuestion(index);
                    oper.Visible = true;
                }
            }
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            AppConfig.SetStatusText("askqueryokexits");
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
