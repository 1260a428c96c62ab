/*
 * Reads and writes settings by key through ConfigReader; ReadLegacySetting and
 * SaveSettingToAllStores also use ParaRepository. For the keys userSetPath and userDefaultPath,
 * saved values hold [MyDocuments] and [MyDesktop] placeholders. These are expanded to the current
 * user's folders on read and put back on write, so a saved path survives a change of user folder.
 */
using System;
using bw;
using AppCore;
using Config;
using et;
using es;
using System.Windows.Forms;
using dn;
namespace App.Settings2
{
    public class SettingsService
    {
        public static string ReadSetting(string gjz)
        {//只返回路径的值的函数
            string valueV = ConfigReader.GetConfigValue(gjz);

            return ExpandPathPlaceholders(gjz, valueV);
        }

            /// <summary>
            /// Same path expansion as ReadSetting, but the raw value comes from ParaRepository.
            /// </summary>
            public static string ReadLegacySetting(string gjz)
        {//只返回路径的值的函数，加对竖排进行调用
            string valueV=ParaRepository.GetParaValue(gjz);
            return ExpandPathPlaceholders(gjz, valueV);
        }
        public int SaveSetting(string gjz, string value)
        {//存储用户自定义的业务数据,提交修改
            return new ConfigReader().WriteConfigValue(gjz, CollapsePathPlaceholders(gjz, value));
        }
        /// <summary>
        /// Returns the sum of the write results; ParaRepository is also written only when the app
        /// class is 1 or 2.
        /// </summary>
        public int SaveSettingToAllStores(string gjz, string value)
        {//存储用户自定义的业务数据,提交修改
            int rtInt = new ConfigReader().WriteConfigValue(gjz, CollapsePathPlaceholders(gjz, value));
            if (AppConfig.GetAppClass() > 0 && AppConfig.GetAppClass() <3) {
                rtInt += new ParaRepository().SaveParaValue(gjz, CollapsePathPlaceholders(gjz, value));
            }
            return rtInt;
        }
        public static string ExpandPathPlaceholders(string gjz, string valueV)
        {
            if (gjz == "userSetPath" || gjz == "userDefaultPath")
            {
                string valueV2 = valueV.Replace("[MyDocuments]", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                valueV2 = valueV2.Replace("[MyDesktop]", System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                // If the directory from StringHelper.far(value, 2) does not exist, the value is
                // rebuilt on the current directory using far and fax.
                if (!System.IO.Directory.Exists(StringHelper.far(valueV2, 2)))
                {
                    valueV2 = StringHelper.far(System.IO.Directory.GetCurrentDirectory(), 2) + StringHelper.fax(valueV2,2, valueV2.Length-2);
                }
                return valueV2;
            }
            return valueV;
        }//动态路径的值，是放在我的文档中的有盘符的路径
        private static string CollapsePathPlaceholders(string gjz, string valueV)
        {
            if (gjz == "userSetPath" || gjz == "userDefaultPath")
            {
                // The Documents path is replaced before the desktop path, and other keys pass
                // through unchanged.
                return valueV.Replace(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "[MyDocuments]").Replace(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "[MyDesktop]");
            }
            return valueV;
        }//动态路径的值，是放在我的文档中的有盘符的路径
    }
}
