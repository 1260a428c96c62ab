/*
 * Saves and loads one exercise summary per item key as a single comma-separated GB2312 line under
 * the data directory's "uksdata" folder. A missing or unreadable record loads as an empty summary
 * instead of failing.
 */
using System.Collections.Generic;

using ExerciseSummaries;
using FileIO;
using dn;

namespace UnitScores
{
    public class ScoreStore
    {
        //保存练习记录，并且返回记录情况
        public int SaveScore(ExerciseSummary temp)
        {
            if (temp == null)
            {
                return 0;
            }

            // The ".rar" name is only a file name; the content is plain text.
            string sPath = AppCore.AppConfig.GetDataDirectory() + "uksdata\\" + temp.eNoString + ".rar";
            // Field order is last time, best score, last score, attempt count, e.g. "t,90,75,3".
            // LoadScore reads them back by index 0 to 3 in the same order.
            string sOut = temp.eLastTime + "," + temp.eGoodScore + "," + temp.eLastScore + "," + temp.eDoTimes;
            FileHelper.WriteTextFile(sPath, sOut, "GB2312");
            return 1;
        }

        public static ExerciseSummary LoadScore(string sNo)
        {
            ExerciseSummary temp = CreateEmptyScore(sNo);
            string f = FileHelper.ReadFirstLine(AppCore.AppConfig.GetDataDirectory() + "uksdata\\" + sNo + ".rar", "GB2312");
            // A missing file or a first line shorter than 2 characters gives the "还未作答！" summary
            // with zero scores and attempts.
            if (f == null || f.Length < 2)
            {
                return temp;
            }

            List<string> ls = StringHelper.SplitToList(f, 5, ',');
            temp = new ExerciseSummary()
            {
                eNoString = sNo,
                eLastTime = ls[0],
                eGoodScore = StringHelper.ToDouble(ls[1]),
                eLastScore = StringHelper.ToDouble(ls[2]),
                eDoTimes = StringHelper.ToInt(ls[3])
            };
            return temp;
        }

        public static ExerciseSummary CreateEmptyScore(string sNo)
        {
            ExerciseSummary item = new ExerciseSummary()
            {
                eNoString = sNo,
                eLastTime = "还未作答！",
                eGoodScore = 0,
                eLastScore = 0,
                eDoTimes = 0
            };
            return item;
        }
    }
}
