/*
 * Drives the main form's favorites, software-setup, teacher-server, exam-folder and option
 * controls. Checked favorites rows are gathered into comma lists, either to start practice or to
 * remove those favorites. At load, a row of controls is built for each software entry. Each
 * button's Tag holds a prefix plus a bracketed class id, which the click handlers parse back out.
 * MarkSoftwareInstalled later finds the same controls by Tag to turn labels green and disable
 * download buttons. AppConfig's status text is shared state: it carries the favorites selection
 * into the practice window and reads "setuping" while a download runs. The remaining handlers
 * persist one value each, through SettingsService or a small GB2312 text file.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace ExamPractice
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Walks every favorites row and appends the Number and qClass values of checked rows, each
        /// followed by a comma. Two checked rows therefore feed "n1,n2," and "c1,c2," into the
        /// processing below.
        /// </summary>
        private void StartCheckedPractice(object sender, EventArgs e)
        {
            var numbers = new StringBuilder();
            var classes = new StringBuilder();
            string classList, numberList;
            for (int row = 0; row < favoritesGrid.Rows.Count; row++)
            {
                // The cast requires IsChecked to be a checkbox column. A null cell value counts as
                // unchecked through the null test on the next line.
                object isChecked = ((DataGridViewCheckBoxCell) favoritesGrid.Rows[row].Cells["IsChecked"]).Value;
                if (isChecked != null && (bool) isChecked)
                {
                    numbers.Append(dn.StringHelper.fcl(favoritesGrid.Rows[row].Cells["Number"].Value));
                    numbers.Append(",");

                    classes.Append(dn.StringHelper.fcn(favoritesGrid.Rows[row].Cells["qClass"].Value));
                    classes.Append(",");
                }
            }

            classList = dn.StringHelper.fba(classes.ToString(), ',');
            // The selection counts as empty when the processed class list is under two characters.
            // The method then stops with a message, before the status text is changed.
            if (classList.Length < 2)
            {
                MessageBox.Show("没有选择题目！");
                return;
            }

            numberList = dn.StringHelper.fba(numbers.ToString(), ',');
            // The selection travels as classList in braces followed by numberList in brackets. For
            // example, "X" and "5" give "{X}[5]". It is written before the window opens so it is
            // in place when that window starts.
            AppCore.AppConfig.SetStatusText("{" + classList + "}[" + numberList + "]");
            /*以下代码用于向程序传递变量*/
            LaunchPracticeWindow(500, bd.ExamMode.Practice, -1); //这个方法用于打开考试界面
        }
        /// <summary>
        /// Asks first and stops only on No. Each checked row's favorite is then removed by its
        /// class and number. The grid is left untouched during the loop, so row indexes stay valid,
        /// and it is rebuilt once at the end.
        /// </summary>
        private void DeleteFavorites(object sender, EventArgs e)
        {
            if (MessageBox.Show("删除后不能恢复。\r\n确实要删除选中的收藏题吗？", "删除确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
            {
                return;
            }

            for (int row = 0; row < favoritesGrid.Rows.Count; row++)
            {
                object isChecked = ((DataGridViewCheckBoxCell) favoritesGrid.Rows[row].Cells["IsChecked"]).Value;
                if (isChecked != null && (bool) isChecked)
                {
                    string questionNo = dn.StringHelper.fcn(favoritesGrid.Rows[row].Cells["Number"].Value);
                    Study.Favorites.FavoriteManager.RemoveFavorite(dn.StringHelper.fcn(favoritesGrid.Rows[row].Cells["qClass"].Value), questionNo);
                }
            }

            LoadFavoriteGrid();
        }
        /// <summary>
        ///     加载应用程序的设置
        /// </summary>
        private void loadSoftSetPath()
        {
            string fileName = new ExamFiles.ExamFilePaths().GetRar289040Path();
            string infoFile = new ExamFiles.ExamFilePaths().GetRar289041Path();
            // The edit button appears only when both files exist. The first of them also supplies
            // its caption below.
            editButton.Visible = File.Exists(fileName) && File.Exists(infoFile);
            // When the file has fewer than two non-empty lines, the button keeps its designer
            // caption.
            List<string> lines = FileIO.FileHelper.ReadAllNonEmptyLines(fileName, "GB2312");
            if (lines.Count >= 2)
            {
                editButton.Text = lines[1];
            }
            // Download-related buttons are hidden in AppClass 1, the mode ConnectTeacherServer
            // sets after a successful connection.
            playerDownloadButton.Visible = AppCore.AppConfig.GetAppClass() != 1;
            if (!File.Exists(Application.StartupPath + "\\videos\\playsetup.exe"))
            {
                playerDownloadButton.Text = "视频播放器下载";
            }


            // When the catalog returns nothing for filter "5", settingsPanel is hidden and no
            // software rows are built.
            List<ClassConfig.ClassSettings> apps = new Study.Catalog.QuestionCatalog().FilterClasses("5");
            if (apps == null || apps.Count == 0)
            {
                settingsPanel.Visible = false;
                return;
            }

            // Rows are laid out 35 px apart by row index. For the third built row (row 2), the
            // label sits at y=74, the buttons at y=70 and the separator at y=102.
            int row = 0;
            int wepCount = 0;
            int spacing = 35; //软件间的间距
            string exeName = "";
            foreach (ClassConfig.ClassSettings km in apps)
            {
                // Entries whose qClass starts with W, E or P share one row: only the first of them
                // is built and later ones are skipped without advancing row. qClass must be
                // non-empty, or Substring throws.
                if ("WEP".IndexOf(km.qClass.Substring(0, 1)) >= 0)
                {
                    wepCount++;
                    if (wepCount > 1)
                    {
                        continue;
                    }
                }

                // The exe name ends up after the "]" in the download button's Tag, where
                // AutoInstallSoftware reads it back.
                exeName = dn.StringHelper.fbd(km.GetNotes()) + ".exe";
                var nameLabel = new Label();
                nameLabel.Location = new Point(30, row * spacing + 4);
                nameLabel.Text = km.GetNotes();
                nameLabel.Visible = true;
                nameLabel.AutoSize = true;
                // The part of this Tag before "|" is what MarkSoftwareInstalled and
                // AutoInstallSoftware compare with a class id. The format must stay in step with
                // them.
                nameLabel.Tag = km.qClass + "|" + km.GetNotes();
                // Double-clicking a software name opens the tmp folder, where AutoInstallSoftware
                // saves its downloads.
                nameLabel.MouseDoubleClick += new MouseEventHandler(OpenDownloadFolder);
                aboutSplit.Panel2.Controls.Add(nameLabel);
                var lineLabel = new Label();
                // The separator is a 1 px high gray label, 28 px below the top of the row's
                // buttons.
                lineLabel.Location = new Point(0, row * spacing + 32);
                lineLabel.Text = "";
                lineLabel.BackColor = Color.Gray;
                lineLabel.AutoSize = false;
                lineLabel.Size = new Size(720, 1);
                aboutSplit.Panel2.Controls.Add(lineLabel);
                var downloadButton = new Button();
                downloadButton.Location = new Point(150, row * spacing);
                downloadButton.Size = new Size(110, 28);
                downloadButton.BackColor = saveButton.BackColor;
                downloadButton.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                downloadButton.Text = "自动下载并安装";
                // The "down[" prefix lets MarkSoftwareInstalled pick out only download buttons.
                // The other buttons' prefixes differ, and their handlers read only the bracketed
                // id.
                downloadButton.Tag = "down[" + km.qClass + "]" + exeName;
                downloadButton.Visible = AppCore.AppConfig.GetAppClass() != 1;
                // A source dir containing "9" also hides the download button, whatever the app
                // class.
                if (km.GetSourceDir().IndexOf("9") >= 0)
                {
                    downloadButton.Visible = false;
                }

                downloadButton.MouseDown += new MouseEventHandler(AutoInstallSoftware);
                aboutSplit.Panel2.Controls.Add(downloadButton);
                var helpButton = new Button();
                helpButton.Location = new Point(270, row * spacing);
                helpButton.Size = new Size(100, 28);
                helpButton.BackColor = saveButton.BackColor;
                helpButton.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                helpButton.Text = "安装方法演示";
                helpButton.Tag = "help[" + km.qClass + "]";
                helpButton.Visible = AppCore.AppConfig.GetAppClass() != 1;
                helpButton.MouseDown += new MouseEventHandler(OpenInstallDemo);
                aboutSplit.Panel2.Controls.Add(helpButton);
                var openButton = new Button();
                openButton.Location = new Point(380, row * spacing);
                openButton.Size = new Size(100, 28);
                openButton.BackColor = saveButton.BackColor;
                openButton.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                openButton.Text = "打开文件方法";
                openButton.Tag = "useopen[" + km.qClass + "]";
                openButton.Visible = AppCore.AppConfig.GetAppClass() != 1;
                openButton.MouseDown += new MouseEventHandler(ShowOpenFileGuide);
                aboutSplit.Panel2.Controls.Add(openButton);
                // The manual-download and common-questions buttons stay visible in AppClass 1,
                // unlike the three buttons before them.
                var manualButton = new Button();
                manualButton.Location = new Point(490, row * spacing);
                manualButton.Size = new Size(100, 28);
                manualButton.BackColor = saveButton.BackColor;
                manualButton.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                manualButton.Text = "手动高速下载";
                manualButton.Tag = "else[" + km.qClass + "]";
                manualButton.MouseDown += new MouseEventHandler(OpenManualDownloadPage);
                aboutSplit.Panel2.Controls.Add(manualButton);
                var questionButton = new Button();
                questionButton.Location = new Point(600, row * spacing);
                questionButton.Size = new Size(100, 28);
                questionButton.BackColor = saveButton.BackColor;
                questionButton.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                questionButton.Text = "常见问题";
                questionButton.Tag = "ques[" + km.qClass + "]";
                questionButton.MouseDown += new MouseEventHandler(OpenCommonQuestions);
                aboutSplit.Panel2.Controls.Add(questionButton);
                // row advances only for rows actually built, so skipped W/E/P entries leave no
                // gap.
                row++;
            }
        }
        /// <summary>
        /// Maps E and P first letters to W before building both the video code and the app id. For
        /// example, "P12" plays "2630VW" for app id "W12", while "A3" plays "2630VA" for "A3". The
        /// id must be non-empty.
        /// </summary>
        private void OpenInstallDemo(object sender, MouseEventArgs e)
        {
            string appId = dn.StringHelper.faz(((Button) sender).Tag.ToString(), "[", "]"); //版本id

            //如果是wep，则根据情况下载
            string style = appId.Substring(0, 1);
            if (style == "E" || style == "P")
            {
                style = "W";
            }

            string videoCode = "2630V" + style;
            appId = style + appId.Substring(1);
            App.Exam2.ExamFormHelper.PlayVideoFile(videoCode, appId);
        }
        /// <summary>
        /// The video code comes from the class settings' encoding name rather than from a fixed
        /// letter.
        /// </summary>
        private void ShowOpenFileGuide(object sender, MouseEventArgs e)
        {
            string appId = dn.StringHelper.faz(((Button) sender).Tag.ToString(), "[", "]"); //版本id
            ClassConfig.ClassSettings settings = Study.Catalog.QuestionCatalog.FindQuestionClass(appId);
            App.Exam2.ExamFormHelper.PlayVideoFile("2630" + settings.GetEncodingName(), appId);
        }
        /// <summary>
        /// The message box is modal, so the browser opens only after the user clicks OK. A failed
        /// Process.Start is swallowed and gives no further feedback.
        /// </summary>
        private void OpenManualDownloadPage(object sender, MouseEventArgs e)
        {
            string appId = dn.StringHelper.faz(((Button) sender).Tag.ToString(), "[", "]"); //版本id
            string url = AppCore.AppConfig.GetHomeUrl() + "Itexam/DownAPP/" + appId;
            MessageBox.Show("点 “确定” 后仔细看一下打开的网页。\r\n如果你找不到打开的网页，也可以复制上到的地址到浏览器中。");
            try
            {
                Process.Start(url); //要用默认浏览器打开
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens the common-questions page for the bracketed id in the default browser. Any failure
        /// is ignored.
        /// </summary>
        private void OpenCommonQuestions(object sender, MouseEventArgs e)
        {
            string appId = dn.StringHelper.faz(((Button) sender).Tag.ToString(), "[", "]"); //版本id
            try
            {
                Process.Start(AppCore.AppConfig.GetHomeUrl() + "Itexam/AppQues/" + appId); //要用默认浏览器打开
            }
            catch
            {
            }
        }
        /// <summary>
        /// Finds a download URL for the bracketed app id: from a per-id cache file in tmp, or
        /// fetched from the DirectAPP page in AppClass 0 or 3. It blocks a second download through
        /// the "setuping" status, skips software already detected as installed, downloads to tmp
        /// with a progress bar, and runs the result.
        /// </summary>
        private void AutoInstallSoftware(object sender, MouseEventArgs e)
        {
            //先判断能否连接到服务器
            if (FileIO.FileHelper.DownloadText(AppCore.AppConfig.GetHomeUrl() + "Itexam/sertime", "GB2312").IndexOf("zxrdsertime") < 0)
            {
                // The home URL is switched to the fallback when the probe reply lacks its marker,
                // so every URL built below uses the fallback.
                AppCore.AppConfig.SetHomeUrl(AppCore.AppConfig.GetHomeCnUrl());
            }

            var button = (Button) sender;
            string tag = button.Tag.ToString();
            string appId = dn.StringHelper.faz(tag, "[", "]"); //版本id
            string urlCachePath = Application.StartupPath + "\\tmp\\" + appId + ".txt";
            string downloadUrl = FileIO.FileHelper.ReadFirstLine(urlCachePath, "GB2312");
            string directUrl = AppCore.AppConfig.GetHomeUrl() + "Itexam/DirectAPP/" + appId;
            if (AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3)
            {
                if (FileIO.FileHelper.GetAccessState() != 0)
                {
                    // A cached value shorter than 10 characters or not starting with "http" is
                    // refetched and written back to the cache. An empty or missing cache file
                    // lands here.
                    if (downloadUrl.Length < 10 || downloadUrl.IndexOf("http") != 0)
                    {
                        FileIO.FileHelper.WriteLog(logPath, "loadSoftSetPath", "0-0","","");
                        downloadUrl = FileIO.FileHelper.DownloadText(directUrl, "GB2312");
                        FileIO.FileHelper.WriteLog(logPath, "loadSoftSetPath", FileIO.FileHelper.GetAccessState().ToString(), "", "");
                        FileIO.FileHelper.WriteTextFile(urlCachePath, downloadUrl, "GB2312");
                    }
                }
            }

            // An access state of 0 stops the download with a hint to copy the address.
            if (FileIO.FileHelper.GetAccessState() == 0)
            {
                MessageBox.Show("请确保网络正常。\r\n若网络正常，请复制上面的地址到浏览器下载。", "下载");
                return;
            }

            // "setuping" is set just below. Every path after that resets it to empty, so a failed
            // attempt does not block later ones.
            if (AppCore.AppConfig.GetStatusText() == "setuping")
            {
                MessageBox.Show("请等待当前软件下载完成。", "下载中");
                return;
            }

            // Refreshes the green marking for this id just before the check, so software detected
            // now cancels the download.
            MarkSoftwareInstalled(appId);
            foreach (Control control in aboutSplit.Panel2.Controls)
            {
                if (control is Label && dn.StringHelper.fas(dn.StringHelper.fcn(control.Tag), "|") == appId && control.ForeColor == Color.Green)
                {
                    MessageBox.Show("已经检测到安装过此类软件，无需再安装。", "下载安装");
                    AppCore.AppConfig.SetStatusText(""); //没有下载
                    return;
                }
            }

            AppCore.AppConfig.SetStatusText("setuping");
            try
            {
                // The file name is "s" plus the lower-cased text after "]". ".exe" is appended
                // unless fat(fileName, 4) already gives ".exe".
                string fileName = "s" + dn.StringHelper.fau(tag, "]").ToLower(); //下载的文件姓名
                if (dn.StringHelper.fat(fileName, 4) != ".exe")
                {
                    fileName += ".exe";
                }

                string savePath = Application.StartupPath + "\\tmp\\" + fileName;
                // An existing file in tmp is run without downloading again. Deleting it forces a
                // fresh download.
                if (File.Exists(savePath)) //已经下载过了
                {
                    AppCore.AppConfig.SetStatusText(""); //没有下载
                    Process.Start(savePath);
                    return;
                }

                // A URL shorter than 8 characters gets one more fetch in AppClass 0 or 3, followed
                // by a one-second pause.
                if (downloadUrl.Length < 8)
                {
                    if (AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3)
                    {
                        if (AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3)
                        {
                            downloadUrl = FileIO.FileHelper.DownloadText(directUrl, "GB2312");
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // The button and mainTabs are disabled before the synchronous download so no other
                // action can start while it runs.
                button.Enabled = false;
                mainTabs.Enabled = false; //下载期间不能做其它操作
                DownloadProgress.Visible = true;
                new FileIO.FileHelper().DownloadFile(downloadUrl, savePath, DownloadProgress);
                DownloadProgress.Visible = false;
                AppCore.AppConfig.SetStatusText(""); //没有下载
                if (File.Exists(savePath))
                {
                    // When the header hex begins with that string, the file is copied to its own
                    // name plus ".msi" and the copy is launched. If that .msi already exists,
                    // File.Copy throws and the catch below reports it.
                    if (FileIO.FileHelper.ReadFileHeaderHex(savePath).IndexOf("D0CF11E0A1B11AE100") == 0)
                    {
                        //必须是"msi"文件
                        string msiPath = savePath + ".msi";
                        File.Copy(savePath, msiPath);
                        Process.Start(msiPath);
                    }
                    else
                    {
                        Process.Start(savePath);
                    }

                    button.Enabled = true;
                    mainTabs.Enabled = true;
                }
                else
                {
                    MessageBox.Show("服务器忙碌或网络堵塞，不能自动下载。\r\n请点右边的“手动高速下载”并安装。", "下载安装");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n请点右边的“手动高速下载”并安装。", "下载安装");
                AppCore.AppConfig.SetStatusText(""); //没有下载
            }

            // Reached after the download attempt or a caught error. It re-enables mainTabs even
            // when the download failed.
            AppCore.AppConfig.SetStatusText(""); //没有下载
            mainTabs.Enabled = true;
        }
        private void OpenDownloadFolder(object sender, MouseEventArgs e)
        {
            string path = Application.StartupPath + "\\tmp\\";
            new FileIO.FileHelper().OpenFolderInExplorer(path);
        }
        private void GenerateTagCode(object sender, EventArgs e)
        {
            // The Tag is set before OpenTaggedLink runs so the status is in place when it is read.
            startPracticeButton.Tag = new Study.Paths.PathHelper().GetStatus();
            OpenTaggedLink(sender, 1);
        }
        private void ShowServerTab(object sender, EventArgs e)
        {
            mainTabs.SelectedTab = noteTab;
        }
        private void ShowStatusLegend(object sender, EventArgs e)
        {
            // Re-checks installed software first so the label colours match the explanation.
            MarkInstalledSoftware();
            MessageBox.Show("绿色表示已经正确安装的程序。\r\n黑色表示可能没有安装或者没有检测到，\r\n如果你已经安装，可以 “软件设置” 中设置一下文件位置。");
        }
        /// <summary>
        /// Copies the test video to the desktop and runs the bundled player setup when present.
        /// Otherwise it shows the download URL and opens it, ignoring browser failures.
        /// </summary>
        private void OpenVideoPlayer(object sender, EventArgs e)
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            FileIO.FileHelper.CopyFileToFolder(Application.StartupPath + "\\videos\\mp4视频测试文件.mp4", desktop, "");
            string setupPath = Application.StartupPath + "\\videos\\playsetup.exe";
            if (File.Exists(setupPath))
            {
                Process.Start(setupPath);
                return;
            }

            string url = AppCore.AppConfig.GetHomeUrl() + "Itexam/DownSoft/play";
            MessageBox.Show("请打开网页\r\n" + url + "\r\n下载视频播放工具\r\n\r\n" +
                            "三个地址都可以下载，\r\n若一个不行，可以试另一个\r\n", "下载播放器");
            try
            {
                Process.Start(url);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the exe name from the first line of one file and copies the other file into the
        /// startup folder under that name, then runs it if the copy exists. These are the same two
        /// files that control the edit button in loadSoftSetPath.
        /// </summary>
        private void LaunchSavedPlayer(object sender, EventArgs e)
        {
            string nameFile = new ExamFiles.ExamFilePaths().GetRar289040Path();
            string sourceFile = new ExamFiles.ExamFilePaths().GetRar289041Path();
            string exeName = FileIO.FileHelper.ReadFirstLine(nameFile, "GB2312");
            FileIO.FileHelper.CopyFileToFolder(sourceFile, Application.StartupPath, exeName);
            var exePath = Application.StartupPath + "\\" + exeName;
            if (File.Exists(exePath))
            {
                Process.Start(exePath);
            }
        }
        /// <summary>
        /// Runs MarkSoftwareInstalled for each class the catalog returns for filter "0". It does
        /// nothing on null or empty.
        /// </summary>
        private void MarkInstalledSoftware()
        {
            List<ClassConfig.ClassSettings> classes = new Study.Catalog.QuestionCatalog().FilterClasses("0");
            if (classes == null || classes.Count == 0)
            {
                return;
            }

            foreach (ClassConfig.ClassSettings settings in classes)
            {
                MarkSoftwareInstalled(settings.qClass);
            }
        }

        /// <summary>
        /// Resolves the class's executable and writes that path to exe&lt;classId&gt;.txt in the
        /// startup folder, even when the file is absent. Only when the file exists and
        /// SaveExecutablePath returns more than 0 does it colour matching labels green and disable
        /// matching download buttons. It returns 1 if any control was changed, and 0 otherwise.
        /// </summary>
        private int MarkSoftwareInstalled(string classId)
        {
            int result = 0;
            string exePath = new Study.Catalog.QuestionCatalog().ResolveExecutable(classId);
            FileIO.FileHelper.WriteTextFile(Application.StartupPath + "\\exe" + classId + ".txt", exePath, "GB2312");
            if (File.Exists(exePath) && new Study.Catalog.QuestionCatalog().SaveExecutablePath(classId, exePath) > 0)
            {
                foreach (Control control in aboutSplit.Panel2.Controls)
                {
                    if (control is Label && dn.StringHelper.fas(dn.StringHelper.fcn(control.Tag), "|") == classId)
                    {
                        control.ForeColor = Color.Green;
                        result = 1;
                    }

                    // Only download buttons have Tags beginning with "down[", so the other buttons
                    // of the row stay enabled.
                    if (control is Button && dn.StringHelper.faz(dn.StringHelper.fcn(control.Tag), "down[", "]") == classId)
                    {
                        control.Enabled = false;
                        result = 1;
                    }
                }
            }

            return result;
            
        }
        private void OpenTeacherDownloadPage(object sender, EventArgs e)
        {
            Process.Start(AppCore.AppConfig.GetHomeUrl() + "Itexam/DownJiao/" + AppCore.AppConfig.GetSubjectCode());
        }
        private void HideHelpPanel(object sender, EventArgs e)
        {
            bottomPanel.Visible = false;
        }
        /// <summary>
        /// In AppClass 0, ticking the box asks whether this is the home version, and Yes unticks it
        /// again. Panel visibility is updated either way.
        /// </summary>
        private void ToggleTeacherServer(object sender, EventArgs e)
        {
            if (examModeCheck.Checked && AppCore.AppConfig.GetAppClass() == 0)
            {
                if (MessageBox.Show("您的" + AppCore.AppConfig.GetBrandText() + "软件是家庭版吗？\r\n\r\n" +
                                    "在家里练习不要选择使用教师机服务器，\r\n" +
                                    "否则会造成软件不能正常启动！\r\n" + "在家里使用请点“是”。",
                                    "请注意", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    examModeCheck.Checked = false;
                }
            }

            UpdateTeacherPanelVisibility();
        }
        private void UpdateTeacherPanelVisibility()
        {
            searchPanel.Visible = examModeCheck.Checked;
            saveButton.Visible = examModeCheck.Checked;
            // networkLabel takes the opposite of searchPanel.Visible as read back. In WinForms
            // that reading also reflects whether the parents are shown.
            networkLabel.Visible = !searchPanel.Visible;
            teacherIpStatusLabel.Visible = examModeCheck.Checked;
        }
        private void LoadLocalTeacherIp(object sender, EventArgs e)
        {
            searchBox.Text = AppCore.AppConfig.GetPcRecord().pcIP;
        }
        private void TestTeacherIp(object sender, EventArgs e)
        {
            string ip = searchBox.Text.Trim();
            // Nothing is pinged unless eke accepts the trimmed text. The ping result string is
            // shown as returned.
            if (!new cc.CodeValidator().eke(ip)) //如果是ip地址
            {
                MessageBox.Show("请填写正确的教师机IP地址！", "地址错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            MessageBox.Show(new NetDiagnostics.PingDiagnostic().PingHost(ip));
        }
        private void DetectTeacherIp(object sender, EventArgs e)
        {
            RunTeacherIpDetector();
        }
        /// <summary>
        /// Starts the receiver program and blocks the UI thread until it exits, then reads the IP
        /// it left behind. A value over 3 characters that eke accepts fills the box and connects
        /// with null sender and args. If the program is missing, the method returns without
        /// changing the status label.
        /// </summary>
        private void RunTeacherIpDetector()
        {
            string filename = Application.StartupPath + "\\GallaroReceive.exe";
            if (!File.Exists(filename))
            {
                return;
            }
            Process receiver = Process.Start(filename);
            receiver.WaitForExit(); //無限等待
            string teacherip = new AppFiles.AppFilePaths().ReadUdpIp();
            if (teacherip.Length > 3 && new cc.CodeValidator().eke(teacherip)) //如果是ip地址
            {
                searchBox.Text = teacherip;
                teacherIpStatusLabel.Text = "检测到教师机IP:" + teacherip;
                ConnectTeacherServer(null, null);
            }
            else
            {
                teacherIpStatusLabel.Text = "未检测到，请自己输入。 ";
            }
        }
        /// <summary>
        /// Checks the text length and then eke. It tries GetConSuccess first and falls back to
        /// GetWebStatus, and any reply containing "success" counts as connected.
        /// </summary>
        private void ConnectTeacherServer(object sender, EventArgs e)
        {
            string title = "连接结果";
            if (searchBox.TextLength < 3)
            {
                MessageBox.Show("请填写正确的IP地址！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!new cc.CodeValidator().eke(searchBox.Text.Trim())) //如果是ip地址
            {
                MessageBox.Show("请填写正确的教师机IP地址！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string ip = searchBox.Text.Trim();
            string connStr = new en.ClientBootstrap().GetConnStr(ip);
            string result = en.ClientBootstrap.GetConSuccess(connStr, 1);
            string mode = "d";
            if (result.IndexOf("success") < 0)
            {
                result = en.ClientBootstrap.GetWebStatus(connStr, 1);
            }

            if (result.IndexOf("success") >= 0)
            {
                mode = "w";
                //成功才保存及连接
                MessageBox.Show("连接成功！\r\n" + result + "\r\n\r\n可以使用这个教师机服务器！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetConnectIniPath(), ip, "GB2312");
                AppCore.AppConfig.SetConnectionString(connStr);
                // SaveServerSettings rewrites the same ini from the checkbox state, so the IP
                // written above survives only while examModeCheck is ticked. It also shows its own
                // message.
                SaveServerSettings(sender, e);
                StartConnectionThread();
                statusLabel.Text = "已连接" + mode;
                // Set last so it overrides the app class that SaveServerSettings took from
                // getAppClass.
                AppCore.AppConfig.SetAppClass(1); //当前软件要连接服务器
            }
            else
            {
                MessageBox.Show("连接失败！\r\n" + result + "\r\n\r\n不可以使用这个教师机服务器！", title, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Writes the IP, or an empty value when unticked, to the connect ini, then reloads
        /// settings with preLoad.
        /// </summary>
        private void SaveServerSettings(object sender, EventArgs e)
        {
            string iniPath = new AppFiles.AppFilePaths().GetConnectIniPath();
            if (examModeCheck.Checked)
            {
                string ip = searchBox.Text.Trim();
                FileIO.FileHelper.WriteTextFile(iniPath, ip, "GB2312");
            }
            else
            {
                string empty = "";
                FileIO.FileHelper.WriteTextFile(iniPath, empty, "GB2312");
                AppCore.AppConfig.SetAppClass(0);
            }
            // The final app class comes from getAppClass and replaces the 0 set in the unticked
            // branch.
            AppCore.AppConfig.SetAppClass(new en.ClientBootstrap().getAppClass());
            preLoad(); //加载xml中的配置
            MessageBox.Show("已成功保存。", "保存服务器设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void DownloadRequiredFiles(object sender, EventArgs e)
        {
            DownloadRequiredFilesAndExit();
        }
        private void DownloadRequiredFilesAgain(object sender, EventArgs e)
        {
            DownloadRequiredFilesAndExit();
        }
        /// <summary>
        /// Both download buttons end here. The process exits with code 0 right after the message,
        /// so nothing after this call runs.
        /// </summary>
        private void DownloadRequiredFilesAndExit()
        {
            new AppBootstrap.AppInitializer().downLoadKmFmInfo();
            MessageBox.Show("已下载必要的文件，请重启软件！", "重启软件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Environment.Exit(0);
        }
        private void ShowOptionsDialog(object sender, EventArgs e)
        {
            var form = new TempFolder.TempFolderForm();
            form.ShowDialog();
        }
        private void ShowDefaultUserPath(object sender, EventArgs e)
        {
            classLabel.Text = AppCore.AppConfig.userDefaultPath;
        }
        /// <summary>
        /// Shows "[MyDocuments]\" plus the last path component of the processed default path.
        /// SaveExamFolderSetting stores that placeholder and expands it in memory.
        /// </summary>
        private void ResetUserPathToDefault(object sender, EventArgs e)
        {
            string folderName = dn.StringHelper.fba(AppCore.AppConfig.userDefaultPath, '/');
            folderName = dn.StringHelper.fba(AppCore.AppConfig.userDefaultPath, '\\');
            folderName = Path.GetFileName(folderName);
            classLabel.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + folderName;
            classLabel.Text = "[MyDocuments]\\" + folderName;
        }
        /// <summary>
        /// Keeps the default folder's last name under the chosen folder. For example, if the
        /// processed default ends in "Kaoshi" and D:\Exam is chosen, the label shows
        /// D:\Exam\Kaoshi.
        /// </summary>
        private void BrowseUserPath(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "请选择考生文件夹路径：";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string folderName = dn.StringHelper.fba(AppCore.AppConfig.userDefaultPath, '/');
                folderName = dn.StringHelper.fba(AppCore.AppConfig.userDefaultPath, '\\');
                folderName = Path.GetFileName(folderName);
                classLabel.Text = dialog.SelectedPath + "\\" + folderName;
            }
        }
        /// <summary>
        /// Stores "1" when fullScreenCheck is ticked and "0" otherwise, under key rndpath. The
        /// handlers below follow the same pattern, each pairing one checkbox with one key.
        /// </summary>
        private void SaveRandomPathOption(object sender, EventArgs e)
        {
            string value = "0";
            if (fullScreenCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("rndpath", value);
        }
        /// <summary>
        /// The qnopath key follows hardCheck.
        /// </summary>
        private void SaveQnoPathOption(object sender, EventArgs e)
        {
            string value = "0";
            if (hardCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("qnopath", value);
        }
        private void SaveMaxFrameOption(object sender, EventArgs e)
        {
            string value = "0";
            if (maxFrameCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("exammaxfrm", value);
        }
        /// <summary>
        /// The operbigfrm key follows autoStartCheck.
        /// </summary>
        private void SaveBigFrameOption(object sender, EventArgs e)
        {
            string value = "0";
            if (autoStartCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("operbigfrm", value);
        }
        private void SaveUnitLogOption(object sender, EventArgs e)
        {
            string value = "0";
            if (unitLogCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("unitlog", value);
        }
        private void SaveQuesCopyOption(object sender, EventArgs e)
        {
            string value = "0";
            if (copyQuesCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("quescopy", value);
        }
        private void SaveBackupOption(object sender, EventArgs e)
        {
            string value = "0";
            if (keepBackupCheck.Checked)
            {
                value = "1";
            }

            new App.Settings2.SettingsService().SaveSetting("bakans", value);
        }
        private void ShowFileExtensions(object sender, EventArgs e)
        {
            // A HideFileExt value of 0 makes Explorer show file extensions for the current user.
            // fileCheck is ticked to match.
            new App.Registry.RegistryHelper().WriteRegistryDword("HKEY_CURRENT_USER",
                            "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced",
                            "HideFileExt", 0);
            fileCheck.Checked = true;
        }
        private void ChooseExamFolder(object sender, System.EventArgs e)
        {
            var form = new VirtualDriveSetup.VirtualDriveForm();
            form.ShowDialog();
            // Labels and the cache dir are updated only when the folder saved under userVisualPan
            // exists after the dialog closes.
            if (Directory.Exists(App.Settings2.SettingsService.ReadSetting("userVisualPan")))
            {
                currentPathLabel.Text = "当前考生文件夹：" + AppCore.AppConfig.userSetPath;
                AppCore.AppConfig.SetCacheDir(new AppBootstrap.AppInitializer().ResolveVisualDrive());
                classLabel.Text = AppCore.AppConfig.GetCacheDir();
            }
        }
        private void ReservedHandler()
        {
        }

        /// <summary>
        /// Runs subst hidden with the folder quoted, so "X:" and "D:\My Exam" give the arguments X:
        /// "D:\My Exam". The process is not waited on.
        /// </summary>
        private void MapDriveLetter(string drive, string folder)
        {
            new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "subst.exe",
                    Arguments = string.Format("{0} \"{1}\"", drive, folder),
                    UseShellExecute = false, // 必须禁用操作系统外壳程序
                    CreateNoWindow = true,
                    Verb = "runas",
                },
            }.Start();
        }
        private void UnmapDriveLetter(string drive)
        {
            try
            {
                // Both starts share one try, so if the first throws, the second is not attempted.
                // Any failure is ignored before subst runs.
                Process.Start("C:\\Windows\\System32\\vds.exe");
                Process.Start("C:\\Windows\\System32\\svchost.exe");
            }
            catch
            {
            }

            // Runs subst with "/D" after the drive, for example "X: /D", without waiting for it.
            new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "subst.exe",
                    Arguments = string.Format("{0} /D", drive),
                    UseShellExecute = false, // 必须禁用操作系统外壳程序
                    CreateNoWindow = true,
                    Verb = "runas",
                },
            }.Start();
        }
        private void SaveExamFolderSetting(object sender, EventArgs e)
        {
            //保存新的考生文件夹
            AppCore.AppConfig.userSetPath = dn.StringHelper.fba(classLabel.Text, '\\');
            // A blank result falls back to the default path.
            if (AppCore.AppConfig.userSetPath.Trim() == "")
            {
                AppCore.AppConfig.userSetPath = AppCore.AppConfig.userDefaultPath;
            }

            // The setting is saved with forward slashes and keeps any "[MyDocuments]" placeholder.
            // Only the in-memory value is expanded afterwards.
            new App.Settings2.SettingsService().SaveSetting("userSetPath", AppCore.AppConfig.userSetPath.Replace("\\", "/"));
            AppCore.AppConfig.userSetPath = App.Settings2.SettingsService.ExpandPathPlaceholders("userSetPath", AppCore.AppConfig.userSetPath);
            MessageBox.Show("已成功保存。", "考生文件夹设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Builds one button per class from filter "3", five to a row, 85 px apart and 30 px
        /// between rows. For example, index 7 lands at x=177, y=33. Each Tag is "qClass|targetDir",
        /// which SelectSubjectButton splits.
        /// </summary>
        private void BuildSubjectButtons()
        {
            List<ClassConfig.ClassSettings> classes = new Study.Catalog.QuestionCatalog().FilterClasses("3");
            if (classes == null || classes.Count == 0)
            {
                settingsPanel.Visible = false;
                return;
            }

            int index = 0;
            foreach (ClassConfig.ClassSettings settings in classes)
            {
                var button = new Button();
                button.Location = new Point(7 + 85 * (index % 5), 3 + index / 5 * 30);
                index++;
                button.Size = new Size(82, 26);
                button.BackColor = saveButton.BackColor;
                button.UseVisualStyleBackColor = saveButton.UseVisualStyleBackColor;
                button.Text = settings.qCName;
                button.Tag = settings.qClass + "|" + settings.GetTargetDir();
                var tip = new ToolTip();
                tip.ShowAlways = true;
                tip.SetToolTip(button, "单击可以自动检测，右击为使用最近一次结果");
                button.MouseDown += new MouseEventHandler(SelectSubjectButton);
                settingsPanel.Controls.Add(button);
            }

            // Past five buttons, a second row is used, so appPathBox is moved down to y=65 and
            // resized.
            if (index > 5)
            {
                appPathBox.Size = new Size(552, 21);
                appPathBox.Location = new Point(8, 65);
            }
        }
        /// <summary>
        /// Records "classId|caption" on changeAppButton for ChangeAppPath. A click other than a
        /// right click tries the detected executable and falls back to the Tag's directory when
        /// detection returns "". A right click uses the Tag as is.
        /// </summary>
        private void SelectSubjectButton(object sender, MouseEventArgs e)
        {
            var button = (Button)sender;
            string tag = button.Tag.ToString();
            string classId = dn.StringHelper.fas(tag, "|");
            string appPath = dn.StringHelper.fau(tag, "|");
            changeAppButton.Tag = classId + "|" + button.Text;
            if (e.Button != MouseButtons.Right)
            {
                string detected = new Study.Catalog.QuestionCatalog().ResolveExecutable(classId);
                if (detected != "")
                {
                    appPath = detected;
                }
            }

            appPathBox.Text = appPath;
        }
        private void OpenAppPath(object sender, EventArgs e)
        {
            try
            {
                string path = appPathBox.Text.Trim();
                // Runs the path only when it names an existing file. Start failures show a retry
                // message.
                if (File.Exists(path))
                {
                    Process.Start(path);
                }
                else
                {
                    MessageBox.Show("设置不正确，请重新设置！");
                }
            }
            catch
            {
                MessageBox.Show("好像打不开，请重新设置！");
            }
        }
        private void ChangeAppPath(object sender, EventArgs e)
        {
            string title = "修改应用程序位置及名称";
            // The Tag is set only by SelectSubjectButton, so a subject must be clicked first.
            if (changeAppButton.Tag == null || changeAppButton.Tag.ToString().Length < 3)
            {
                MessageBox.Show("请先选择要修改的应用程序，点一下科目按钮！", title, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            string km = changeAppButton.Tag.ToString();
            string classId = dn.StringHelper.fas(km, "|");
            string className = dn.StringHelper.fau(km, "|");
            if (MessageBox.Show("确定要修改 " + className + "(" + classId + ")的应用程序名称（含位置）吗？", title, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            // Quotes are stripped so a pasted quoted path still passes File.Exists.
            string appPath = appPathBox.Text.Trim().Replace("\"", "");
            if (appPath.Length < 3)
            {
                MessageBox.Show("请填写正确的路径及文件名（包含扩展名）。 ", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!File.Exists(appPath))
            {
                MessageBox.Show("程序不在此位置。请填写正确的路径及文件名（包含扩展名）。 ", title, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            if (new Study.Catalog.QuestionCatalog().SaveExecutablePath(classId, appPath) > 0)
            {
                // Every control in settingsPanel needs a non-null Tag here. Matching subject
                // buttons get the new path, so a later right click shows it.
                foreach (Control control in settingsPanel.Controls)
                {
                    if (control is Button && dn.StringHelper.fas(control.Tag.ToString(), "|") == classId && control.Name != ((Button) sender).Name)
                    {
                        control.Tag = classId + "|" + appPath;
                    }
                }

                MessageBox.Show("已将 " + className + " 的应用程序修改为：\r\n " + appPath, title, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }
        private void SaveTimeLimit(object sender, EventArgs e)
        {
            // The decimal value is truncated, so 12.7 becomes 12. It is stored as the font size
            // both in AppConfig and in its file.
            int size = (int) questionCountBox.Value;
            AppCore.AppConfig.SetFontSize(size);
            FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetExamFontSizePath(), size.ToString(), "GB2312");
        }
        /// <summary>
        /// Writes "1" or "0" to the file from GetShortCutPath, following autoPlayCheck.
        /// </summary>
        private void SaveAutoPlayOption(object sender, EventArgs e)
        {
            string path = new AppFiles.AppFilePaths().GetShortCutPath();
            string value = "0";
            if (autoPlayCheck.Checked)
            {
                value = "1";
            }

            FileIO.FileHelper.WriteTextFile(path, value, "GB2312");
        }
        /// <summary>
        /// Writes "1" or "0" to the file from GetAutoUpdatePath, following diskLogCheck.
        /// </summary>
        private void SaveDiskLogOption(object sender, EventArgs e)
        {
            string path = new AppFiles.AppFilePaths().GetAutoUpdatePath();
            string value = "0";
            if (diskLogCheck.Checked)
            {
                value = "1";
            }

            FileIO.FileHelper.WriteTextFile(path, value, "GB2312");
        }
        private void ShowAdvancedDialog(object sender, EventArgs e)
        {
            var form = new App.SignHelpDialogs.SignHelpForm();
            form.ShowDialog();
        }
        private void SavePlayerPath(object sender, EventArgs e)
        {
            // Lower-cased, with quotes stripped. An existing file is checked first. "net" or "ewm"
            // are saved as web playback. Anything of three characters or fewer, including an empty
            // box, or "auto" is saved as a system choice. Any other value is rejected without
            // saving.
            string playerPath = inputBox.Text.Trim().Replace("\"", "").ToLower().Trim();
            string message = "";
            if (File.Exists(playerPath))
            {
                new AppFiles.AppFilePaths().SavePlayerPath(playerPath);
                message = "播放器位置保存成功！";
            }
            else if (playerPath == "net" || playerPath == "ewm")
            {
                new AppFiles.AppFilePaths().SavePlayerPath(playerPath);
                message = "在网页中播放！";
            }
            else if (playerPath.Length <= 3 || playerPath == "auto")
            {
                new AppFiles.AppFilePaths().SavePlayerPath(playerPath);
                message = "让系统自选播放器！";
            }
            else
            {
                message = "文件不存在，保存不成功！";
            }

            MessageBox.Show(message);
        }
        /// <summary>
        /// Loads the saved path into the box. When it is an existing file and the test video
        /// exists, it plays the quoted video with it. Otherwise it just starts the player.
        /// </summary>
        private void BrowsePlayerPath(object sender, EventArgs e)
        {
            inputBox.Text = new AppFiles.AppFilePaths().LoadPlayerPath();
            string playerPath = inputBox.Text.Trim().Replace("\"", "");
            string testVideo = Application.StartupPath + "\\videos\\mp4视频测试文件.mp4";
            if (File.Exists(playerPath) && File.Exists(testVideo))
            {
                Process.Start(playerPath, "\"" + testVideo + "\"");
                return;
            }

            if (File.Exists(playerPath))
            {
                Process.Start(playerPath);
            }
        }
        private void SaveElseSettings(object sender, EventArgs e)
        {
            // Saves the box text as is, without trimming or checking.
            FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetKsNamePath(), codeBox.Text, "GB2312");
            MessageBox.Show("保存成功！");
        }
        private void LaunchElseSetup(object sender, EventArgs e)
        {
            // Runs the helper from the startup folder only when it exists, and does nothing
            // otherwise.
            string path = Application.StartupPath + "\\zxrdsetelse.exe";
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }
    }
}
