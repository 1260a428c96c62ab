using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Controls;
using AppCore;
using dn;
using FileIO;

namespace c
{
    /// <summary>
    /// 拖拽填空：把小图拖到目标位置。素材文件夹中 imtest.rar 第1行为目标区域"x,y,w,h;"，
    /// 第2行为小图"x,y:文字;"（有 n.jpg 时显示图片），main.jpg 为底图；结果"目标,小图;"存于 imconline.rar
    /// </summary>
    public class DragBlankControl : MaterialControl
    {
        private PictureBox pictureMain = new PictureBox();
        private Rectangle[] regions;
        private Label[] pieces;
        private Point[] homes;
        private int[] placed;
        private Point grip;

        public DragBlankControl()
        {
            Load += DragBlankControl_Load;
        }

        private void DragBlankControl_Load(object sender, EventArgs e)
        {
            List<string> lines = FileHelper.ReadAllNonEmptyLines(MaterialFolder + "\\imtest.rar", "GB2312");
            lines.Add("");
            lines.Add("");
            string mainPic = MaterialFolder + "\\main.jpg";
            pictureMain.Size = new Size(718, 242);
            if (File.Exists(mainPic))
            {
                pictureMain.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(mainPic)));
                pictureMain.Size = pictureMain.Image.Size;
            }
            pictureMain.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(pictureMain);
            List<string> targets = StringHelper.SplitToList(lines[0], 0, ';');
            regions = new Rectangle[targets.Count];
            placed = new int[targets.Count];
            for (int i = 0; i < targets.Count; i++)
            {
                List<string> v = StringHelper.SplitToList(targets[i], 4, ',');
                regions[i] = new Rectangle(StringHelper.ToInt(v[0]), StringHelper.ToInt(v[1]), StringHelper.ToInt(v[2]), StringHelper.ToInt(v[3]));
                placed[i] = -1;
            }
            List<string> items = StringHelper.SplitToList(lines[1], 0, ';');
            pieces = new Label[items.Count];
            homes = new Point[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                homes[i] = new Point(StringHelper.ToInt(StringHelper.Before(items[i], ",")), StringHelper.ToInt(StringHelper.Between(items[i], ",", ":")));
                Label piece = new Label();
                piece.AutoSize = true;
                piece.BorderStyle = BorderStyle.FixedSingle;
                piece.BackColor = SystemColors.Window;
                piece.Text = StringHelper.After(items[i], ":").Replace(" CR ", "\r\n");
                string pic = MaterialFolder + "\\" + i + ".jpg";
                if (File.Exists(pic))
                {
                    piece.AutoSize = false;
                    piece.Text = "";
                    piece.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(pic)));
                    piece.Size = piece.Image.Size;
                }
                piece.Tag = i;
                piece.Location = homes[i];
                piece.MouseDown += Piece_MouseDown;
                piece.MouseMove += Piece_MouseMove;
                piece.MouseUp += Piece_MouseUp;
                pieces[i] = piece;
                pictureMain.Controls.Add(piece);
            }
            List<string> saved = FileHelper.ReadAllNonEmptyLines(MaterialFolder + "\\imconline.rar", "GB2312");
            foreach (string pair in StringHelper.SplitToList(saved.Count > 0 ? saved[0] : "", 0, ';'))
            {
                int t = StringHelper.ToInt(StringHelper.Before(pair, ","));
                int p = StringHelper.ToInt(StringHelper.After(pair, ","));
                if (pair.IndexOf(",") > 0 && t < regions.Length && p < pieces.Length)
                {
                    Place(p, t);
                }
            }
            Button btnRedo = AddButton("重做", 30);
            btnRedo.Click += BtnRedo_Click;
            Button btnClose = AddButton("保存并关闭", pictureMain.Width - 135);
            btnClose.Click += BtnClose_Click;
            Size = new Size(pictureMain.Width, btnClose.Bottom + 10);
            SaveResult(0);
        }

        private Button AddButton(string text, int left)
        {
            Button b = new Button();
            b.Text = text;
            b.Size = new Size(105, 30);
            b.Location = new Point(left, pictureMain.Height + 10);
            Controls.Add(b);
            return b;
        }

        private void Piece_MouseDown(object sender, MouseEventArgs e)
        {
            grip = e.Location;
            ((Control)sender).BringToFront();
        }

        private void Piece_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control piece = (Control)sender;
                piece.Location = new Point(piece.Left + e.X - grip.X, piece.Top + e.Y - grip.Y);
            }
        }

        private void Piece_MouseUp(object sender, MouseEventArgs e)
        {
            Control piece = (Control)sender;
            Point center = new Point(piece.Left + piece.Width / 2, piece.Top + piece.Height / 2);
            int target = Array.FindIndex(regions, r => r.Contains(center));
            Place((int)piece.Tag, target);
            SaveResult(1);
        }

        private void Place(int p, int target)
        {
            for (int t = 0; t < placed.Length; t++)
            {
                if (placed[t] == p)
                {
                    placed[t] = -1;
                }
            }
            if (target < 0)
            {
                pieces[p].Location = homes[p];
                return;
            }
            if (placed[target] >= 0)
            {
                pieces[placed[target]].Location = homes[placed[target]];
            }
            placed[target] = p;
            pieces[p].Location = regions[target].Location;
        }

        private void BtnRedo_Click(object sender, EventArgs e)
        {
            for (int t = 0; t < placed.Length; t++)
            {
                if (placed[t] >= 0)
                {
                    Place(placed[t], -1);
                }
            }
            SaveResult(1);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            SaveResult(2);
            AppConfig.SetStatusText("btnClose");
            OnChanged(EventArgs.Empty);
        }

        private void SaveResult(int ir)
        {
            string text = "";
            for (int t = 0; t < placed.Length; t++)
            {
                if (placed[t] >= 0)
                {
                    text = text + t + "," + placed[t] + ";";
                }
            }
            OperationResult = text;
            if (ir >= 1)
            {
                FileHelper.WriteTextFile(MaterialFolder + "\\imconline.rar", text, "GB2312");
            }
            if (ir == 1)
            {
                AppConfig.SetStatusText("saveclick");
                OnChanged(EventArgs.Empty);
            }
        }
    }
}
