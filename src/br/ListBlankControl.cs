using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Controls;

namespace br
{
    /// <summary>
    /// 下拉选择填空：结果为所选文字
    /// </summary>
    public class ListBlankControl : MaterialControl
    {
        private List<string> items = new List<string>();
        private ComboBox combo;

        /// <summary>标准答案</summary>
        public string fvq { get; set; }

        /// <summary>显示答案</summary>
        public bool fvp { get; set; }

        public void rp(List<string> list)
        {
            items = list;
        }

        public void rs()
        {
            Controls.Clear();
            combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Font = Font;
            combo.ForeColor = ForeColor;
            combo.Width = Width;
            combo.Items.AddRange(items.ToArray());
            combo.SelectedIndex = items.IndexOf(OperationResult ?? "");
            if (fvp)
            {
                combo.ForeColor = (OperationResult ?? "") == (fvq ?? "") ? Color.Green : Color.Red;
                new ToolTip().SetToolTip(combo, "答案：" + fvq);
            }
            combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            Controls.Add(combo);
            Height = combo.Height;
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            OperationResult = (string)combo.SelectedItem;
            OnChanged(EventArgs.Empty);
        }
    }
}
