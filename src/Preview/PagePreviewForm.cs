using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppCore;
using Data;
using Models;
using Study.Catalog;

namespace Preview
{
    /// <summary>
    /// 题库预览：列出状态文字中所选类型的全部试题
    /// </summary>
    public class PagePreviewForm : Form
    {
        private DataGridView grid = new DataGridView();
        private TextBox questionBox = new TextBox();
        private List<Question2> questions;

        public PagePreviewForm()
        {
            string qClass = AppConfig.GetStatusText();
            Text = "试题预览 - " + QuestionCatalog.FindQuestionClass(qClass).qCName;
            Icon = AppConfig.GetIcon();
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 560);
            questionBox.Dock = DockStyle.Fill;
            questionBox.Multiline = true;
            questionBox.ReadOnly = true;
            questionBox.ScrollBars = ScrollBars.Vertical;
            grid.Dock = DockStyle.Left;
            grid.Width = 380;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoGenerateColumns = false;
            AddColumn("Number", "No", 12F);
            AddColumn("qDescription", "题目描述", 60F);
            grid.CellClick += ShowQuestion;
            Controls.Add(questionBox);
            Controls.Add(grid);
            questions = ItemLookup.GetItemList(qClass, "all");
            grid.DataSource = questions;
        }

        private void AddColumn(string property, string header, float weight)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.FillWeight = weight;
            grid.Columns.Add(column);
        }

        private void ShowQuestion(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= questions.Count)
            {
                return;
            }
            Question2 question = questions[e.RowIndex];
            questionBox.Text = (question.qDescription + "◎◎" + question.qTitle).Replace("◎", "\r\n");
        }
    }
}
