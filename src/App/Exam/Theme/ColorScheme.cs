/*
 * Keeps a row height and six display colours in private fields behind Get/Set pairs, and Reset
 * puts all of them back to their starting values. Setters store values unchanged, so colours and
 * height can be changed in any order before Reset.
 */
using System.Drawing;

namespace App.Exam.Theme
{
    public class ColorScheme
    {
        public int GetRowHeight()
        {
            return rowHeight;
        }

        public void SetRowHeight(int value)
        {
            rowHeight = value;
        }

        public Color GetPassColor()
        {
            return passColor;
        }

        public void SetPassColor(Color value)
        {
            passColor = value;
        }

        public Color GetFailColor()
        {
            return failColor;
        }

        public void SetFailColor(Color value)
        {
            failColor = value;
        }

        public Color GetAccentColor()
        {
            return accentColor;
        }

        public void SetAccentColor(Color value)
        {
            accentColor = value;
        }

        public Color GetTextColor()
        {
            return textColor;
        }

        public void SetTextColor(Color value)
        {
            textColor = value;
        }

        public Color GetBackgroundColor()
        {
            return backgroundColor;
        }

        public void SetBackgroundColor(Color value)
        {
            backgroundColor = value;
        }

        public Color GetPanelColor()
        {
            return panelColor;
        }

        public void SetPanelColor(Color value)
        {
            panelColor = value;
        }

        /// <summary>
        /// Builds a throwaway instance so the field initializers below stay the only place the
        /// defaults are written; a new field needs its own copy line here or Reset will leave it
        /// unchanged. For example, after SetRowHeight(50), Reset sets the height back to 35.
        /// </summary>
        public void Reset()
        {
            ColorScheme d = new ColorScheme();
            rowHeight = d.rowHeight;
            passColor = d.passColor;
            failColor = d.failColor;
            accentColor = d.accentColor;
            textColor = d.textColor;
            backgroundColor = d.backgroundColor;
            panelColor = d.panelColor;
        }
        /// <summary>
        /// Row height starts at 35; the colours are fixed RGB values, which FromArgb gives full
        /// alpha.
        /// </summary>
        private int rowHeight = 35;
        private Color passColor = Color.FromArgb(32, 168, 57);
        private Color failColor = Color.FromArgb(228, 57, 60);
        private Color accentColor = Color.FromArgb(1, 77, 135);
        private Color textColor = Color.FromArgb(0, 0, 0);
        private Color backgroundColor = Color.FromArgb(230, 230, 255);
        private Color panelColor = Color.FromArgb(255, 255, 255);
    }
}
