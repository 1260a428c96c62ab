/*
 * Resolves a configuration value by key through a chain of fallbacks. For "area" it first takes
 * the text between "<" and ">" on the first line of a GB2312 file. Keys in a fixed
 * hyphen-delimited list, when the app class is 1 or 2, are then asked of a parameter repository.
 * Otherwise the value is read from one of two config paths, chosen by a wider key list. If that
 * read comes back empty, the fallback is a "d"-prefixed default key, an about-us ini, or the
 * default path. WriteConfigValue writes only to the system archive path.
 */
using System;

using FileIO;
using dn;
using ExamFiles;

namespace Config
{
    public class ConfigReader
    {
        public static string GetConfigValue(string key)
        {
            string s = "";
            if (key == "area")
            {
                s = StringHelper.GetBetween(FileHelper.ReadFirstLine(new ExamFilePaths().GetKmdmPath(), "GB2312"), "<", ">");
                if (s.Trim() != "")
                {
                    return s;
                }
            }

            string sotherRef = "-uClassList-uTypeNum-uValueList-uTime-userSetPath-uSelf-qnopath-rndpath-exammaxfrm-operbigfrm-bakans-unitlog-quescopy-";
            // Membership is a plain substring search on the hyphen-delimited list. Position 0 is
            // the leading hyphen, so any key found inside the list passes, including a fragment of
            // an entry.
            if (AppCore.AppConfig.GetAppClass() > 0 && AppCore.AppConfig.GetAppClass() < 3 && sotherRef.IndexOf(key) > 0)
            {
                s = et.ParaRepository.GetParaValue(key);
                if (s.Trim() != "")
                {
                    return s;
                }
            }

            string S_GallaroDefault = ExamFilePaths.GetExamZipPath();
            string S_GallaroOftSet = ExamFilePaths.GetSysArchivePath();

            string sDir = S_GallaroDefault;
            // Keys in this wider list, the earlier list plus the display, area, userNN and reg2
            // names, are read from the system archive path rather than the exam zip path.
            if ((sotherRef + "-userVisualPan-area-user80-user81-user82-user90-user91-user92-user94-user95-user96-user97-user98-reg2-").IndexOf(key) > 0)
            {
                sDir = S_GallaroOftSet;
            }

            s = FileHelper.GetConfigValue(sDir, key);
            if (s == "")
            {
                string sUserRef = "-uClassList-uTypeNum-uValueList-uTime-userSetPath-";
                string sDndRef = "sydalin-notice-noticeUrl-sQQQun-sJQQQun-sQQQunValue-sWeiXin1-sWeiXin1Qdr-sWeiXin1gzh-tbpay-mainQQ-sQQ1-sQQ1T-sQQ2-sQQ2T-sWeiXin2-sWeiXin2T-Phone1-Phone2-sURL1-sURL1T-brand-pangetzcm-teaSupport-";
                if (sUserRef.IndexOf(key) > 0)
                {
                    // Builds the default-key fallback, e.g. "uTime" becomes "dTime". "userSetPath"
                    // is mapped by hand because the rule would give "dserSetPath".
                    string dkey = "d" + key.Substring(1);
                    if (key == "userSetPath")
                    {
                        dkey = "userDefaultPath";
                    }

                    s = FileHelper.GetConfigValue(S_GallaroDefault, dkey);
                }
                else if (sDndRef.IndexOf(key) > 0)
                {
                    s = FileHelper.GetConfigValue(ExamFilePaths.GetAboutUsIniPath(), key);
                }
                else
                {
                    s = FileHelper.GetConfigValue(S_GallaroDefault, key);
                }
            }

            // Only this path trims the result; the early returns above give the repository or file
            // text as it came.
            return s.Trim();
        }

        //写软件设置数据
        public int WriteConfigValue(string okey, string ovalue)
        {
            return FileHelper.SetConfigValue(ExamFilePaths.GetSysArchivePath(), okey, ovalue);
        }

        public static int IsNcreArea()
        {
            // Returns 1 when area is exactly one of the four names, or when km contains "NCRE_"
            // anywhere; every other case returns 0.
            if (AppCore.AppConfig.GetExamConfig().area == "NCRE" || AppCore.AppConfig.GetExamConfig().area == "一级" || AppCore.AppConfig.GetExamConfig().area == "二级" || AppCore.AppConfig.GetExamConfig().area == "三级" ||
              AppCore.AppConfig.GetExamConfig().km.IndexOf("NCRE_") >= 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
