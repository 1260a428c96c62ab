/*
 * Gates redoing a question behind a typed password. The OK handler compares the text box against a
 * fixed string and reports the outcome through AppConfig.SetStatusText, closing only on a match.
 * Cancel reports the failure value and closes.
 */
using System;
using System.Windows.Forms;
using AppCore;

namespace App.RedoDialogs
{
    public class RedoPasswordForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblWarning;
        private Label lblPrompt;
        private TextBox txtPassword;
        private Button btnOk;
        private Button btnCancel;

        public RedoPasswordForm()
        {
            InitializeComponent();
            Icon = AppConfig.GetIcon();
        }

        /// <summary>
        /// On a mismatch the form stays open after the message box so the user can try again, and
        /// each failed try sets the failure status again.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text == "gallaro")
            {
                AppConfig.SetStatusText("gallaro");
                Close();
                return;
            }
            string message = "密码不正确。\r\n请尽量不要重做本题，没有重做的必要。\r\n\r\n密码是 gallaro。";
            string caption = "您不适合重做本题";
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            AppConfig.SetStatusText("xxxx");
        }

        /// <summary>
        /// Cancel sets the same status as a wrong password. With ControlBox false the title bar has
        /// no close box, so this button is the visible way out without a match.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            AppConfig.SetStatusText("xxxx");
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
            lblWarning = new Label();
            lblPrompt = new Label();
            txtPassword = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            lblWarning.Location = new System.Drawing.Point(30, 23);
            lblWarning.Name = "label1";
            lblWarning.Size = new System.Drawing.Size(258, 35);
            lblWarning.TabIndex = 0;
            lblWarning.Text = "不建议您重做本题。只有在您破坏了源文件后，不得已时才可重做本题。";
            // 
            // label2
            // 
            lblPrompt.AutoSize = true;
            lblPrompt.Location = new System.Drawing.Point(30, 58);
            lblPrompt.Name = "label2";
            lblPrompt.Size = new System.Drawing.Size(173, 12);
            lblPrompt.TabIndex = 1;
            lblPrompt.Text = "请监考老师输入重做密码：gallaro";
            // 
            // textBox1
            // 
            txtPassword.Location = new System.Drawing.Point(33, 88);
            txtPassword.Name = "textBox1";
            txtPassword.PasswordChar = '●';
            txtPassword.Size = new System.Drawing.Size(254, 21);
            txtPassword.TabIndex = 2;
            // 
            // button1
            // 
            btnOk.Location = new System.Drawing.Point(33, 154);
            btnOk.Name = "button1";
            btnOk.Size = new System.Drawing.Size(107, 34);
            btnOk.TabIndex = 3;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // button2
            // 
            btnCancel.Location = new System.Drawing.Point(180, 154);
            btnCancel.Name = "button2";
            btnCancel.Size = new System.Drawing.Size(107, 34);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // FrmMReDo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(323, 222);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(txtPassword);
            Controls.Add(lblPrompt);
            Controls.Add(lblWarning);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FrmMReDo";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "重做本题密码: gallaro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
