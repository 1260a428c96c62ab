/*
 * Opens an image file in a window sized to the image and centred on the primary screen. The
 * constructor sets the title and loads the image, and double-clicking the picture closes the
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExamPractice.PictureView
{
    public class PictureViewForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        public PictureViewForm(String imagePath)
        {
            InitializeComponent();
            this.Text = AppCore.AppConfig.GetBrandText() + "考试练习系统";
            ShowImage(imagePath);
        }

        /// <summary>
        /// AutoSize gives the picture box the image's pixel size. Each dimension under 1024 wide or
        /// 600 high shrinks the window to that size plus the frame, so a 300-pixel-wide image with
        /// 16 pixels of frame gives a form 316 wide. Larger dimensions keep the current size and
        /// show only the part that fits. A load failure is swallowed, leaving an empty box at the
        /// designer size and default position.
        /// </summary>
        private void ShowImage(String imagePath)
        {
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            try
            {
                pictureBox1.Image = new Bitmap(imagePath);
                pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
                int imageWidth = pictureBox1.Width;
                int imageHeight = pictureBox1.Height;

                if (imageWidth < 1024)
                {
                    int borderWidth = this.Width - this.DisplayRectangle.Width;
                    this.Width = imageWidth + borderWidth;
                }

                if (imageHeight < 600)
                {
                    int borderHeight = this.Height - this.DisplayRectangle.Height;
                    this.Height = imageHeight + borderHeight;
                }

                // Centring is done by hand: on a 1920-pixel-wide screen, a form 316 wide gets x =
                // (1920 - 316) / 2 = 802.
                StartPosition = FormStartPosition.Manual;
                Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            }
            catch
            {
            }
        }

        private void PictureBox1_DoubleClick(Object sender, EventArgs args)
        {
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

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(474, 367);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new EventHandler(PictureBox1_DoubleClick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 493);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShowPic";
            this.Text = "蓝海考试练习系统";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
