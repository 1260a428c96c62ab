/*
 * Builds a download URL from the home URL and subject code, and can show a prompt that opens it in
 * the default handler. The mode picks the URL. Mode 1 also records the current directory as a side
 * effect.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using App.Registry;
using FileIO;

namespace Downloads
{
    public class DownloadHelper
    {
        public void ShowDownloadPrompt(string name, int mode = 0)
        {
            string url = GetDownloadUrl(mode);
            string message = "请点击“确定”按钮到信息技术考试网站\r\n下载【" + name + "】。\r\n\r\n点确定后，将进入下载页面。";
            string caption = "下载" + name;
            MessageBox.Show(message, caption, MessageBoxButtons.OK);
            // Runs only after the OK box is dismissed. With mode 3 the URL is empty.
            Process.Start(url);
        }

        public string GetDownloadUrl(int mode = 0)
        {
            string url;
            if (mode == 0)
            {
                url = AppCore.AppConfig.GetHomeUrl() + "resource/else/" + AppCore.AppConfig.GetSubjectCode();
            }
            else if (mode == 1)
            {
                url = AppCore.AppConfig.GetHomeUrl() + "resource/VideoData/" + AppCore.AppConfig.GetSubjectCode();
                string installPath = Environment.CurrentDirectory;
                string hive = "HKEY_CURRENT_USER";
                string keyPath = "Software\\Microsoft";
                string valueName = "gallaroInstallPath";
                // Writes the current directory both to the registry value and to path.txt in that
                // directory, before returning the video URL.
                new RegistryHelper().WriteRegistryString(hive, keyPath, valueName, installPath);
                FileHelper.WriteTextFile(installPath + "\\path.txt", installPath, "GB2312");
            }
            else if (mode == 3)
            {
                url = "";
            }
            else
            {
                // Every mode other than 0, 1 and 3 yields the bare home URL, with null turned into
                // "".
                url = AppCore.AppConfig.GetHomeUrl() ?? "";
            }
            return url;
        }
    }
}
