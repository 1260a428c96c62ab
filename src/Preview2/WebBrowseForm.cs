using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FileIO;

namespace Preview2
{
    /// <summary>
    /// 不可见的网页窗口：打开网址（提交注册关联、成绩），不显示结果
    /// </summary>
    public class WebBrowseForm : Form
    {
        public WebBrowseForm(string url)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-2000, -2000);
            Size = new Size(1, 1);
            ThreadPool.QueueUserWorkItem(delegate { FileHelper.DownloadText(url, "utf-8"); });
        }
    }
}
