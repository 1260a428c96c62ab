using System;
using System.Drawing;
using System.Windows.Forms;
using AppCore;
using UnitScores;

namespace g
{
    /// <summary>
    /// 历史成绩报告：点“再做一次”时状态文字为 dothis
    /// </summary>
    public class ExamHistoryDialog : Form
    {
        public ExamHistoryDialog(string eNoString, string displayName)
        {
            if (AppConfig.GetStatusText() == "dothis")
            {
                AppConfig.SetStatusText("");
            }
            var score = ScoreStore.LoadScore(eNoString);
            Text = "历史成绩报告";
            Icon = AppConfig.GetIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 210);
            Label info = new Label();
            info.Location = new Point(20, 15);
            info.Size = new Size(320, 135);
            info.Text = displayName + "\r\n\r\n最后答题时间：" + score.eLastTime + "\r\n最高分：" + score.eGoodScore
                + "\r\n最后分：" + score.eLastScore + "\r\n答题次数：" + score.eDoTimes;
            Button redo = new Button();
            redo.Text = "再做一次";
            redo.Location = new Point(75, 160);
            redo.Size = new Size(95, 30);
            redo.Click += delegate
            {
                AppConfig.SetStatusText("dothis");
                Close();
            };
            Button close = new Button();
            close.Text = "关闭";
            close.Location = new Point(190, 160);
            close.Size = new Size(95, 30);
            close.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { info, redo, close });
            CancelButton = close;
        }
    }
}
