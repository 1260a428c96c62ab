using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Registration
{
    public partial class OfflineRegisterForm
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private SplitContainer splitOffLine;
        private Label label1;
        private PictureBox picWeiXin;
        private Label label3;
        private Label label5;
        private TextBox txtZmZcm;
        private Label lblZmZcmInfo;
        private Button btnZmReg;
        private Label label2;
        private Button btnClose;
        private Label lblOnlineReg;
        private Label label4;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitOffLine = new System.Windows.Forms.SplitContainer();
            this.lblOnlineReg = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picWeiXin = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtZmZcm = new System.Windows.Forms.TextBox();
            this.lblZmZcmInfo = new System.Windows.Forms.Label();
            this.btnZmReg = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.splitOffLine.Panel1.SuspendLayout();
            this.splitOffLine.Panel2.SuspendLayout();
            this.splitOffLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWeiXin)).BeginInit();
            this.SuspendLayout();
            // 
            // splitOffLine
            // 
            this.splitOffLine.BackColor = System.Drawing.Color.White;
            this.splitOffLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitOffLine.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitOffLine.IsSplitterFixed = true;
            this.splitOffLine.Location = new System.Drawing.Point(0, 0);
            this.splitOffLine.Name = "splitOffLine";
            this.splitOffLine.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitOffLine.Panel1
            // 
            this.splitOffLine.Panel1.BackColor = System.Drawing.Color.White;
            this.splitOffLine.Panel1.Controls.Add(this.lblOnlineReg);
            this.splitOffLine.Panel1.Controls.Add(this.label5);
            this.splitOffLine.Panel1.Controls.Add(this.label3);
            this.splitOffLine.Panel1.Controls.Add(this.label1);
            this.splitOffLine.Panel1.Controls.Add(this.picWeiXin);
            // 
            // splitOffLine.Panel2
            // 
            this.splitOffLine.Panel2.BackColor = System.Drawing.Color.White;
            this.splitOffLine.Panel2.Controls.Add(this.label4);
            this.splitOffLine.Panel2.Controls.Add(this.btnClose);
            this.splitOffLine.Panel2.Controls.Add(this.label2);
            this.splitOffLine.Panel2.Controls.Add(this.txtZmZcm);
            this.splitOffLine.Panel2.Controls.Add(this.lblZmZcmInfo);
            this.splitOffLine.Panel2.Controls.Add(this.btnZmReg);
            this.splitOffLine.Size = new System.Drawing.Size(512, 472);
            this.splitOffLine.SplitterDistance = 348;
            this.splitOffLine.TabIndex = 7;
            // 
            // lblOnlineReg
            // 
            this.lblOnlineReg.AutoSize = true;
            this.lblOnlineReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOnlineReg.ForeColor = System.Drawing.Color.DarkGray;
            this.lblOnlineReg.Location = new System.Drawing.Point(416, 5);
            this.lblOnlineReg.Name = "lblOnlineReg";
            this.lblOnlineReg.Size = new System.Drawing.Size(89, 12);
            this.lblOnlineReg.TabIndex = 25;
            this.lblOnlineReg.Text = "试一下在线验证";
            this.lblOnlineReg.Click += new System.EventHandler(this.lblOnlineReg_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(54, 275);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "例如 UC浏览器、label5";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.ForestGreen;
            this.label3.Location = new System.Drawing.Point(331, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(187, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "← 扫一扫（不是付款）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(7, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "别怕，认识字就会操作。看字，看字";
            // 
            // picWeiXin
            // 
            this.picWeiXin.Location = new System.Drawing.Point(29, 37);
            this.picWeiXin.Name = "picWeiXin";
            this.picWeiXin.Size = new System.Drawing.Size(111, 111);
            this.picWeiXin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picWeiXin.TabIndex = 10;
            this.picWeiXin.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(394, 48);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 33);
            this.btnClose.TabIndex = 25;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.SaddleBrown;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(209, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "这是正常情况，不要害怕，不是付款，";
            // 
            // txtZmZcm
            // 
            this.txtZmZcm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZmZcm.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtZmZcm.Location = new System.Drawing.Point(141, 9);
            this.txtZmZcm.MaxLength = 40;
            this.txtZmZcm.Name = "txtZmZcm";
            this.txtZmZcm.Size = new System.Drawing.Size(338, 23);
            this.txtZmZcm.TabIndex = 0;
            this.txtZmZcm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtZmZcm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZmZcm_KeyPress);
            // 
            // lblZmZcmInfo
            // 
            this.lblZmZcmInfo.AutoSize = true;
            this.lblZmZcmInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblZmZcmInfo.Location = new System.Drawing.Point(11, 12);
            this.lblZmZcmInfo.Name = "lblZmZcmInfo";
            this.lblZmZcmInfo.Size = new System.Drawing.Size(112, 14);
            this.lblZmZcmInfo.TabIndex = 16;
            this.lblZmZcmInfo.Text = "请输入字母码：";
            // 
            // btnZmReg
            // 
            this.btnZmReg.Location = new System.Drawing.Point(314, 48);
            this.btnZmReg.Name = "btnZmReg";
            this.btnZmReg.Size = new System.Drawing.Size(74, 33);
            this.btnZmReg.TabIndex = 23;
            this.btnZmReg.Text = "注册";
            this.btnZmReg.UseVisualStyleBackColor = true;
            this.btnZmReg.Click += new System.EventHandler(this.btnZmReg_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "请保证电脑日期正确！否则请再来一次。";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 472);
            this.Controls.Add(this.splitOffLine);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegOffLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "离线注册";
            this.splitOffLine.Panel1.ResumeLayout(false);
            this.splitOffLine.Panel1.PerformLayout();
            this.splitOffLine.Panel2.ResumeLayout(false);
            this.splitOffLine.Panel2.PerformLayout();
            this.splitOffLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWeiXin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
