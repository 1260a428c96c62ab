using System.Drawing;

namespace App.Exam.Layout
{
    public class GridLayout
    {
        public int GetRowCount()
        {
            return rowCount;
        }

        public void SetRowCount(int value)
        {
            rowCount = value;
        }

        public string GetFirstLabel()
        {
            return firstLabel;
        }

        public void SetFirstLabel(string value)
        {
            firstLabel = value;
        }

        public string GetSecondLabel()
        {
            return secondLabel;
        }

        public void SetSecondLabel(string value)
        {
            secondLabel = value;
        }

        public string GetThirdLabel()
        {
            return thirdLabel;
        }

        public void SetThirdLabel(string value)
        {
            thirdLabel = value;
        }

        public int GetTopMargin()
        {
            return topMargin;
        }

        public void SetTopMargin(int value)
        {
            topMargin = value;
        }

        public int GetLeftMargin()
        {
            return leftMargin;
        }

        public void SetLeftMargin(int value)
        {
            leftMargin = value;
        }

        public int GetRowSpan()
        {
            return rowSpan;
        }

        public void SetRowSpan(int value)
        {
            rowSpan = value;
        }

        public int GetColumnSpan()
        {
            return columnSpan;
        }

        public void SetColumnSpan(int value)
        {
            columnSpan = value;
        }

        public int GetSpacing()
        {
            return spacing;
        }

        public void SetSpacing(int value)
        {
            spacing = value;
        }

        public Color GetBorderColor()
        {
            return borderColor;
        }

        public void SetBorderColor(Color value)
        {
            borderColor = value;
        }

        public Color GetGridColor()
        {
            return gridColor;
        }

        public void SetGridColor(Color value)
        {
            gridColor = value;
        }

        public int GetMinRows()
        {
            return minRows;
        }

        public void SetMinRows(int value)
        {
            minRows = value;
        }

        public int GetMinColumns()
        {
            return minColumns;
        }

        public void SetMinColumns(int value)
        {
            minColumns = value;
        }

        public string GetGroupTitle()
        {
            return groupTitle;
        }

        public void SetGroupTitle(string value)
        {
            groupTitle = value;
        }

        public string GetFooterText()
        {
            return footerText;
        }

        public void SetFooterText(string value)
        {
            footerText = value;
        }
        private int rowCount;
        private string firstLabel = "";
        private string secondLabel = "";
        private string thirdLabel = "";
        private int topMargin;
        private int leftMargin;
        private int rowSpan;
        private int columnSpan;
        private int spacing = 10;
        private Color borderColor;
        private Color gridColor;
        private int minRows = 1;
        private int minColumns = 1;
        private string groupTitle = "";
        private string footerText = "";
    }
}
