/*
 * Stores favourite questions through ProgressRecord, keyed by class code and question number as a
 * string. Adding is refused with a message box when the custom URL or the class's source directory
 * contains "nosign".
 */
namespace Study.Favorites
{
    using AppCore;
    using App.Exam.Config;
    using ClassInfos;
    using ProgressRecords;
    using Study.Catalog;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FavoriteManager
    {
        /// <summary>
        /// Loads the question classes when none are cached (a null cache only), then returns
        /// ProgressRecord.CollectQuestionSummaries.
        /// </summary>
        public static List<ClassInfo> GetFavorites()
        {
            if (AppConfig.GetQuestionClasses() == null)
            {
                AppConfig.SetQuestionClasses(new QuestionCatalog().LoadQuestionClasses());
            }
            return ProgressRecord.CollectQuestionSummaries();
        }

        /// <summary>
        /// The question's marked state decides between adding and removing.
        /// </summary>
        public static void SetFavoriteFor(ExamSettings tmpXt)
        {
            SetFavorite(tmpXt.qClass, tmpXt.Number.ToString(), tmpXt.GetIsMarked());
        }

        public static void SetFavorite(string cqc, string cqno, bool cqf)
        {
            if (cqf)
            {
                AddFavorite(cqc, cqno);
            }
            else
            {
                RemoveFavorite(cqc, cqno);
            }
        }

        /// <summary>
        /// Both refusals show a message and record nothing; the URL check comes before the class
        /// lookup.
        /// </summary>
        public static void AddFavorite(string tqc, string tqno)
        {
            if (AppConfig.GetCustomUrl().IndexOf("nosign") >= 0)
            {
                MessageBox.Show("本题可能与其它题目有关联，不支持收藏！");
            }
            else if (QuestionCatalog.FindQuestionClass(tqc).GetSourceDir().IndexOf("nosign") >= 0)
            {
                MessageBox.Show("本题可能与其它题有关联，不支持收藏！");
            }
            else
            {
                ProgressRecord.AddRecord(tqc, tqno);
            }
        }

        public static void RemoveFavorite(string fqc, string fqno)
        {
            ProgressRecord.RemoveRecord(fqc, fqno);
        }
    }
}
