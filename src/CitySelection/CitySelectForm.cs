/*
 * Lets the user pick an area from the lines of kmlist.ini. On confirmation it writes the chosen
 * raw line to the path from ExamFilePaths.GetKmdmPath. It then stops several named processes and
 * launches either the teacher or the exam executable from the startup folder. The constructor
 * binds a list of CityItem objects to the combo box, so SelectedValue is the whole line and Text
 * is the extracted name. The other-area link can first rename kmlist.ini, then opens
 * AreaSelectForm modally, and this form closes afterwards.
 */
namespace CitySelection
{
    using AreaSelect;
    using dn;
    using ExamFiles;
    using FileIO;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class CitySelectForm : Form
    {
        private IContainer components;
        private Label lblElseArea;
        private Label lblHiden;
        private Label lblShow;
        private Label label1;
        private ComboBox combAreaList;
        private Button btnOk;

        public CitySelectForm()
        {
            this.InitializeComponent();
            // Each non-empty line of kmlist.ini, read as GB2312, becomes one combo entry after the
            // placeholder.
            List<string> list = FileHelper.ReadAllNonEmptyLines(Application.StartupPath + @"\kmlist.ini", "GB2312");
            // The placeholder with value "0" sits at index 0, and its value is rejected by the
            // check in btnOk_Click.
            List<CityItem> list2 = new List<CityItem> { 
                new CityItem { 
                    cityValue = "0",
                    cityName = "请选择"
                }
            };
            foreach (string str in list)
            {
                // faz is given the line with "<" and ">" as delimiters, and its result is only the
                // shown name. The full line is kept as the value that is later written out.
                string str2 = StringHelper.faz(str, "<", ">");
                list2.Add(new CityItem { 
                    cityValue = str,
                    cityName = str2
                });
            }
            // The labels are hidden only after the binding steps, so they start hidden even if
            // binding raised SelectedIndexChanged.
            this.combAreaList.DataSource = list2;
            this.combAreaList.ValueMember = "cityValue";
            this.combAreaList.DisplayMember = "cityName";
            this.lblHiden.Visible = false;
            this.lblShow.Visible = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A value is accepted only if it has at least 10 characters and contains "<", "-", "["
            // and "]". For example, the placeholder "0" has length 1, so the prompt is shown and
            // nothing is saved.
            string text = this.combAreaList.SelectedValue.ToString();
            if (((((text.Length < 10) || (text.IndexOf("<") < 0)) || (text.IndexOf("-") < 0)) || (text.IndexOf("[") < 0)) || (text.IndexOf("]") < 0))
            {
                MessageBox.Show("请选择您考试所在地市！");
            }
            else
            {
                // The whole selected line, not just the display name, is written as GB2312.
                FileHelper.WriteTextFile(new ExamFilePaths().GetKmdmPath(), text, "GB2312");
                MessageBox.Show("已选择-" + this.combAreaList.Text + "，请重新打开考试软件！");
                // This runs after the modal message box is dismissed, so the user sees the
                // confirmation before the processes are stopped.
                this.RestartExamApp();
            }
        }

        /// <summary>
        /// Stops processes by name, then starts ZxrdTeacher.exe when IsTeacherVersion returns true
        /// and zxrdexam.exe otherwise. Either one starts only if the file exists in the startup
        /// folder, and the form closes in every case.
        /// </summary>
        private void RestartExamApp()
        {
            FileHelper.KillProcessByName("zalnevik");
            FileHelper.KillProcessByName("GallaroTeacher");
            FileHelper.KillProcessByName("ItexamUpdate");
            FileHelper.KillProcessByName("");
            FileHelper.KillProcessByName("zalnevik");
            FileHelper.KillProcessByName("GallaroTeacher");
            if (new ExamFilePaths().IsTeacherVersion())
            {
                string fileName = Application.StartupPath + @"\ZxrdTeacher.exe";
                if (File.Exists(fileName))
                {
                    Process.Start(fileName);
                }
            }
            else
            {
                string str2 = Application.StartupPath + @"\zxrdexam.exe";
                if (File.Exists(str2))
                {
                    Process.Start(str2);
                }
            }
            this.Close();
        }

        private void combAreaList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelection();
            this.lblShow.Visible = true;
        }

        private void ShowSelection()
        {
            this.lblShow.Text = "您选择的是：" + this.combAreaList.Text;
            // lblHiden mirrors SelectedValue but is never made visible.
            this.lblHiden.Text = this.combAreaList.SelectedValue.ToString();
        }

        private void lblElseArea_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("选择其它省市，还要保留本省信息吗？\r\n\r\n【是】-保留\r\n【否】-删除\r\n【取消】-继续选择本省信息", "请仔细阅读", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel leaves this form open. Yes and No both open AreaSelectForm, and only No first
            // renames kmlist.ini by appending the result of fde to its path.
            if (result != DialogResult.Cancel)
            {
                if (result == DialogResult.No)
                {
                    // Any failure of the rename, such as a missing file or an existing target
                    // name, is swallowed, and the area form still opens.
                    try
                    {
                        string fileName = Application.StartupPath + @"\kmlist.ini";
                        string str2 = fileName + new StringHelper().fde();
                        File.Move(fileName, str2);
                    }
                    catch
                    {
                    }
                }
                // ShowDialog blocks until AreaSelectForm closes, and only then is this form
                // closed.
                new AreaSelectForm().ShowDialog();
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblElseArea = new Label();
            this.lblHiden = new Label();
            this.lblShow = new Label();
            this.label1 = new Label();
            this.combAreaList = new ComboBox();
            this.btnOk = new Button();
            base.SuspendLayout();
            this.lblElseArea.AutoSize = true;
            this.lblElseArea.ForeColor = Color.Gainsboro;
            this.lblElseArea.Location = new Point(11, 0xd8);
            this.lblElseArea.Name = "lblElseArea";
            this.lblElseArea.Size = new Size(0x4d, 12);
            this.lblElseArea.TabIndex = 11;
            this.lblElseArea.Text = "选择其它省市";
            this.lblElseArea.Click += new EventHandler(this.lblElseArea_Click);
            this.lblHiden.AutoSize = true;
            this.lblHiden.Location = new Point(0x17, 150);
            this.lblHiden.Name = "lblHiden";
            this.lblHiden.Size = new Size(0x4d, 12);
            this.lblHiden.TabIndex = 10;
            this.lblHiden.Text = "您选择的是：";
            this.lblShow.AutoSize = true;
            this.lblShow.Location = new Point(0x17, 0x74);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new Size(0x4d, 12);
            this.lblShow.TabIndex = 9;
            this.lblShow.Text = "您选择的是：";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x17, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x71, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "请选择您所在地市：";
            this.combAreaList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAreaList.FormattingEnabled = true;
            this.combAreaList.Location = new Point(0x3e, 0x2f);
            this.combAreaList.Name = "combAreaList";
            this.combAreaList.Size = new Size(178, 20);
            this.combAreaList.TabIndex = 7;
            this.combAreaList.SelectedIndexChanged += new EventHandler(this.combAreaList_SelectedIndexChanged);
            this.btnOk.Location = new Point(0x8f, 0xd1);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x72, 0x1b);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(280, 0x111);
            base.ControlBox = false;
            base.Controls.Add(this.lblElseArea);
            base.Controls.Add(this.lblHiden);
            base.Controls.Add(this.lblShow);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.combAreaList);
            base.Controls.Add(this.btnOk);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "FrmCitySel";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择地市";
            base.TopMost = true;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Binding item in which cityValue holds the raw line (or "0") used as the combo value and
        /// cityName holds the shown text. Both default to a single space.
        /// </summary>
        private class CityItem
        {
            private string valueText = " ";
            private string nameText = " ";

            public string cityName
            {
                get
                {
                    return this.nameText;
                }
                set
                {
                    this.nameText = value;
                }
            }

            public string cityValue
            {
                get
                {
                    return this.valueText;
                }
                set
                {
                    this.valueText = value;
                }
            }
        }
    }
}
