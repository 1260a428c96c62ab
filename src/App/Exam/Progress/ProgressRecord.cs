/*
 * Stores one person's attempt record; [Serializable] marks every field for runtime serialization,
 * including the private remark field behind its Get/Set methods and the auto-property backing
 * fields.
 */
using System;
namespace App.Exam.Progress
{
    [Serializable]
    public class ProgressRecord
    {
        public int AttemptNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as "ELSE" rather than empty, unlike the other strings.
        /// </summary>
        public string eNoString
        {
            get;
            set;
        } = "ELSE";

        public string uClass
        {
            get;
            set;
        } = "";

        public string uName
        {
            get;
            set;
        } = "";

        public string GetRemark() => remark;

        public void SetRemark(string value) => remark = value;

        public string eLastTime
        {
            get;
            set;
        } = "";

        public double eGoodScore { get; set; }

        public double eLastScore { get; set; }

        public int eDoTimes { get; set; }
        private string remark = "";
    }
}
