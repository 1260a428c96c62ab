/*
 * Describes one on-screen element by number, names, text, position, size, font size, colours,
 * state flags and background, each kept in a private field behind a Get/Set method pair. Setters
 * store values unchanged and getters return them, so the class only carries data for whatever code
 * reads and positions the elements. System.Drawing is imported for the Color type of the two
 * colour fields.
 */
using System.Drawing;

namespace App.Exam.Layout
{
    public class GridLayout
    {
        public int GetNumber()
        {
            return number;
        }

        public void SetNumber(int value)
        {
            number = value;
        }

        public string GetName()
        {
            return name;
        }

        public void SetName(string value)
        {
            name = value;
        }

        public string GetControlName()
        {
            return controlName;
        }

        public void SetControlName(string value)
        {
            controlName = value;
        }

        public string GetText()
        {
            return text;
        }

        public void SetText(string value)
        {
            text = value;
        }

        public int GetLeft()
        {
            return left;
        }

        public void SetLeft(int value)
        {
            left = value;
        }

        public int GetTop()
        {
            return top;
        }

        public void SetTop(int value)
        {
            top = value;
        }

        public int GetWidth()
        {
            return width;
        }

        public void SetWidth(int value)
        {
            width = value;
        }

        public int GetHeight()
        {
            return height;
        }

        public void SetHeight(int value)
        {
            height = value;
        }

        public int GetFontSize()
        {
            return fontSize;
        }

        public void SetFontSize(int value)
        {
            fontSize = value;
        }

        public Color GetBackColor()
        {
            return backColor;
        }

        public void SetBackColor(Color value)
        {
            backColor = value;
        }

        public Color GetForeColor()
        {
            return foreColor;
        }

        public void SetForeColor(Color value)
        {
            foreColor = value;
        }

        /// <summary>
        /// Visibility is an int rather than a bool; nothing here restricts it to 0 or 1, so any
        /// integer round-trips.
        /// </summary>
        public int GetVisible()
        {
            return visible;
        }

        public void SetVisible(int value)
        {
            visible = value;
        }

        public int GetEnabled()
        {
            return enabled;
        }

        public void SetEnabled(int value)
        {
            enabled = value;
        }

        public string GetBackground()
        {
            return background;
        }

        public void SetBackground(string value)
        {
            background = value;
        }

        public string GetFlags()
        {
            return flags;
        }

        public void SetFlags(string value)
        {
            flags = value;
        }
        /// <summary>
        /// Position and size fields start at zero, giving a zero-sized element at the origin until
        /// they are set.
        /// </summary>
        private int number;
        private string name = "";
        private string controlName = "";
        private string text = "";
        private int left;
        private int top;
        private int width;
        private int height;
        /// <summary>
        /// Font size defaults to 10 rather than zero.
        /// </summary>
        private int fontSize = 10;
        /// <summary>
        /// With no initializer both colours start as the default Color value, which is Color.Empty,
        /// not black.
        /// </summary>
        private Color backColor;
        private Color foreColor;
        /// <summary>
        /// Visible and enabled both start at 1 rather than zero.
        /// </summary>
        private int visible = 1;
        private int enabled = 1;
        private string background = "";
        private string flags = "";
    }
}
