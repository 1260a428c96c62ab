/*
 * Builds a CacheService of exam and product settings, all read through
 * SettingsService.ReadSetting, and trims some of the keys. It then fills defaults for empty values
 * and copies fallbacks between related fields. LoadExamConfig also changes global state: it may
 * set the AppConfig subject code from km, and through ApplyTheme it sets AppConfig.face.
 */
using System;
using ExamFiles;
using App.Settings2;
using App.Network;
using bx;
using dn;
using AppCore;
using System.Windows.Forms;
namespace App.Exam3
{
    public class ExamConfigLoader
    {
        public CacheService LoadExamConfig()
        {//只返回单位，注册码，在开考时取得这些参数（单位要一致，注册码要一致）
            CacheService jq1 = new CacheService();
            jq1.grade = SettingsService.ReadSetting("grade");
            // The literal text "area" is removed wherever it appears, so a stored "area12" becomes
            // "12".
            jq1.area = SettingsService.ReadSetting("area").Replace("area", "");
            jq1.km = SettingsService.ReadSetting("km").Trim();
            jq1.product = SettingsService.ReadSetting("product");
            jq1.subject = SettingsService.ReadSetting("subject");
            jq1.verQues = SettingsService.ReadSetting("verQues");
            jq1.jbdn = SettingsService.ReadSetting("jbdn").Trim();
            jq1.ehg(SettingsService.ReadSetting("openstyle"));
            jq1.reg1 = SettingsService.ReadSetting("reg1").Trim();
            jq1.reg13 = SettingsService.ReadSetting("reg13").Trim();
            jq1.reg6 = SettingsService.ReadSetting("reg6").Trim();
            jq1.reg2 = SettingsService.ReadSetting("reg2").Trim();
            jq1.mainhome = SettingsService.ReadSetting("mainhome");
            jq1.sQQQun = SettingsService.ReadSetting("sQQQun");
            jq1.sJQQQun = SettingsService.ReadSetting("sJQQQun");
            jq1.sQQQunValue = SettingsService.ReadSetting("sQQQunValue");
            jq1.sWeiXin1 = SettingsService.ReadSetting("sWeiXin1");
            jq1.sWeiXin1Qdr = SettingsService.ReadSetting("sWeiXin1Qdr");
            jq1.sWeiXin1gzh = SettingsService.ReadSetting("sWeiXin1gzh");
            jq1.verOff = SettingsService.ReadSetting("verOff").Trim();
            jq1.wxpay = SettingsService.ReadSetting("wxpay");
            jq1.tbpay = SettingsService.ReadSetting("tbpay");
            jq1.notice = SettingsService.ReadSetting("notice");
            jq1.specialPar = SettingsService.ReadSetting("specialPar");
            jq1.yuanping= SettingsService.ReadSetting("yuanping");
            jq1.mainQQ = SettingsService.ReadSetting("mainQQ");
            // An empty verQues falls back to the "ver" version info supplied by ExamFilePaths.
            if (jq1.verQues == "") {
                jq1.verQues = new ExamFilePaths().GetVersionInfo("ver"); 
            }//修改不能使用的ver参数
            if (jq1.sWeiXin1gzh == "") {
                jq1.sWeiXin1gzh = jq1.sWeiXin1Qdr;
            }//把客服微信作为公众号
            // When visual126 holds this fixed value, reg2 is overwritten with it; otherwise reg2
            // keeps its trimmed setting.
            if (SettingsService.ReadSetting("visual126") == "863666") {
                jq1.reg2 = "863666";
            }
            NetworkInfo.GetDiskModel();
            // The value set from openstyle is read back through ehf; if it has one character or
            // none, "10" is set in its place.
            if (jq1.ehf().Length <= 1) { jq1.ehg("10"); }
            if (jq1.reg1 == "") { jq1.reg1 = "0123456789"; }
            // This runs after the reg1 default, so a teacher version always ends with reg1 "7",
            // even when a reg1 setting exists.
            if (new ExamFilePaths().IsTeacherVersion()) { jq1.reg1 = "7"; }
            if (jq1.reg13 == "") { jq1.reg13 = "0123456789"; }
            if (jq1.reg6 == "") { jq1.reg6 = "0123456789"; }
            // Only a km of four or more characters changes the subject code, set to
            // StringHelper.fat(km, 4) in lower case; a shorter km leaves AppConfig's current code
            // as it is.
            if (jq1.km.Length >=4) { AppConfig.SetSubjectCode(StringHelper.fat(jq1.km,4).ToLower()); }
            // sJQQQun falls back to sQQQun when it is null, empty or contains "NULL" in any letter
            // case.
            if (jq1.sJQQQun == null || jq1.sJQQQun == "" || jq1.sJQQQun .ToUpper().IndexOf("NULL")>=0) {
                jq1.sJQQQun = jq1.sQQQun;//计算机群的值
            }

            // A notice that starts with "[" and has a "]" after it is replaced by the fixed
            // message.
            if (jq1.notice.IndexOf("[")==0 && jq1.notice.IndexOf("]")>0){ 
                jq1.notice = "明远教育助您考试成功！"; }
            this.ApplyTheme();
            return jq1;
        }
        public void ApplyTheme()
        {
            string facex=SettingsService.ReadSetting("zfengMian");
            // An empty zfengMian falls back to "zx"; the value is lowercased before it is stored
            // in AppConfig.face.
            if (facex == "") { facex = "zx"; }
            AppConfig.face = facex.ToLower();
        }//设置窗体外观
    }
}
