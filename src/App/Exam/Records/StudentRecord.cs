/*
 * Holds one student's number, class, name, answer count, comment and two lists of answers, marked
 * [Serializable] so all its fields, private ones included, are serialized together.
 */
using System;
using System.Collections.Generic;
namespace App.Exam.Records
{
    [Serializable]
    public class StudentRecord
    {
        public int Number
        {
            get;
            set;
        }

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

        public int GetAnswerCount()
        {
            return answerCount;
        }

        public void SetAnswerCount(int value)
        {
            answerCount = value;
        }

        public string GetComment()
        {
            return comment;
        }

        public void SetComment(string value)
        {
            comment = value;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes a caller makes to it change this
        /// record; it is null until SetCorrectAnswers runs.
        /// </summary>
        public List<string> GetCorrectAnswers()
        {
            return correctAnswers;
        }

        public void SetCorrectAnswers(List<string> value)
        {
            correctAnswers = value;
        }

        public List<string> GetWrongAnswers()
        {
            return wrongAnswers;
        }

        public void SetWrongAnswers(List<string> value)
        {
            wrongAnswers = value;
        }
        private int answerCount;
        private string comment = "";
        /// <summary>
        /// Neither list has an initializer, so both start null.
        /// </summary>
        private List<string> correctAnswers;
        private List<string> wrongAnswers;
    }
}
