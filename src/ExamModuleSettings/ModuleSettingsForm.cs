/*
 * Shows one editable row per question class (question count, score per question and selection
 * range), filled from stored settings, and saves the edited structure either back to settings or
 * to a structure file used when assembling a paper. The constructor chooses which group box is
 * shown by mode, and LoadStructure builds the rows into the left panel, keeping their controls in
 * four parallel arrays indexed by row. The range button opens a range dialog and then refreshes
 * its row label from the class's range file. Save walks those arrays and writes settings or
 * examstruct.txt depending on which group box is visible.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using App.Barcodes;
using FileIO;
using ExamFiles;
using System.Drawing;
using AppCore;
using Study.Catalog;
using ExamPractice.ClassRange;
using dn;
using ClassConfig;
using App.Settings2;

namespace ExamModuleSettings
{
    /// <summary>
    /// 考试模块设置界面
    /// </summary>
    public class ModuleSettingsForm : Form
    {
        /// <summary>
        /// Four parallel arrays with one slot per class row; slot i in each belongs to the class at
        /// position i of the class list LoadStructure read. They are replaced on every
        /// LoadStructure call.
        /// </summary>
        NumericUpDown[] numQuestionCounts;
        TextBox[] txtQuestionValues;
        Label[] lblRanges;
        Button[] btnRanges;
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitConSelf;
        private Button btnSelfCancel;
        private Button btnSelfDefault;
        private Label label10;
        private Button btnSelfSet;
        private Button btnSetfSave;
        private Label label9;
        private Label label1;
        private GroupBox gBoxZuJuan;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private GroupBox gBoxRiChang;
        private CheckBox checkSelfKaoChang;
        private TextBox txtSelfTime;
        private CheckBox checkUserSub;
        private Label label11;

        /// <summary>
        /// 构造考试模块设置界面
        /// </summary>
        /// <param name="type">0表示主场对接考生机;1表示学生端对接考生端;2表示组卷</param>
        public ModuleSettingsForm(int type)
        {
            // LoadStructure must run after InitializeComponent, because it sets checkboxes and
            // fills splitConSelf.Panel1, which InitializeComponent creates.
            InitializeComponent();
            this.Icon = AppConfig.GetIcon();//为程序增加图标
            LoadStructure();
            // Both group boxes are moved to the same spot, so whichever one stays visible appears
            // in the same place.
            this.gBoxRiChang.Location = new System.Drawing.Point(21, 120);
            this.gBoxZuJuan.Location = new System.Drawing.Point(21, 120);
            // Modes 0 and 1 both show the daily-practice box, but only mode 1 shows checkUserSub,
            // which the save handler tests to pick its branch. Any other value shows the
            // paper-assembly box, and save then writes examstruct.txt instead of settings.
            if (type == 0)
            {
                gBoxRiChang.Visible = true;
                gBoxZuJuan.Visible = false;
                checkUserSub.Visible = false;
                this.Text = "学生机考试模块设置";
            }
            else if (type == 1)
            {
                gBoxRiChang.Visible = true;
                gBoxZuJuan.Visible = false;
                checkUserSub.Visible = true;
                this.Text = "学生端练习模块设置";
            }
            else
            {
                gBoxRiChang.Visible = false;
                gBoxZuJuan.Visible = true;
                this.Text = "组卷模块设置";
            }
        }
        /// <summary>
        /// 把xml用窗体展现
        /// </summary>
        /// <param name="type">1表示载入默认设置并允许修改，否则载入当前设置</param>
        private void LoadStructure(int type=0)
        {
            // Editing starts locked; btnSelfSet or a default load (type 1) unlocks it.
            checkSelfKaoChang.Enabled = false;
            splitConSelf.Panel1.Enabled = false;
            txtSelfTime.Enabled = false;
            List<String> qClassList = new List<string> { };
            List<String> qTypeNum = new List<string> { };
            List<String> qValueList = new List<string> { };
            // Type 1 reads the d-prefixed default keys, other values the u-prefixed current keys.
            // The three lists are indexed by row, so the count and score lists need at least as
            // many entries as the class list.
            if (type == 1)
            {
                checkSelfKaoChang.Enabled = true;
                splitConSelf.Panel1.Enabled = true;
                txtSelfTime.Enabled = true;
                qClassList = lg.fbm(SettingsService.ReadSetting("dClassList"), 0, ',');
                qTypeNum = lg.fbm(SettingsService.ReadSetting("dTypeNum"), 0, ',');
                qValueList = lg.fbm(SettingsService.ReadSetting("dValueList"), 0, ',');
                this.txtSelfTime.Text = SettingsService.ReadSetting("dTime");
            }
            else
            {
                qClassList = lg.fbm(SettingsService.ReadSetting("uClassList"), 0, ',');
                qTypeNum = lg.fbm(SettingsService.ReadSetting("uTypeNum"), 0, ',');
                qValueList = lg.fbm(SettingsService.ReadSetting("uValueList"), 0, ',');
                this.txtSelfTime.Text = SettingsService.ReadSetting("uTime");
            }
            // The uSelf checkbox always reflects the current setting, even when defaults are
            // loaded.
            if (SettingsService.ReadSetting("uSelf") == "1")
            {
                this.checkSelfKaoChang.Checked = true;
            }
            else
            {
                this.checkSelfKaoChang.Checked = false;
            }

            // checkUserSub is ticked whenever the legacy uClassList value is non-empty.
            if (SettingsService.ReadLegacySetting("uClassList") != "")
            {
                this.checkUserSub.Checked = true;
            }
            else
            {
                this.checkUserSub.Checked = false;
            }

            // Clearing removes rows from a previous load, so reloading defaults does not stack a
            // second set of controls.
            this.splitConSelf.Panel1.Controls.Clear();
         
            int rowHeight = 40;/*间距40px*/
            // Row i sits at y = rowHeight*i + top; with 40 and 48, row 0 is at 48 and row 1 at 88,
            // while the caption sits at 3+48-40 = 11.
            int num = 0; int topPadding = 8; int top = rowHeight + topPadding;
            Label lblCaption = new Label();
            lblCaption.Location = new Point(10, 3 + top - rowHeight);
            lblCaption.Text = "题目类型        小题数    小题分值    抽题范围(点范围按钮可以修改抽题范围)";
            
            lblCaption.AutoSize = true;
            lblCaption.ForeColor = Color.Red;
            lblCaption.Tag = "lblCapClass";
            this.splitConSelf.Panel1.Controls.Add(lblCaption);

            int classCount = qClassList.Count;
            //初始化各空间
            this.numQuestionCounts = new NumericUpDown[classCount];
            this.txtQuestionValues = new TextBox[classCount];
            this.lblRanges = new Label[classCount];
            this.btnRanges = new Button[classCount];
            for (int i = 0; i < classCount; i++)
            {
                // The class code is resolved to its catalog settings for the display name and
                // range text.
                ClassSettings questionClass = QuestionCatalog.FindQuestionClass(qClassList[i]);
                Label lblClassName = new Label();
                lblClassName.Location = new Point(10, rowHeight * i + 3 + top);
                
                lblClassName.Text = questionClass.qCName;
                lblClassName.Tag = i;
                this.splitConSelf.Panel1.Controls.Add(lblClassName);
                num = lg.fcl(qTypeNum[i]);
                NumericUpDown numCount = new NumericUpDown();
                numCount.Location = new Point(110, rowHeight * i + top);
                numCount.Size = new Size(44, 21);
                numCount.Minimum = 0;

                // new decimal(int[]{100,0,0,0}) is the value 100. Maximum is set before Value,
                // since NumericUpDown throws ArgumentOutOfRangeException for a value outside
                // Minimum..Maximum; a stored count of 8 for a non-special class would throw here.
                if (QuestionCatalog.IsSpecialClass(qClassList[i]) == true)//特殊题型最多100题，其余最多5题
                {
                    numCount.Maximum = new decimal(new int[]{
                        100,
                        0,
                        0,
                        0});
                }
                else
                {
                    numCount.Maximum = new decimal(new int[]{
                        5,
                        0,
                        0,
                        0});
                }
                numCount.Value = num;
                numCount.Tag = i;
                this.numQuestionCounts[i] = numCount;
                this.splitConSelf.Panel1.Controls.Add(this.numQuestionCounts[i]);



                TextBox txtValue = new TextBox();
                txtValue.Location = new Point(170, rowHeight * i + top);
                txtValue.Size = new Size(34, 21);
                txtValue.Text = qValueList[i];
                txtValue.Tag = i;
                this.txtQuestionValues[i] = txtValue;
                this.splitConSelf.Panel1.Controls.Add(this.txtQuestionValues[i]);

               

                Label lblRange = new Label();
                lblRange.Location = new Point(290, rowHeight * i + 3 + top);
                lblRange.Size = new Size(150, 25);
                // In default mode the label text comes from the class's GetChoices result;
                // otherwise from QuestionCatalog.GetTeaNumber.
                if (type == 1)
                {
                    lblRange.Text = lg.fdo(questionClass.GetChoices());
                }
                else
                {
                    lblRange.Text = new QuestionCatalog().GetTeaNumber(questionClass);
                }
               
                // The tag carries the row index and class code, e.g. "range[2](ABC)"; the save
                // handler passes it with the "(" and ")" markers to build the "-teaNo" key.
                lblRange.Tag = "range[" + i + "](" + questionClass.qClass + ")";
                this.lblRanges[i] = lblRange;
                this.splitConSelf.Panel1.Controls.Add(this.lblRanges[i]);


                Button btnRange = new Button();
                btnRange.Location = new Point(230, rowHeight * i + top - 4);
                btnRange.Size = new Size(50,28);
                btnRange.Text = "范围";
                // Tag such as "btnRange[2]class[ABC]"; btnRange_MouseDown reads the row index and
                // class code using these same markers, so the format must stay in step with that
                // handler.
                btnRange.Tag = "btnRange[" + i + "]class[" + questionClass.qClass + "]";
                btnRange.BackColor = Color.FromArgb(224, 224, 224);
                btnRange.FlatStyle = FlatStyle.Flat;
                btnRange.FlatAppearance.BorderSize = 0;
                btnRange.FlatAppearance.MouseDownBackColor = Color.DarkGray; ;
                btnRange.FlatAppearance.MouseOverBackColor = Color.Silver; ;
               
                this.btnRanges[i] = btnRange;
                // MouseDown fires for any mouse button, not only a left click.
                this.btnRanges[i].MouseDown += new MouseEventHandler(this.btnRange_MouseDown);
                this.splitConSelf.Panel1.Controls.Add(this.btnRanges[i]);
                
                // A 1-pixel grey line drawn 8 pixels above each row separates the rows.
                Label split = new Label();
                split.Location = new Point(10, rowHeight * i - 8 + top);
                split.Text = "";
                split.Tag = "split";
                split.AutoSize = false;

                
                split.Size = new Size(440, 1);
                split.BackColor = Color.FromArgb(230, 230, 230);
                this.splitConSelf.Panel1.Controls.Add(split);
            }

            Label splits = new Label();
            // Closing line below the last row; with 3 classes it lands at 40*3-8+48 = 160.
            splits.Location = new Point(10, rowHeight * qClassList.Count - 8 + top);
            splits.Text = "";
            splits.Tag = "split";
            splits.AutoSize = false;
          
            splits.Size = new Size(440, 1);
            splits.BackColor = Color.FromArgb(230, 230, 230);
            this.splitConSelf.Panel1.Controls.Add(splits);
        }

       
        private void btnRange_MouseDown(object sender, MouseEventArgs e)
        {
            // ShowDialog blocks, so the class's range file is read only after the range dialog
            // closes. If its first line holds "<class>-teaNo:", the row label is updated from that
            // line; otherwise the label keeps its previous text.
            String btnTag = ((Button)sender).Tag.ToString();
            String qClass = lg.faz(btnTag,"class[","]");
            int index = lg.fcl(lg.faz(btnTag, "btnRange[", "]"));
            string range = this.lblRanges[index].Text;
            ClassRangeForm rangeForm = new ClassRangeForm(qClass, range);
            rangeForm.ShowDialog();
            string line = FileHelper.ReadFirstLine(new ExamFilePaths().GetRangeFilePath(qClass), "GB2312");
            if (line.IndexOf(qClass+"-teaNo:")>=0)
            {
                String teaNo = lg.fau(line, qClass + "-teaNo:");
                this.lblRanges[index].Text = teaNo;

            }

        }

        private void splitConSelf_Panel1_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;
            // Redraws the left panel's border on every paint.
            new BarcodeHelper().DrawPanelBorder(panel, e, 0xCA, 0xCE, 0xDB, "A", ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 恢复默认设置
        /// </summary>
        private void btnSelfDefault_Click(object sender, EventArgs e)
        {
            // Writes "0" to the range file of each class in the current uClassList, then reloads
            // the defaults with editing unlocked. Nothing reaches settings until save is clicked.
            List<string> classList = lg.fbm(SettingsService.ReadSetting("uClassList"), 0, ',');
            foreach (string item in classList)
            {
                FileHelper.WriteTextFile(new ExamFilePaths().GetRangeFilePath(item), "0", "GB2312");
            }

            LoadStructure(1);
        }
        private void btnSelfCancel_Click(object sender, EventArgs e)
        {
            // In every mode, cancel overwrites the same examstruct.txt that save writes in
            // paper-assembly mode, replacing its contents with "NONE".
            FileHelper.WriteTextFile(Application.StartupPath + "\\examstruct.txt", "NONE", "GB2312");
            Close();
        }
        private void btnSelfSet_Click(object sender, EventArgs e)
        {
            this.checkSelfKaoChang.Enabled = true;
            this.splitConSelf.Panel1.Enabled = true;
            this.txtSelfTime.Enabled = true;
        }

        /// <summary>
        /// 保存试题结构
        /// </summary>
        private void btnSetfSave_Click(object sender, EventArgs e)
        {
            String num = "";
            String sArray = "";
            String boolScore = "";
            String showTea="0";

            num=SettingsService.ReadSetting("uClassList");
            // The row count comes from the current uClassList setting, not from the arrays, so it
            // has to match the rows LoadStructure built.
            int classCount = lg.fbm(num, 0, ',').Count;
            for (int i = 0; i < classCount; i++)
            {
                // Builds comma-terminated strings; counts 2, 0 and 5 give "2,0,5,", and scores are
                // taken as typed.
                sArray = sArray +this.numQuestionCounts[i].Value+",";
                boolScore = boolScore + this.txtQuestionValues[i].Text + ",";

            }
            if (this.gBoxRiChang.Visible)
            {
                SettingsService settings = new SettingsService();
                // checkUserSub is only visible in mode 1, which uses the all-stores branch.
                if (checkUserSub.Visible)
                {
                    showTea = "0";
                    if (this.checkSelfKaoChang.Checked)
                    {
                        showTea = "1";
                    }
                    // When ticked, the structure keys and, for each row, a key "<CODE>-teaNo" with
                    // value "<CODE>-teaNo:<label text>" (code upper-cased) are written to all
                    // stores. When unticked, only "DELETE" is written for each such key; the
                    // structure keys are left unchanged.
                    if (this.checkUserSub.Checked)
                    {
                         settings.SaveSettingToAllStores("uClassList", num);
                    settings.SaveSettingToAllStores("uTypeNum", sArray);
                    settings.SaveSettingToAllStores("uValueList", boolScore);
                    settings.SaveSettingToAllStores("uTime", this.txtSelfTime.Text);
                    settings.SaveSettingToAllStores("uSelf", showTea);
                        foreach (Label item in lblRanges)
                        {
                            String cName=lg.fcn(item.Tag).ToUpper();

                          
                            String tea1 =lg.faz(cName,"(",")")+"-teaNo";
                            settings.SaveSettingToAllStores(tea1, tea1 + ":" + item.Text);
                        }

                    }
                    else
                    {
                        foreach (Label item in lblRanges)
                        {
                            String cName = lg.fcn(item.Tag);
                            String tea1 = lg.faz(cName, "(", ")") + "-teaNo";
                            settings.SaveSettingToAllStores(tea1, "DELETE");
                        }
                    }

                   
                }
                else
                {
                    // Mode 0 writes the structure with SaveSetting, storing uSelf as "1" or "0".
                    settings.SaveSetting("uClassList", num);
                    settings.SaveSetting("uTypeNum", sArray);
                    settings.SaveSetting("uValueList", boolScore);//试题分值
                    settings.SaveSetting("uTime", this.txtSelfTime.Text);
                    settings.SaveSetting("uSelf", this.checkSelfKaoChang.Checked ? "1" : "0");
                }

                MessageBox.Show("已保存!", "自定义设置");
            }
            else
            {
                // Writes four CRLF-terminated lines: "9" when radioButton2 is checked, otherwise
                // "1", then the class list, the counts and the scores, e.g. "1", class list,
                // "2,3,", "5,5,".
                StringBuilder sb = new StringBuilder();
                String sType = "1";
                if (this.radioButton2.Checked)
                {
                    sType = "9";
                }
                sb.Append(sType);
                sb.Append("\r\n");
                
               
                sb.Append(num);
                sb.Append("\r\n");
                sb.Append(sArray);
                sb.Append("\r\n");
                sb.Append(boolScore);
                sb.Append("\r\n");
                
              

                FileHelper.WriteTextFile(Application.StartupPath + "\\examstruct.txt",sb.ToString(), "GB2312");
                MessageBox.Show("已添加试题结构，请继续组卷保存!", "自定义设置");
            }
            // The form closes after a save in every mode.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel2 is fixed and holds the buttons and group boxes; Panel1 has AutoScroll so a long
        /// list of generated class rows can scroll. The constructor overrides the group box
        /// locations set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitConSelf = new SplitContainer();
            this.gBoxZuJuan = new GroupBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.gBoxRiChang = new GroupBox();
            this.checkSelfKaoChang = new CheckBox();
            this.txtSelfTime = new TextBox();
            this.checkUserSub = new CheckBox();
            this.label11 = new Label();
            this.label1 = new Label();
            this.btnSelfCancel = new Button();
            this.btnSelfDefault = new Button();
            this.label10 = new Label();
            this.btnSelfSet = new Button();
            this.btnSetfSave = new Button();
            this.label9 = new Label();
            this.splitConSelf.Panel2.SuspendLayout();
            this.splitConSelf.SuspendLayout();
            this.gBoxZuJuan.SuspendLayout();
            this.gBoxRiChang.SuspendLayout();
            base.SuspendLayout();
            this.splitConSelf.BackColor = Color.White;
            this.splitConSelf.Cursor = Cursors.Default;
            this.splitConSelf.Dock = DockStyle.Fill;
            this.splitConSelf.FixedPanel = FixedPanel.Panel2;
            this.splitConSelf.IsSplitterFixed = true;
            this.splitConSelf.Location = new Point(0, 0);
            this.splitConSelf.Name = "splitConSelf";
            this.splitConSelf.Panel1.AutoScroll = true;
            this.splitConSelf.Panel1.Paint += new PaintEventHandler(this.splitConSelf_Panel1_Paint);
            this.splitConSelf.Panel2.Controls.Add(this.gBoxZuJuan);
            this.splitConSelf.Panel2.Controls.Add(this.gBoxRiChang);
            this.splitConSelf.Panel2.Controls.Add(this.label1);
            this.splitConSelf.Panel2.Controls.Add(this.btnSelfCancel);
            this.splitConSelf.Panel2.Controls.Add(this.btnSelfDefault);
            this.splitConSelf.Panel2.Controls.Add(this.label10);
            this.splitConSelf.Panel2.Controls.Add(this.btnSelfSet);
            this.splitConSelf.Panel2.Controls.Add(this.btnSetfSave);
            this.splitConSelf.Panel2.Controls.Add(this.label9);
            this.splitConSelf.Size = new Size(803, 460);
            this.splitConSelf.SplitterDistance = 486;
            this.splitConSelf.TabIndex = 22;
            this.gBoxZuJuan.Controls.Add(this.radioButton1);
            this.gBoxZuJuan.Controls.Add(this.radioButton2);
            this.gBoxZuJuan.Location = new Point(21, 237);
            this.gBoxZuJuan.Name = "gBoxZuJuan";
            this.gBoxZuJuan.Size = new Size(270, 103);
            this.gBoxZuJuan.TabIndex = 36;
            this.gBoxZuJuan.TabStop = false;
            this.gBoxZuJuan.Text = "应用于组卷考试时";
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(20, 33);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(119, 16);
            this.radioButton1.TabIndex = 31;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "所有考生相同试题";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(20, 72);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(119, 16);
            this.radioButton2.TabIndex = 32;
            this.radioButton2.Text = "所有考生不同试题";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.gBoxRiChang.Controls.Add(this.checkSelfKaoChang);
            this.gBoxRiChang.Controls.Add(this.txtSelfTime);
            this.gBoxRiChang.Controls.Add(this.checkUserSub);
            this.gBoxRiChang.Controls.Add(this.label11);
            this.gBoxRiChang.Location = new Point(21, 94);
            this.gBoxRiChang.Name = "gBoxRiChang";
            this.gBoxRiChang.Size = new Size(270, 138);
            this.gBoxRiChang.TabIndex = 35;
            this.gBoxRiChang.TabStop = false;
            this.gBoxRiChang.Text = "应用于日常练习时";
            this.checkSelfKaoChang.AutoSize = true;
            this.checkSelfKaoChang.Location = new Point(20, 33);
            this.checkSelfKaoChang.Name = "checkSelfKaoChang";
            this.checkSelfKaoChang.Size = new Size(228, 16);
            this.checkSelfKaoChang.TabIndex = 24;
            this.checkSelfKaoChang.Text = "将自定义试题结构同时应用于模拟考场";
            this.checkSelfKaoChang.UseVisualStyleBackColor = true;
            this.txtSelfTime.Location = new Point(75, 69);
            this.txtSelfTime.Name = "txtSelfTime";
            this.txtSelfTime.Size = new Size(23, 21);
            this.txtSelfTime.TabIndex = 29;
            this.checkUserSub.AutoSize = true;
            this.checkUserSub.Location = new Point(20, 112);
            this.checkUserSub.Name = "checkUserSub";
            this.checkUserSub.Size = new Size(96, 16);
            this.checkUserSub.TabIndex = 30;
            this.checkUserSub.Text = "应用于学生端";
            this.checkUserSub.UseVisualStyleBackColor = true;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(18, 72);
            this.label11.Name = "label11";
            this.label11.Size = new Size(137, 12);
            this.label11.TabIndex = 28;
            this.label11.Text = "考试时间          分钟";
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Gray;
            this.label1.Location = new Point(13, 57);
            this.label1.Name = "label1";
            this.label1.Size = new Size(197, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "请先点“设置试题结构”再进行操作";
            this.btnSelfCancel.BackColor = Color.FromArgb(224, 224, 224);
            this.btnSelfCancel.FlatAppearance.BorderColor = Color.Gray;
            this.btnSelfCancel.FlatAppearance.MouseDownBackColor = Color.DarkGray;
            this.btnSelfCancel.FlatAppearance.MouseOverBackColor = Color.Silver;
            this.btnSelfCancel.FlatStyle = FlatStyle.Flat;
            this.btnSelfCancel.ForeColor = Color.Black;
            this.btnSelfCancel.Location = new Point(161, 406);
            this.btnSelfCancel.Margin = new Padding(3, 4, 3, 4);
            this.btnSelfCancel.Name = "btnSelfCancel";
            this.btnSelfCancel.Size = new Size(130, 38);
            this.btnSelfCancel.TabIndex = 27;
            this.btnSelfCancel.Tag = "###test####";
            this.btnSelfCancel.Text = "取消设置";
            this.btnSelfCancel.UseVisualStyleBackColor = false;
            this.btnSelfCancel.Click += new EventHandler(this.btnSelfCancel_Click);
            this.btnSelfDefault.BackColor = Color.FromArgb(224, 224, 224);
            this.btnSelfDefault.FlatAppearance.BorderColor = Color.Gray;
            this.btnSelfDefault.FlatAppearance.MouseDownBackColor = Color.DarkGray;
            this.btnSelfDefault.FlatAppearance.MouseOverBackColor = Color.Silver;
            this.btnSelfDefault.FlatStyle = FlatStyle.Flat;
            this.btnSelfDefault.ForeColor = Color.Black;
            this.btnSelfDefault.Location = new Point(161, 354);
            this.btnSelfDefault.Margin = new Padding(3, 4, 3, 4);
            this.btnSelfDefault.Name = "btnSelfDefault";
            this.btnSelfDefault.Size = new Size(130, 38);
            this.btnSelfDefault.TabIndex = 26;
            this.btnSelfDefault.Tag = "###test####";
            this.btnSelfDefault.Text = "默认设置";
            this.btnSelfDefault.UseVisualStyleBackColor = false;
            this.btnSelfDefault.Click += new EventHandler(this.btnSelfDefault_Click);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(13, 34);
            this.label10.Name = "label10";
            this.label10.Size = new Size(179, 12);
            this.label10.TabIndex = 25;
            this.label10.Text = "题数为0时，表示不做此类型试题";
            this.btnSelfSet.BackColor = Color.FromArgb(224, 224, 224);
            this.btnSelfSet.FlatAppearance.BorderColor = Color.Gray;
            this.btnSelfSet.FlatAppearance.MouseDownBackColor = Color.DarkGray;
            this.btnSelfSet.FlatAppearance.MouseOverBackColor = Color.Silver;
            this.btnSelfSet.FlatStyle = FlatStyle.Flat;
            this.btnSelfSet.ForeColor = Color.Black;
            this.btnSelfSet.Location = new Point(15, 354);
            this.btnSelfSet.Margin = new Padding(3, 4, 3, 4);
            this.btnSelfSet.Name = "btnSelfSet";
            this.btnSelfSet.Size = new Size(130, 38);
            this.btnSelfSet.TabIndex = 23;
            this.btnSelfSet.Tag = "###test####";
            this.btnSelfSet.Text = "设置试题结构";
            this.btnSelfSet.UseVisualStyleBackColor = false;
            this.btnSelfSet.Click += new EventHandler(this.btnSelfSet_Click);
            this.btnSetfSave.BackColor = Color.FromArgb(224, 224, 224);
            this.btnSetfSave.FlatAppearance.BorderColor = Color.Gray;
            this.btnSetfSave.FlatAppearance.MouseDownBackColor = Color.DarkGray;
            this.btnSetfSave.FlatAppearance.MouseOverBackColor = Color.Silver;
            this.btnSetfSave.FlatStyle = FlatStyle.Flat;
            this.btnSetfSave.ForeColor = Color.Black;
            this.btnSetfSave.Location = new Point(15, 406);
            this.btnSetfSave.Margin = new Padding(3, 4, 3, 4);
            this.btnSetfSave.Name = "btnSetfSave";
            this.btnSetfSave.Size = new Size(130, 38);
            this.btnSetfSave.TabIndex = 22;
            this.btnSetfSave.Tag = "###test####";
            this.btnSetfSave.Text = "保存试题结构";
            this.btnSetfSave.UseVisualStyleBackColor = false;
            this.btnSetfSave.Click += new EventHandler(this.btnSetfSave_Click);
            this.label9.AutoSize = true;
            this.label9.Location = new Point(13, 12);
            this.label9.Name = "label9";
            this.label9.Size = new Size(269, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "点“设置试题结构”可以在左侧选择自测试题结构";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(803, 460);
            base.Controls.Add(this.splitConSelf);
            base.Name = "FrmSubSet";
            this.Text = "考试模块设置";
            this.splitConSelf.Panel2.ResumeLayout(false);
            this.splitConSelf.Panel2.PerformLayout();
            this.splitConSelf.ResumeLayout(false);
            this.gBoxZuJuan.ResumeLayout(false);
            this.gBoxZuJuan.PerformLayout();
            this.gBoxRiChang.ResumeLayout(false);
            this.gBoxRiChang.PerformLayout();
            base.ResumeLayout(false);
        }

    }

}
