namespace App.Exam.Config
{
    public class ExamSettings : Models.Question2
    {
        public int GetRetryCount()
        {
            return retryCount;
        }

        public void SetRetryCount(int value)
        {
            retryCount = value;
        }

        public string GetTitle()
        {
            return title;
        }

        public void SetTitle(string value)
        {
            title = value;
        }

        public int GetColumnCount()
        {
            return columnCount;
        }

        public void SetColumnCount(int value)
        {
            columnCount = value;
        }

        public float GetScale()
        {
            return scale;
        }

        public void SetScale(float value)
        {
            scale = value;
        }

        public float GetOpacity()
        {
            return opacity;
        }

        public void SetOpacity(float value)
        {
            opacity = value;
        }

        public string GetFooter()
        {
            return footer;
        }

        public void SetFooter(string value)
        {
            footer = value;
        }

        public int GetPageSize()
        {
            return pageSize;
        }

        public void SetPageSize(int value)
        {
            pageSize = value;
        }

        public string GetHeader()
        {
            return header;
        }

        public void SetHeader(string value)
        {
            header = value;
        }

        public bool GetIsEnabled()
        {
            return isEnabled;
        }

        public void SetIsEnabled(bool value)
        {
            isEnabled = value;
        }

        public string GetPrefix()
        {
            return prefix;
        }

        public void SetPrefix(string value)
        {
            prefix = value;
        }

        public string GetSuffix()
        {
            return suffix;
        }

        public void SetSuffix(string value)
        {
            suffix = value;
        }

        public string GetSeparator()
        {
            return separator;
        }

        public void SetSeparator(string value)
        {
            separator = value;
        }

        public string GetDefaultName()
        {
            return defaultName;
        }

        public void SetDefaultName(string value)
        {
            defaultName = value;
        }

        public int GetMaxLength()
        {
            return maxLength;
        }

        public void SetMaxLength(int value)
        {
            maxLength = value;
        }

        public string oMainFileName
        {
            get
            {
                return mainFileName;
            }
            set
            {
                mainFileName = value;
            }
        }

        public string GetLeftOffset()
        {
            return leftOffset;
        }

        public void SetLeftOffset(string value)
        {
            leftOffset = value;
        }

        public string GetTopOffset()
        {
            return topOffset;
        }

        public void SetTopOffset(string value)
        {
            topOffset = value;
        }

        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string value)
        {
            caption = value;
        }

        public string GetTooltip()
        {
            return tooltip;
        }

        public void SetTooltip(string value)
        {
            tooltip = value;
        }

        public string GetHint()
        {
            return hint;
        }

        public void SetHint(string value)
        {
            hint = value;
        }

        public int GetLevel()
        {
            return level;
        }

        public void SetLevel(int value)
        {
            level = value;
        }
        private int retryCount;
        private string title = "";
        private int columnCount;
        private float scale;
        private float opacity;
        private string footer = "";
        private int pageSize;
        private bool isEnabled;
        private string header = "";
        private string prefix = "";
        private string suffix = "";
        private string separator = "";
        private string defaultName = "";
        private int maxLength = 4;
        private string mainFileName = "";
        private string leftOffset = "0";
        private string topOffset = "0";
        private string caption = "";
        private string tooltip = "";
        private string hint = "";
        private int level;
    }
}
