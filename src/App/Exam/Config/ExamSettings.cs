/*
 * Holds one exam item's settings as private fields exposed through paired Get/Set methods, plus
 * one property, on top of the Models.Question2 base type. Each getter returns its field and each
 * setter overwrites it with no checks, so any value a caller passes, including null, negatives or
 * zero, is stored as-is. The methods share no state beyond their own field, so they can be called
 * in any order.
 */
namespace App.Exam.Config
{
    /// <summary>
    /// Every accessor here names a field declared in this class, so it reads and writes this
    /// class's own storage and not any base-type member that happens to share the name.
    /// </summary>
    public class ExamSettings : Models.Question2
    {
        public int GetIndex()
        {
            return index;
        }

        public void SetIndex(int value)
        {
            index = value;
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

        public float GetFullScore()
        {
            return fullScore;
        }

        public void SetFullScore(float value)
        {
            fullScore = value;
        }

        public float GetScore()
        {
            return score;
        }

        public void SetScore(float value)
        {
            score = value;
        }

        public string GetUserAnswer()
        {
            return userAnswer;
        }

        public void SetUserAnswer(string value)
        {
            userAnswer = value;
        }

        public int GetPageSize()
        {
            return pageSize;
        }

        public void SetPageSize(int value)
        {
            pageSize = value;
        }

        public string GetReport()
        {
            return report;
        }

        public void SetReport(string value)
        {
            report = value;
        }

        public bool GetIsMarked()
        {
            return isMarked;
        }

        public void SetIsMarked(bool value)
        {
            isMarked = value;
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

        /// <summary>
        /// Unlike the other members, the main file name is a property, so callers use assignment
        /// syntax; it still stores the value unchanged.
        /// </summary>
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

        public string GetDirectory()
        {
            return directory;
        }

        public void SetDirectory(string value)
        {
            directory = value;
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
        /// <summary>
        /// Numeric fields with no initializer start at zero, and isMarked starts false, until a
        /// setter runs.
        /// </summary>
        private int index;
        /// <summary>
        /// String fields start as empty strings, so getters return "" rather than null unless a
        /// setter was given null.
        /// </summary>
        private string title = "";
        private int columnCount;
        private float fullScore;
        /// <summary>
        /// Score and full score are separate floats; nothing here ties one to the other, so a score
        /// above the full score is stored without complaint.
        /// </summary>
        private float score;
        private string userAnswer = "";
        private int pageSize;
        private bool isMarked;
        private string report = "";
        private string prefix = "";
        private string suffix = "";
        private string separator = "";
        private string defaultName = "";
        /// <summary>
        /// The maximum length starts at 4, not zero, so a fresh instance already carries that
        /// limit.
        /// </summary>
        private int maxLength = 4;
        private string mainFileName = "";
        /// <summary>
        /// Offsets are kept as text, starting at "0", so any numeric use must parse them.
        /// </summary>
        private string leftOffset = "0";
        private string topOffset = "0";
        private string directory = "";
        private string tooltip = "";
        private string hint = "";
        private int level;
    }
}
