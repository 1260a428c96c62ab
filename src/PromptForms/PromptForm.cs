using System.Drawing;
using System.Windows.Forms;
using App.Exam.Config;
using AppCore;
using dn;
using RtfExport;
using Study.Catalog;

namespace PromptForms
{
    /// <summary>
    /// 当前题的提示：kind 2 文字解析，-1 参考答案与解析
    /// </summary>
    public class PromptForm : Form
    {
        public PromptForm(int kind)
        {
            ExamSettings q = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()];
            string text = q.qAnalysis;
            if (kind == -1)
            {
                string cls = StringHelper.Left(q.qClass, 1);
                if (QuestionCatalog.IsSpecialClass(cls))
                {
                    text = "【解析】本题参考答案：" + q.qStAnswer + "◎" + text;
                }
                else if (cls != "U" && cls != "Y" && cls != "O" && cls != "G")
                {
                    text += "◎◎操作演示请进入操作后点“答案演示”-“操作演示”观看！";
                }
            }
            RichTextBox box = new RichTextBox();
            box.Dock = DockStyle.Fill;
            box.ReadOnly = true;
            box.BackColor = Color.White;
            string rtf = RtfFormatter.ConvertToRtf(text);
            if (rtf != "")
            {
                box.Rtf = rtf;
            }
            Controls.Add(box);
            Name = "FrmPrompt";
            Text = (q.GetIndex() + 1) + "." + (kind == -1 ? "答案解析" : "文字解析");
            Icon = AppConfig.GetIcon();
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }
    }
}
