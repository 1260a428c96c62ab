/*
 * Asks the user to confirm handing in an exam by typing a code that must match the hidden
 * lblSubmValue, with up to two further message-box confirmations. The outcome is not returned
 * through DialogResult; it is stored with AppConfig.SetMessageText as "confirm" or "nosubfirm"
 * before the form closes. The code mode is read from lblSubmValue.Tag and the extra steps from
 * btnSubmOK.Tag. The designer sets neither tag, so both must be non-null by the time they are
 * read, or ToString throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dn;
using App.Exam2;

namespace ExamPractice.SubmitConfirm
{
    public class SubmitConfirmForm : Form
    {

        private System.ComponentModel.IContainer components;
        private Label lbli;
        private Label lblSubm1;
        private Label lblSubm2;
        private Label lblSubm3;
        private Label lblSubm4;
        private Label lblSubm5;
        private Button btnSubmOK;
        private Button btnSubmCancel;
        private TextBox txtSubmValue;
        private Label lblSubmValue;

        public SubmitConfirmForm()
        {
            InitializeComponent();
            Icon = AppCore.AppConfig.GetIcon();
            ExamFormHelper formHelper = new ExamFormHelper();
            formHelper.ApplyFormSettings(this, 0);
            // The default code is the designer's "Y". With "[rand]", the one character after it
            // gives the code length, so "[rand]6" yields six random characters. A value of zero or
            // below falls back to 4, and values above 10 are capped at 10. With "[ksno]", the code
            // is the user's number, which is also appended to the title.
            String mode = lblSubmValue.Tag.ToString().ToLower();

            if (mode.IndexOf("[rand]") >= 0)
            {
                int length = StringHelper.ToInt(StringHelper.Left(StringHelper.GetTextAfter(mode, "[rand]"), 1));

                if (length <= 0)
                {
                    length = 4;
                }

                if (length > 10)
                {
                    length = 10;
                }

                lblSubmValue.Text = StringHelper.NormalizeCode(StringHelper.RandomCode(length));
            }
            else if (mode.IndexOf("[ksno]") >= 0)
            {
                lblSubmValue.Text = AppCore.AppConfig.GetProfile().userNo;
                this.Text = lblSubm2.Text + AppCore.AppConfig.GetProfile().userNo;
            }

            txtSubmValue.Focus();
        }

        /// <summary>
        /// The comparison ignores case, and a wrong code counts as cancelling rather than allowing
        /// a retry. Without "preconfirm" in the tag, a correct code submits at once. With it, the
        /// dialog hides and one more OK/Cancel box must be accepted. "preconfirm3" also contains
        /// "preconfirm", so it goes through that box and then a final one, and any Cancel records
        /// the cancel outcome.
        /// </summary>
        private void BtnSubmOK_Click(Object sender, EventArgs args)
        {
            if (txtSubmValue.Text.ToLower() == lblSubmValue.Text.ToLower())
            {
                if (btnSubmOK.Tag.ToString().ToLower().IndexOf("preconfirm") < 0)
                {
                    ConfirmSubmit();
                    return;
                }
                else
                {
                    this.Visible = false;
                    DialogResult result = MessageBox.Show("【再次确认！】\r\n执行“交卷”将不能继续答题！\r\n\r\n确认：执行交卷\r\n取消：继续答题", "交卷提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                    if (result == DialogResult.OK)
                    {
                        if (btnSubmOK.Tag.ToString().ToLower().IndexOf("preconfirm3") >= 0)
                        {
                            DialogResult finalResult = MessageBox.Show("【最终确认！】\r\n执行“交卷”将不能继续答题！\r\n\r\n确认：执行交卷\r\n取消：继续答题", "交卷提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                            if (finalResult == DialogResult.OK)
                            {
                                ConfirmSubmit();
                                return;
                            }
                            else
                            {
                                CancelSubmit();
                                return;
                            }
                        }
                        else
                        {
                            ConfirmSubmit();
                            return;
                        }
                    }
                    else
                    {
                        CancelSubmit();
                    }
                }
            }
            else
            {
                CancelSubmit();
                return;
            }
        }

        private void BtnSubmCancel_Click(Object sender, EventArgs args)
        {
            CancelSubmit();
        }

        private void CancelSubmit()
        {
            AppCore.AppConfig.SetMessageText("nosubfirm");
            Close();
        }

        private void ConfirmSubmit()
        {
            AppCore.AppConfig.SetMessageText("confirm");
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
        /// With no control box, the title bar offers no close button, and TopMost keeps the dialog
        /// above other windows. The entry box has tab index 0, so typing starts there.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbli = new Label();
            this.lblSubm1 = new Label();
            this.lblSubm2 = new Label();
            this.lblSubm3 = new Label();
            this.lblSubm4 = new Label();
            this.lblSubm5 = new Label();
            this.btnSubmOK = new Button();
            this.btnSubmCancel = new Button();
            this.txtSubmValue = new TextBox();
            this.lblSubmValue = new Label();
            this.SuspendLayout();
            // 
            // lbli
            // 
            this.lbli.BackColor = Color.Transparent;
            this.lbli.BorderStyle = BorderStyle.FixedSingle;
            this.lbli.Font = new Font("黑体", 26.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            this.lbli.ForeColor = Color.Blue;
            this.lbli.Location = new System.Drawing.Point(12, 18);
            this.lbli.Name = "lbli";
            this.lbli.Size = new System.Drawing.Size(38, 40);
            this.lbli.TabIndex = 1;
            this.lbli.Text = "i";
            this.lbli.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSubm1
            // 
            this.lblSubm1.AutoSize = true;
            this.lblSubm1.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            this.lblSubm1.ForeColor = Color.FromArgb(((Int32)(((Byte)(56)))), ((Int32)(((Byte)(115)))), ((Int32)(((Byte)(203)))));
            this.lblSubm1.Location = new System.Drawing.Point(68, 18);
            this.lblSubm1.Name = "lblSubm1";
            this.lblSubm1.Size = new System.Drawing.Size(59, 13);
            this.lblSubm1.TabIndex = 2;
            this.lblSubm1.Text = "首次确认";
            // 
            // lblSubm2
            // 
            this.lblSubm2.AutoSize = true;
            this.lblSubm2.Location = new System.Drawing.Point(68, 46);
            this.lblSubm2.Name = "lblSubm2";
            this.lblSubm2.Size = new System.Drawing.Size(305, 12);
            this.lblSubm2.TabIndex = 3;
            this.lblSubm2.Text = "执行“交卷”将不能继续答题，确认交卷请在确认码框内";
            // 
            // lblSubm3
            // 
            this.lblSubm3.AutoSize = true;
            this.lblSubm3.Location = new System.Drawing.Point(68, 67);
            this.lblSubm3.Name = "lblSubm3";
            this.lblSubm3.Size = new System.Drawing.Size(137, 12);
            this.lblSubm3.TabIndex = 4;
            this.lblSubm3.Text = "输入“Y”,并点击确认。";
            // 
            // lblSubm4
            // 
            this.lblSubm4.AutoSize = true;
            this.lblSubm4.Location = new System.Drawing.Point(68, 98);
            this.lblSubm4.Name = "lblSubm4";
            this.lblSubm4.Size = new System.Drawing.Size(89, 12);
            this.lblSubm4.TabIndex = 5;
            this.lblSubm4.Text = "确认：执行交卷";
            // 
            // lblSubm5
            // 
            this.lblSubm5.AutoSize = true;
            this.lblSubm5.Location = new System.Drawing.Point(68, 121);
            this.lblSubm5.Name = "lblSubm5";
            this.lblSubm5.Size = new System.Drawing.Size(89, 12);
            this.lblSubm5.TabIndex = 6;
            this.lblSubm5.Text = "返回：继续答题";
            // 
            // btnSubmOK
            // 
            this.btnSubmOK.Location = new System.Drawing.Point(188, 148);
            this.btnSubmOK.Name = "btnSubmOK";
            this.btnSubmOK.Size = new System.Drawing.Size(75, 26);
            this.btnSubmOK.TabIndex = 7;
            this.btnSubmOK.Text = "确认";
            this.btnSubmOK.UseVisualStyleBackColor = true;
            this.btnSubmOK.Click += new EventHandler(BtnSubmOK_Click);
            // 
            // btnSubmCancel
            // 
            this.btnSubmCancel.Location = new System.Drawing.Point(284, 148);
            this.btnSubmCancel.Name = "btnSubmCancel";
            this.btnSubmCancel.Size = new System.Drawing.Size(75, 26);
            this.btnSubmCancel.TabIndex = 8;
            this.btnSubmCancel.Text = "返回";
            this.btnSubmCancel.UseVisualStyleBackColor = true;
            this.btnSubmCancel.Click += new EventHandler(BtnSubmCancel_Click);
            // 
            // txtSubmValue
            // 
            this.txtSubmValue.Location = new System.Drawing.Point(224, 67);
            this.txtSubmValue.Name = "txtSubmValue";
            this.txtSubmValue.Size = new System.Drawing.Size(64, 21);
            this.txtSubmValue.TabIndex = 0;
            // 
            // lblSubmValue
            // 
            this.lblSubmValue.AutoSize = true;
            this.lblSubmValue.Location = new System.Drawing.Point(305, 76);
            this.lblSubmValue.Name = "lblSubmValue";
            this.lblSubmValue.Size = new System.Drawing.Size(11, 12);
            this.lblSubmValue.TabIndex = 10;
            this.lblSubmValue.Text = "Y";
            this.lblSubmValue.Visible = false;
            // 
            // FrmSubmitConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 185);
            this.ControlBox = false;
            this.Controls.Add(this.lblSubmValue);
            this.Controls.Add(this.txtSubmValue);
            this.Controls.Add(this.btnSubmCancel);
            this.Controls.Add(this.btnSubmOK);
            this.Controls.Add(this.lblSubm5);
            this.Controls.Add(this.lblSubm4);
            this.Controls.Add(this.lblSubm3);
            this.Controls.Add(this.lblSubm2);
            this.Controls.Add(this.lblSubm1);
            this.Controls.Add(this.lbli);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSubmitConfirm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "蓝海交卷提示";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
