using System;
using System.Drawing;
using System.Windows.Forms;
using App.Controls;

namespace al
{
    /// <summary>
    /// 选择题选项按钮组：ChoiceType 0单选，1多选；结果为所选字母
    /// </summary>
    public class ChoiceButton : MaterialControl
    {
        public Image OptionImage { get; set; }
        public int ButtonWidth { get; set; }
        public int ChoiceType { get; set; }
        public int Options { get; set; }
        public int OptionFontSize { get; set; }
        public Color OptionForeColor { get; set; }
        public string StandardAnswer { get; set; }
        public bool ShowAnswer { get; set; }

        public Image fvh
        {
            get
            {
                return OptionImage;
            }
            set
            {
                OptionImage = value;
            }
        }

        public int fvk
        {
            get
            {
                return ButtonWidth;
            }
            set
            {
                ButtonWidth = value;
            }
        }

        public int fvi
        {
            get
            {
                return ChoiceType;
            }
            set
            {
                ChoiceType = value;
            }
        }

        public int fvj
        {
            get
            {
                return Options;
            }
            set
            {
                Options = value;
            }
        }

        public int fvl
        {
            get
            {
                return OptionFontSize;
            }
            set
            {
                OptionFontSize = value;
            }
        }

        public Color fvm
        {
            get
            {
                return OptionForeColor;
            }
            set
            {
                OptionForeColor = value;
            }
        }

        public string fvo
        {
            get
            {
                return StandardAnswer;
            }
            set
            {
                StandardAnswer = value;
            }
        }

        public bool fvn
        {
            get
            {
                return ShowAnswer;
            }
            set
            {
                ShowAnswer = value;
            }
        }

        private Image[] faces;

        /// <summary>选项图上下两半：未选、已选</summary>
        private static Image Half(Image img, int part)
        {
            if (img == null || img.Height < 2)
            {
                return null;
            }
            Bitmap b = new Bitmap(img);
            return b.Clone(new Rectangle(0, part * (img.Height / 2), img.Width, img.Height / 2), b.PixelFormat);
        }

        public string SelectedAnswer
        {
            get
            {
                return OperationResult;
            }
            set
            {
                OperationResult = value;
            }
        }

        public void SetAnswerChangedHandler(EventHandler handler)
        {
            AddChangedHandler(handler);
        }

        public void qw(Image img)
        {
            BuildOptions(img);
        }

        public void BuildOptions(Image img)
        {
            Controls.Clear();
            faces = new Image[] { Half(img, 0), Half(img, 1) };
            int h = 0;
            string answer = (StandardAnswer ?? "").ToUpper();
            Size min = img == null ? Size.Empty : new Size(img.Width, img.Height / 2);
            int x = 0;
            for (int i = 0; i < Options; i++)
            {
                string letter = ((char)('A' + i)).ToString();
                Button b = new Button();
                b.Text = letter;
                b.Tag = letter;
                b.FlatStyle = FlatStyle.Flat;
                b.BackgroundImageLayout = ImageLayout.Stretch;
                b.Font = new Font("微软雅黑", OptionFontSize);
                b.ForeColor = OptionForeColor;
                Size text = TextRenderer.MeasureText(letter, b.Font);
                b.Size = new Size(Math.Max(min.Width, text.Width + 16), Math.Max(min.Height, text.Height + 10));
                if (ShowAnswer && answer.IndexOf(letter) >= 0)
                {
                    b.ForeColor = Color.Green;
                }
                b.Location = new Point(x, 0);
                b.Click += Option_Click;
                Controls.Add(b);
                x += b.Width + ButtonWidth;
                h = Math.Max(h, b.Height);
            }
            Size = new Size(Math.Max(x, 1), Math.Max(h, 1));
            ShowSelection();
        }

        private void Option_Click(object sender, EventArgs e)
        {
            string letter = (string)((Button)sender).Tag;
            string result = OperationResult ?? "";
            if (ChoiceType == 1)
            {
                result = result.IndexOf(letter) >= 0 ? result.Replace(letter, "") : result + letter;
                char[] letters = result.ToCharArray();
                Array.Sort(letters);
                result = new string(letters);
            }
            else
            {
                result = letter;
            }
            OperationResult = result;
            ShowSelection();
            OnChanged(EventArgs.Empty);
        }

        private void ShowSelection()
        {
            string result = OperationResult ?? "";
            foreach (Control b in Controls)
            {
                bool on = result.IndexOf((string)b.Tag) >= 0;
                ((Button)b).FlatAppearance.BorderSize = on ? 3 : 1;
                b.BackColor = on && faces[1] == null ? SystemColors.Highlight : SystemColors.Control;
                b.BackgroundImage = faces[on ? 1 : 0];
            }
        }
    }
}
