/*
 * Offers a demo video two ways. The constructor stores the URL and renders it as a QR code in the
 * picture box for scanning with a phone. The watch-on-PC button passes the same stored URL to
 * Process.Start and then closes the form.
 */
using System;
using System.Windows.Forms;
using App.Barcodes;
using AppCore;

namespace App.VideoDialogs
{
    public class VideoPromptForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnExit;
        private PictureBox picVideo;
        private Label lblHint;
        private Button btnWatchOnPc;
        private string videoUrl = "";

        public VideoPromptForm(string url)
        {
            InitializeComponent();
            videoUrl = url;
            Icon = AppConfig.GetIcon();
            // InitializeComponent must run before this line so that picVideo exists to receive the
            // generated image.
            picVideo.Image = new BarcodeHelper().CreateQrCode(url, 120);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnWatchOnPc_Click(object sender, EventArgs e)
        {
            // Passing a URL to Process.Start opens it with the system's default handler for that
            // address.
            System.Diagnostics.Process.Start(videoUrl);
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
            btnExit = new Button();
            picVideo = new PictureBox();
            lblHint = new Label();
            btnWatchOnPc = new Button();
            ((System.ComponentModel.ISupportInitialize)picVideo).BeginInit();
            SuspendLayout();
            // 
            // btnExit
            // 
            btnExit.Location = new System.Drawing.Point(142, 183);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(83, 29);
            btnExit.TabIndex = 0;
            btnExit.Text = "关闭";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;
            // 
            // picVideo
            // 
            picVideo.Location = new System.Drawing.Point(51, 41);
            picVideo.Margin = new Padding(3,4,3,4);
            picVideo.Name = "picVideo";
            picVideo.Size = new System.Drawing.Size(135, 126);
            picVideo.TabIndex = 5;
            picVideo.TabStop = false;
            // 
            // label2
            // 
            lblHint.Location = new System.Drawing.Point(12, 9);
            lblHint.Name = "label2";
            lblHint.Size = new System.Drawing.Size(213, 39);
            lblHint.TabIndex = 7;
            lblHint.Text = "请用抖音、浏览器、爱奇艺、微信、QQ等扫码在手机上观看 【请横屏观看】";
            // 
            // button1
            // 
            btnWatchOnPc.Location = new System.Drawing.Point(14, 183);
            btnWatchOnPc.Name = "button1";
            btnWatchOnPc.Size = new System.Drawing.Size(118, 29);
            btnWatchOnPc.TabIndex = 8;
            btnWatchOnPc.Text = "在电脑上看";
            btnWatchOnPc.UseVisualStyleBackColor = true;
            btnWatchOnPc.Click += btnWatchOnPc_Click;
            // 
            // FrmMOVideo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(243, 224);
            Controls.Add(picVideo);
            Controls.Add(btnWatchOnPc);
            Controls.Add(btnExit);
            Controls.Add(lblHint);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMOVideo";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "操作演示";
            ((System.ComponentModel.ISupportInitialize)picVideo).EndInit();
            ResumeLayout(false);
        }
    }
}
