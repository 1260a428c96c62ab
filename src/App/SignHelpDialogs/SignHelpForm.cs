/*
 * Shows a legend of the marks used on the question-selection panel, where each flat button is a
 * sample of one mark. InitializeComponent lays them out borderless with default colours. The Load
 * handler then applies shared form settings and overwrites the samples' border, colours and font
 * with values from AppConfig.GetBanner(), so the legend follows the current banner. The panel
 * holding the hidden labels is left invisible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AppCore;
using App.Exam2;

namespace App.SignHelpDialogs
{
    public class SignHelpForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panHide;
        private Label lblHideSign;
        private Label lblHideAlready;
        private Label lblHideRight;
        private Label lblTitle;
        private Button btnCurrentBorder;
        private Button btnOtherNoBorder;
        private Button btnClose;
        private Button btnAnsweredBack;
        private Button btnUnansweredBack;
        private Button btnRightFore;
        private Button btnWrongFore;
        private Button btnFavoriteUnderline;
        private Button btnPartRightFore;

        public SignHelpForm()
        {
            InitializeComponent();
            Icon = AppConfig.GetIcon();
        }


        /// <summary>
        /// Styles run after ApplyFormSettings, so where both set the same property, the banner
        /// values applied here are what remains.
        /// </summary>
        private void SignHelpForm_Load(object sender, EventArgs e)
        {
            new ExamFormHelper().ApplyFormSettings(this, 0);
            ApplySignStyles();
        }
        
        private void ApplySignStyles()
        {
            // Every sample starts with border 0. Only the current-question sample gets a 1-pixel
            // border, and the neighbouring sample keeps 0 to show the contrast.
            btnCurrentBorder.FlatAppearance.BorderSize = 1;
            btnOtherNoBorder.FlatAppearance.BorderSize = 0;

            btnAnsweredBack.BackColor = AppConfig.GetBanner().GetBackgroundColor();
            btnUnansweredBack.BackColor = AppConfig.GetBanner().GetPanelColor();

            btnRightFore.ForeColor = AppConfig.GetBanner().GetPassColor();
            btnWrongFore.ForeColor = AppConfig.GetBanner().GetFailColor();
            btnPartRightFore.ForeColor = AppConfig.GetBanner().GetAccentColor();
            // The favourite sample's font is replaced by an underlined one built from the button's
            // own font.
            btnFavoriteUnderline.Font = ExamFormHelper.CreateFontWithUnderline(btnFavoriteUnderline, true);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panHide = new Panel();
            lblHideSign = new Label();
            lblHideAlready = new Label();
            lblHideRight = new Label();
            lblTitle = new Label();
            btnCurrentBorder = new Button();
            btnOtherNoBorder = new Button();
            btnClose = new Button();
            btnAnsweredBack = new Button();
            btnUnansweredBack = new Button();
            btnRightFore = new Button();
            btnWrongFore = new Button();
            btnFavoriteUnderline = new Button();
            btnPartRightFore = new Button();
            panHide.SuspendLayout();
            SuspendLayout();
            // 
            // panHide
            // 
            panHide.Controls.Add(lblHideSign);
            panHide.Controls.Add(lblHideAlready);
            panHide.Controls.Add(lblHideRight);
            panHide.Location = new System.Drawing.Point(350, 21);
            panHide.Name = "panHide";
            panHide.Size = new System.Drawing.Size(158, 85);
            panHide.TabIndex = 54;
            panHide.Visible = false;
            // 
            // lblHideSign
            // 
            lblHideSign.AutoSize = true;
            lblHideSign.Location = new System.Drawing.Point(12, 9);
            lblHideSign.Name = "lblHideSign";
            lblHideSign.Size = new System.Drawing.Size(107, 12);
            lblHideSign.TabIndex = 4;
            lblHideSign.Text = "收藏前未答 半对后";
            // 
            // lblHideAlready
            // 
            lblHideAlready.AutoSize = true;
            lblHideAlready.Location = new System.Drawing.Point(12, 50);
            lblHideAlready.Name = "lblHideAlready";
            lblHideAlready.Size = new System.Drawing.Size(107, 12);
            lblHideAlready.TabIndex = 3;
            lblHideAlready.Text = "题后 已答前未答后";
            // 
            // lblHideRight
            // 
            lblHideRight.AutoSize = true;
            lblHideRight.Location = new System.Drawing.Point(12, 38);
            lblHideRight.Name = "lblHideRight";
            lblHideRight.Size = new System.Drawing.Size(149, 12);
            lblHideRight.TabIndex = 2;
            lblHideRight.Text = "题前 正确前错误后 宽Left";
            // 
            // label1
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            lblTitle.Location = new System.Drawing.Point(67, 21);
            lblTitle.Name = "label1";
            lblTitle.Size = new System.Drawing.Size(257, 19);
            lblTitle.TabIndex = 55;
            lblTitle.Text = "在选题框(答题卡)位置的标志";
            // 
            // button1
            // 
            btnCurrentBorder.FlatAppearance.BorderSize = 0;
            btnCurrentBorder.FlatStyle = FlatStyle.Flat;
            btnCurrentBorder.Location = new System.Drawing.Point(34, 73);
            btnCurrentBorder.Name = "button1";
            btnCurrentBorder.Size = new System.Drawing.Size(168, 27);
            btnCurrentBorder.TabIndex = 60;
            btnCurrentBorder.Text = "当前操作的试题加边框";
            btnCurrentBorder.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            btnOtherNoBorder.FlatAppearance.BorderSize = 0;
            btnOtherNoBorder.FlatStyle = FlatStyle.Flat;
            btnOtherNoBorder.Location = new System.Drawing.Point(208, 73);
            btnOtherNoBorder.Name = "button2";
            btnOtherNoBorder.Size = new System.Drawing.Size(168, 27);
            btnOtherNoBorder.TabIndex = 61;
            btnOtherNoBorder.Text = "其它试题没有边框";
            btnOtherNoBorder.UseVisualStyleBackColor = true;
            // 
            // btn_HClose
            // 
            btnClose.Location = new System.Drawing.Point(263, 276);
            btnClose.Name = "btn_HClose";
            btnClose.Size = new System.Drawing.Size(113, 27);
            btnClose.TabIndex = 62;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // button3
            // 
            btnAnsweredBack.FlatAppearance.BorderSize = 0;
            btnAnsweredBack.FlatStyle = FlatStyle.Flat;
            btnAnsweredBack.Location = new System.Drawing.Point(34, 118);
            btnAnsweredBack.Name = "button3";
            btnAnsweredBack.Size = new System.Drawing.Size(168, 27);
            btnAnsweredBack.TabIndex = 64;
            btnAnsweredBack.Text = "已答的试题背景色";
            btnAnsweredBack.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            btnUnansweredBack.FlatAppearance.BorderSize = 0;
            btnUnansweredBack.FlatStyle = FlatStyle.Flat;
            btnUnansweredBack.Location = new System.Drawing.Point(208, 118);
            btnUnansweredBack.Name = "button4";
            btnUnansweredBack.Size = new System.Drawing.Size(168, 27);
            btnUnansweredBack.TabIndex = 63;
            btnUnansweredBack.Text = "未答的试题背景色";
            btnUnansweredBack.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            btnRightFore.FlatAppearance.BorderSize = 0;
            btnRightFore.FlatStyle = FlatStyle.Flat;
            btnRightFore.Location = new System.Drawing.Point(34, 163);
            btnRightFore.Name = "button5";
            btnRightFore.Size = new System.Drawing.Size(168, 27);
            btnRightFore.TabIndex = 66;
            btnRightFore.Text = "答对的题目按钮文字颜色";
            btnRightFore.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            btnWrongFore.FlatAppearance.BorderSize = 0;
            btnWrongFore.FlatStyle = FlatStyle.Flat;
            btnWrongFore.Location = new System.Drawing.Point(208, 163);
            btnWrongFore.Name = "button6";
            btnWrongFore.Size = new System.Drawing.Size(168, 27);
            btnWrongFore.TabIndex = 65;
            btnWrongFore.Text = "答错的题目按钮文字颜色";
            btnWrongFore.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            btnFavoriteUnderline.FlatAppearance.BorderSize = 0;
            btnFavoriteUnderline.FlatStyle = FlatStyle.Flat;
            btnFavoriteUnderline.Location = new System.Drawing.Point(208, 208);
            btnFavoriteUnderline.Name = "button7";
            btnFavoriteUnderline.Size = new System.Drawing.Size(168, 27);
            btnFavoriteUnderline.TabIndex = 68;
            btnFavoriteUnderline.Text = "收藏的题目有下划线";
            btnFavoriteUnderline.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            btnPartRightFore.FlatAppearance.BorderSize = 0;
            btnPartRightFore.FlatStyle = FlatStyle.Flat;
            btnPartRightFore.Location = new System.Drawing.Point(34, 208);
            btnPartRightFore.Name = "button8";
            btnPartRightFore.Size = new System.Drawing.Size(168, 27);
            btnPartRightFore.TabIndex = 67;
            btnPartRightFore.Text = "部分对的题目按钮文字颜色";
            btnPartRightFore.UseVisualStyleBackColor = true;
            // 
            // FrmMSignHelp
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(413, 319);
            Controls.Add(btnFavoriteUnderline);
            Controls.Add(btnPartRightFore);
            Controls.Add(btnRightFore);
            Controls.Add(btnWrongFore);
            Controls.Add(btnAnsweredBack);
            Controls.Add(btnUnansweredBack);
            Controls.Add(btnClose);
            Controls.Add(btnOtherNoBorder);
            Controls.Add(btnCurrentBorder);
            Controls.Add(lblTitle);
            Controls.Add(panHide);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMSignHelp";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "题目标志含义";
            Load += SignHelpForm_Load;
            panHide.ResumeLayout(false);
            panHide.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
