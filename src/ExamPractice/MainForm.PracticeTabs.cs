/*
 * Fills and drives the main window's tabs: home page text and contact labels, registration status,
 * the settings page, and the grids for mock exams, unit practice and favorite questions.
 * HomeFormLoad is the entry point; it loads the home data, then sets up only the tab that is
 * currently selected. The settings page and both exam grids keep results in AppConfig and in form
 * flags, so later calls reuse them instead of rebuilding. Every way of starting a session ends in
 * LaunchPracticeWindow, which applies the registration gate, records mode and page in AppConfig,
 * opens the practice form and hides this one.
 */
using bd;
using AppCore;
using Exercises;
using App.Exam.Records;
using App.Exam.Progress;
using FileIO;
using App.Barcodes;
using App.Registry;
using App.Exam2;
using dn;
using RtfExport;
using AppBootstrap;
using Study.Records;
using Study.Catalog;
using Study.Favorites;
using Catalog;
using Study.Paths;
using Domain;
using AppFiles;
using App.Pc;
using App.Settings2;
using App.Exam3;
using App.Users;
using en;
using ExamFiles;
using g;
using PracticeForm = App.Exam4.LoginNoticeForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace ExamPractice
{
    /// <summary>
    /// 主界面类
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 自己设置试卷名称和相关信息
        /// </summary>
        private void SetHomeDataInfo()
        {
            // While timerTicks is below 2 the method resets retryCount to 1 and does nothing else,
            // so the full fill-in only starts from the second tick onward.
            if (timerTicks < 2)
            {
                retryCount = 1;
                return;
            }
            // Each completed pass increments retryCount at the end of the try block, so after five
            // completed passes every further call returns at once.
            if (retryCount > 5)
            {
                return;
            }

            // Nothing is filled until the "km" setting is non-empty and the exam config exists
            // with a subject; a failed check leaves retryCount unchanged, so the next call tries
            // again.
            if (SettingsService.ReadSetting("km").Length < 1 || AppConfig.GetExamConfig() == null || AppConfig.GetExamConfig().subject.Length < 1)
            {
                return;
            }

            // The version label combines the config's question-bank version with the upper-cased
            // subject code and pieces cut from the product version string by
            // StringHelper.Substring.
            dateLabel.Text = "题库版本：" + AppConfig.GetExamConfig().verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + StringHelper.Substring(AppConfig.GetProductVersion(), 4, 2) + StringHelper.Substring(AppConfig.GetProductVersion(), 8, 1) + ")";

            if (AppConfig.GetExamConfig().subject.Length > 0)
            {
                titleLabel.Text = AppConfig.GetExamConfig().subject;
            }
            // The update icon is placed right after the version label, so this must follow the
            // label's text change, which can change its width.
            updatePicture.Left = dateLabel.Left + dateLabel.Width;

            try
            {
                // Config and setting values overwrite a label only when they are non-empty;
                // otherwise the label keeps its designer text.
                string sDemoValue = AppConfig.GetExamConfig().grade;
                if (sDemoValue != "")
                {
                    schoolLabel.Text = sDemoValue;
                }

                sDemoValue = AppConfig.GetExamConfig().area;
                if (sDemoValue != "")
                {
                    areaLabel.Text = sDemoValue;
                }
                // For app class 1 a non-empty legacy "area" setting takes precedence over the
                // config's area.
                if (AppConfig.GetAppClass() == 1)
                {
                    string sArea = SettingsService.ReadLegacySetting("area");
                    if (sArea != "")
                    {
                        areaLabel.Text = sArea;
                    }
                }
                sDemoValue = SettingsService.ReadSetting("sURL1T");
                if (sDemoValue != "")
                {
                    websiteLabel.Text = "官方网站：" + sDemoValue;
                }
                // The website label's Tag holds the URL, while its Text shows the separate
                // "sURL1T" display value.
                websiteLabel.Tag = SettingsService.ReadSetting("sURL1");

                updatePicture.Top = dateLabel.Top;

                sDemoValue = SettingsService.ReadSetting("Phone2");
                if (sDemoValue != "")
                {
                    helpLabel.Text = "电话：" + sDemoValue + " (点开看)";
                }


                sDemoValue = SettingsService.ReadSetting("sQQ2T");
                if (sDemoValue != "")
                {
                    qqLabel.Text = "客服QQ：" + sDemoValue + " (不用等通过)";
                }


                sDemoValue = SettingsService.ReadSetting("sQQ2");
                if (sDemoValue != "")
                {
                    // The QQ label's Tag is set only when "sQQ2" is non-empty, so an empty value
                    // leaves any earlier Tag in place.
                    qqLabel.Tag = sDemoValue;
                }

                sDemoValue = SettingsService.ReadSetting("sWeiXin2T");
                if (sDemoValue != "")
                {
                    serviceLabel.Text = "客服微信：" + sDemoValue;
                }

                sDemoValue = SettingsService.ReadSetting("Phone1");
                if (sDemoValue != "")
                {
                    timeLabel.Text = "电话：" + sDemoValue + " (点开看)";
                }


                //以下为主页的相关信息设置
                introRtf.Rtf = (new RtfFormatter()).TextToRtf(this.GetHomeIntroText() + "◎题目解答一般有多种方法。本软件视频答案或文字解析仅供参考，若有冲突，请以题目要求为准。", "18", "288");

                sizeLabel.Text = AppConfig.GetExamConfig().notice;
                string sNoticeUrl = SettingsService.ReadSetting("noticeUrl");
                // A notice that starts with "[" is not shown as it is; the brand slogan replaces
                // it.
                if (sizeLabel.Text.IndexOf("[") == 0)
                {
                    sizeLabel.Text = AppConfig.GetBrandText() + "助您考试成功！";
                }
                // A notice URL shorter than 5 characters counts as unset and falls back to the
                // home URL, which becomes the label's Tag.
                if (sNoticeUrl.Length < 5)
                {
                    sNoticeUrl = AppConfig.GetHomeUrl();
                }
                sizeLabel.Tag = sNoticeUrl;

                // Only the value "0" hides the payment panel; any other value loads the payment QR
                // code first and then shows the panel.
                if (SettingsService.ReadSetting("") == "0")
                {
                    mainSplit2.Panel2.Visible = false;
                }
                else
                {
                    this.LoadPaymentQrCode();
                    mainSplit2.Panel2.Visible = true;
                }


                sDemoValue = AppConfig.GetExamConfig().sQQQun;
                if (sDemoValue != "")
                {
                    // When the group text has no password note, one is appended before display;
                    // the Tag gets the separate sQQQunValue from the config.
                    if (sDemoValue.IndexOf("密码") < 0)
                    {
                        sDemoValue = sDemoValue + " (密码:gallaro)";
                    }
                    percentLabel.Text = "QQ群：" + sDemoValue;
                    percentLabel.Tag = AppConfig.GetExamConfig().sQQQunValue;
                }

                string sWeiXinQdr = AppConfig.GetExamConfig().sWeiXin1Qdr;

                // The QR image is drawn at size 120 from the config's sWeiXin1Qdr value, centred
                // horizontally in the bottom panel, then moved 10 pixels left.
                wechatPicture.Image = (new BarcodeHelper()).CreateQrCode(sWeiXinQdr, 120);
                BarcodeHelper.CenterControl(wechatPicture, bottomSplit.Panel2, "H");
                wechatPicture.Left = wechatPicture.Left - 10;

                (new ActivationChecker()).RefreshRegisterKey();

                // The profile is set from the user record with the fixed id "10000001", and its
                // user name is shown in codeBox.
                AppConfig.SetProfile(new UserService().FindUser("10000001"));
                codeBox.Text = AppConfig.GetProfile().userName;

                // retryCount only advances when the whole block succeeds; an exception skips this,
                // so the next call repeats the pass.
                retryCount++;
                FileHelper.WriteLog(logPath, "SetHomeDataInfo", retryCount.ToString(), "", "");

            }
            catch (Exception ex)
            {
                // The error log gets the PC record's registration code, or the placeholder "111"
                // when no PC record exists yet, together with the subject code.
                string sDemoValue111 = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    sDemoValue111 = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(Application.StartupPath + "\\err_log.txt", "1homedata", ex.Message, sDemoValue111, AppConfig.GetSubjectCode());
            }
        }


        #region 主界面

        /// <summary>
        /// 主界面的相关信息获取
        /// </summary>
        private string GetHomeIntroText()
        {
            // Returns the config's mainhome text when it is longer than 10 characters; otherwise a
            // built-in description containing the brand text is returned, and a missing config
            // also gets the built-in text.
            string sIntro = "";
            if (AppConfig.GetExamConfig() != null)
            {
                sIntro = AppConfig.GetExamConfig().mainhome;
                if (sIntro != null && sIntro.Length > 10)
                {
                    return sIntro;
                }
            }
            sIntro = AppConfig.GetBrandText() + "考试练习系统说明◎练习系统分为单元练习和模拟考场，单元练习按类别练习，模拟考场仿照真实考试环境随机组卷。◎◎软件环境：◎◇Windows7/8/10/11(64位或32位均可)操作系统。◎◇操作题目中要求的应用软件。◎硬件环境：◎CPU双核2GHz以上，32位/64位处理器，内存不小于4G，硬盘可用空间不小于10G，液晶显示器。◎◎考试所需要的软件环境并不是" + AppConfig.GetBrandText() + "考试练习系统的一部分，为了练习考试题目，您需要自己安装所需要的应用软件。为了方便您使用，我们在资源下载模块推荐了相关软件的下载地址。";
            return sIntro;
        }


        #region 练习系统-账号
        /// <summary>
        /// Assumes AppConfig already holds a PC record; an unregistered state (pcIsReg 0 or less)
        /// reloads the exam config, recreates the PC record and starts the connection thread, while
        /// any higher state leaves everything unchanged.
        /// </summary>
        private void ConnectIfNotRegistered()
        {
            string ste = "未连接";
            if (AppConfig.GetPcRecord().pcIsReg <= 0)
            {
                AppConfig.SetExamConfig((new ExamConfigLoader()).LoadExamConfig());

                AppConfig.SetPcRecord((new PcRegistration()).CreatePcRecord());
                ste = "连接中_0";
                statusLabel.Text = ste;
                StartConnectionThread();
            }
        }
        /// <summary>
        /// 获取注册信息
        /// </summary>
        private void RefreshRegistrationStatus()
        {
            // For app classes 1 and 3, any state below 2 goes only through the connection path and
            // skips the saved-registration load below.
            if (AppConfig.GetAppClass() == 1 || AppConfig.GetAppClass() == 3)
            {
                if (AppConfig.GetPcRecord().pcIsReg < 2)
                {
                    this.ConnectIfNotRegistered();
                    return;
                }
            }
            // The saved registration is loaded before the checks, so the checks see the stored
            // state; 0 or less means unregistered, 1 waiting for verification, 2 or more
            // registered.
            this.LoadSavedRegistration();
            // When the PC is still unregistered, the config and PC record are rebuilt; the new
            // record's state then decides which of the branches below applies.
            if (AppConfig.GetPcRecord().pcIsReg <= 0)
            {
                statusLabel.Text = "未注册";
                AppConfig.SetExamConfig((new ExamConfigLoader()).LoadExamConfig());
                AppConfig.SetPcRecord((new PcRegistration()).CreatePcRecord());
            }

            if (AppConfig.GetPcRecord().pcIsReg >= 2)
            {

                statusLabel.Text = "已注册";
                return;
            }
            // Waiting for verification opens the registration dialog with -1, the same argument
            // pattern used for "no row" elsewhere in this file.
            if (AppConfig.GetPcRecord().pcIsReg == 1)
            {
                statusLabel.Text = "待验证";
                this.ShowRegistrationDialog(-1);

            }
        }
        #endregion

        /// <summary>
        /// 主界面加载及各页面的处理
        /// </summary>
        private void HomeFormLoad(object sender, EventArgs e)
        {
            // Order matters: home data, home labels and question classes are loaded before any
            // tab-specific setup uses AppConfig.
            LoadHomeData();
            SetHomeDataInfo();
            AppConfig.SetQuestionClasses((new QuestionCatalog()).LoadQuestionClasses());

            loadJiaoKmData();
            UpdateConnectionLabel();


            // A title still containing "loading" means SetHomeDataInfo has not replaced it, so the
            // form switches to the home tab, shows the generic brand title and skips all tab
            // setup.
            if (titleLabel.Text.IndexOf("loading") >= 0)
            {

                mainTabs.SelectedTab = homeTab;
                titleLabel.Text = AppConfig.GetBrandText() + "考试练习系统";


                return;
            }
            else
            {
                if (AppConfig.GetExamConfig().subject.Length > 0)
                {
                    titleLabel.Text = AppConfig.GetExamConfig().subject;
                }
            }

            if (AppConfig.GetBanner() == null)
            {
                (new ExamFormHelper()).InitHideLabelStyles();
            }

            // Only the selected tab is prepared; the other tabs are set up when their own code
            // runs them later.
            if (mainTabs.SelectedTab.Name == examTab.Name)//首页模拟按钮设置
            {
                PrepareExamList();
                // In the lab edition's answer mode with a successful connection, the exam, unit
                // and favorites tabs all skip the grids and go straight into answer session 300.
                if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0 && IsJiaoAnswerMode())
                {
                    LaunchPracticeWindow(300, ExamMode.Answer, -1);
                    return;
                }

            }
            else if (mainTabs.SelectedTab.Name == firstTabPage.Name)//首页练习按钮设置
            {
                loadProgress.Visible = false;
                BindUnitList();
                if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0 && IsJiaoAnswerMode())
                {
                    this.LaunchPracticeWindow(300, ExamMode.Answer, -1);
                    return;
                }
            }
            else if (mainTabs.SelectedTab.Name == networkTab.Name)//首页收藏题练习
            {
                LoadFavoriteGrid();
                if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0 && IsJiaoAnswerMode())
                {
                    this.LaunchPracticeWindow(300, ExamMode.Answer, -1);
                    return;
                }
            }

            else if (mainTabs.SelectedTab.Name == noteTab.Name)//使用说明
            {
                // The connection is retried only when both the cached status and a fresh check
                // lack "success".
                if (AppConfig.GetConnectionStatus().IndexOf("success") < 0 && ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 1).IndexOf("success") < 0)
                {
                    ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 1);
                }
                this.LoadRegistrationSettings();
                FileHelper.WriteLog(logPath, "tabPageHelp", "select1", "", "");
                this.MarkInstalledSoftware();
            }
            else if (mainTabs.SelectedTab.Name == settingsTab.Name)//使用说明2
            {
                this.LoadRegistrationSettings();
            }
            else if (mainTabs.SelectedTab.Name == aboutTab.Name)
            {
                if (AppConfig.GetConnectionStatus().IndexOf("success") < 0 && ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 1).IndexOf("success") < 0)
                {
                    ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 1);
                }
                // When unregistered, the about tab checks the registration status and starts a
                // background SyncUserInfo thread, so the form stays responsive while it runs.
                if (AppConfig.GetPcRecord().pcIsReg <= 0)
                {
                    ActivationChecker.CheckRegistrationStatus();
                    new Thread(new ThreadStart(SyncUserInfo)) { IsBackground = true }.Start();
                }
                this.LoadRegistrationSettings();
                this.LoadSavedRegistration();
                LoadPaymentQrCode();
            }
        }
        #endregion
        #region 设置练习；模拟考场的“使用说明”和“注册状态”
        #region 设置练习
        /// <summary>
        /// 设置练习
        /// </summary>
        private void LoadRegistrationSettings()
        {
            // isHomeLoaded is set only at the end of a pass with no exception, so a pass that
            // throws is repeated in full on the next call.
            if (isHomeLoaded)
            {
                return;
            }
            // iDemoNumber records how far the method got and is written to the error log, which
            // tells you which block threw.
            int iDemoNumber = 0;
            try
            {
                FileHelper.WriteLog(logPath, "GetSetRegInfo", "0-0", "", "");

                string helpStr = AppConfig.GetBrandText() + "考试练习系统所需要的软件环境并不是本系统的一部分。您需要自己额外安装。◎我们不负责为您安装下列软件。但为了练习考试题目，我们为您推荐了这些软件的下载地址。您也可以在其它途径免费下载或购买相关软件。";
                string operateHelpStr = SettingsService.ReadSetting("help");
                // A "help" setting longer than 5 characters replaces the built-in help text; the
                // resource-download note and PathHelper status are appended in both cases.
                if (operateHelpStr.Length > 5)
                {
                    helpStr = operateHelpStr;
                }
                iDemoNumber = 1;
                helpStr = helpStr + "◎建议您关闭杀毒软件以免安装时拦截。其它资源（如字体等）下载地址： " + (new PathHelper()).GetStatus();

                ruleRtf.Rtf = (new RtfFormatter()).TextToRtf(helpStr, "18", "288");
                // URL detection is turned off on this box after the RTF is assigned.
                ruleRtf.DetectUrls = false;

                iDemoNumber = 2;

                FileHelper.WriteLog(logPath, "GetSetRegInfo", "0-1", "", "");

                loadSoftSetPath();

                FileHelper.WriteLog(logPath, "GetSetRegInfo", "0-2", "", "");


                iDemoNumber = 3;

                // App class 1 forces the exam-mode check, loads the connect config into searchBox,
                // fills accountBox with a no-registration note and hides the payment panel; the
                // three controls below are then disabled or hidden from that check.
                if (AppConfig.GetAppClass() == 1)
                {
                    examModeCheck.Checked = true;
                    searchBox.Text = (new AppFilePaths()).SyncConnectConfig();
                    accountBox.Text = "机房版学生端不用注册";
                    mainSplit2.Panel2.Visible = false;

                }
                else
                {
                    examModeCheck.Checked = false;
                }

                infoTextBox.Enabled = !examModeCheck.Checked;
                accountBox.Enabled = !examModeCheck.Checked;
                networkLabel.Visible = !examModeCheck.Checked;

                teacherIpStatusLabel.Text = "本机IP：" + AppConfig.GetPcRecord().pcIP;

                UpdateTeacherPanelVisibility();
                iDemoNumber = 4;

                currentPathLabel.Text = "当前考生文件夹：" + AppConfig.userSetPath;
                classLabel.Text = AppConfig.userSetPath;
                FileHelper.WriteLog(logPath, "GetSetRegInfo", "loadAppPath2", "", "");

                BuildSubjectButtons();


                FileHelper.WriteLog(logPath, "GetSetRegInfo", "loadAppPath3", "", "");

                iDemoNumber = 5;
                // Each of these settings uses "1" for checked, anything else for unchecked; for
                // the next four, "-1" hides the check box entirely.
                string sView = SettingsService.ReadSetting("rndpath");
                if (sView == "1")
                {
                    fullScreenCheck.Checked = true;
                }
                else
                {
                    fullScreenCheck.Checked = false;
                }

                sView = SettingsService.ReadSetting("qnopath");
                if (sView == "1")
                {
                    hardCheck.Checked = true;
                }
                else
                {
                    hardCheck.Checked = false;
                }

                sView = SettingsService.ReadSetting("exammaxfrm");
                if (sView == "-1")
                {
                    maxFrameCheck.Visible = false;
                }
                else
                {
                    maxFrameCheck.Visible = true;
                    if (sView == "1")
                    {
                        maxFrameCheck.Checked = true;
                    }
                    else
                    {
                        maxFrameCheck.Checked = false;
                    }

                }


                sView = SettingsService.ReadSetting("operbigfrm");
                if (sView == "-1")
                {
                    autoStartCheck.Visible = false;
                }
                else
                {
                    autoStartCheck.Visible = true;
                    if (sView == "1")
                    {
                        autoStartCheck.Checked = true;
                    }
                    else
                    {
                        autoStartCheck.Checked = false;
                    }
                }

                iDemoNumber = 6;


                sView = SettingsService.ReadSetting("unitlog");
                if (sView == "-1")
                {
                    unitLogCheck.Visible = false;
                }
                else
                {
                    unitLogCheck.Visible = true;
                    if (sView == "1")
                    {
                        unitLogCheck.Checked = true;
                    }
                    else
                    {
                        unitLogCheck.Checked = false;
                    }
                }
                // quescopy and bakans are the reverse: only "0" unchecks them, so a missing or
                // empty value leaves them checked.
                sView = SettingsService.ReadSetting("quescopy");
                if (sView == "-1")
                {
                    copyQuesCheck.Visible = false;
                }
                else
                {
                    copyQuesCheck.Visible = true;
                    if (sView == "0")
                    {
                        copyQuesCheck.Checked = false;

                    }
                    else
                    {
                        copyQuesCheck.Checked = true;
                    }
                }
                string sAutoBak = SettingsService.ReadSetting("bakans");
                if (sAutoBak == "0")
                {
                    keepBackupCheck.Checked = false;
                }
                else
                {
                    keepBackupCheck.Checked = true;
                }
                // The first line of the exam-style file checks the real-exam box when it is "1" or
                // "YESREAL"; ApplyRealExamStyle then may force it on for the lab edition.
                sView = FileHelper.ReadFirstLine((new AppFilePaths()).GetExamStylePath(), "GB2312");
                forceExamModeCheckBox.Enabled = true;
                if (sView == "1" || sView == "YESREAL")
                {
                    forceExamModeCheckBox.Checked = true;
                }
                else
                {
                    forceExamModeCheckBox.Checked = false;
                }

                ApplyRealExamStyle();
                // The font size is clamped to 9–16 before it reaches questionCountBox, so the
                // value fed to the control always falls in that range.
                AppConfig.SetFontSize(GetConfiguredFontSize());
                questionCountBox.Value = (decimal)AppConfig.GetFontSize();
                AppConfig.SetFontFamily(GetConfiguredFontName());
                // The shortcut and auto-update files are read the same way: the shortcut box is
                // checked only on "1", and the auto-update box is unchecked only on "0".
                if (FileHelper.ReadFirstLine((new AppFilePaths()).GetShortCutPath(), "GB2312") == "1")
                {
                    autoPlayCheck.Checked = true;
                }
                else
                {
                    autoPlayCheck.Checked = false;
                }

                LoadMediaPlayerPath();
                if (FileHelper.ReadFirstLine((new AppFilePaths()).GetAutoUpdatePath(), "GB2312") == "0")
                {
                    diskLogCheck.Checked = false;
                }
                else
                {
                    diskLogCheck.Checked = true;
                }

                noteRtf.Rtf = (new RtfFormatter()).TextToRtf(GetRegistrationNotice(), "18", "288");

                iDemoNumber = 8;

                // The show parameters run last so their hide rules apply after all the visibility
                // set above.
                ApplyShowParameters();
                this.LoadSavedRegistration();
                this.LoadPaymentQrCode();
                iDemoNumber = 9;
                isHomeLoaded = true;

            }
            catch (Exception ex)
            {
                string sDemoValue111 = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    sDemoValue111 = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "GetSetRegInfo:" + iDemoNumber, ex.Message, sDemoValue111, AppConfig.GetSubjectCode());
            }
        }
        /// <summary>
        /// 显示考生界面的参数
        /// </summary>
        private void ApplyShowParameters()
        {

            // "showpara" is stored as the custom URL and searched for substring flags, so one
            // value can carry several flags at once.
            AppConfig.SetCustomUrl(SettingsService.ReadSetting("showpara"));
            if (AppConfig.GetCustomUrl().IndexOf("nosuiji") >= 0)
            {
                okButton.Visible = false;
            }
            if (AppConfig.GetCustomUrl().IndexOf("nomokuai") >= 0)
            {
                refreshButton.Visible = false;
            }
            // The apply button is also hidden for app classes 0 and 3, whatever the flags say.
            if (AppConfig.GetCustomUrl().IndexOf("nojiao") >= 0 || AppConfig.GetAppClass() == 0 || AppConfig.GetAppClass() == 3)
            {
                applyButton.Visible = false;
            }
            if (AppConfig.GetCustomUrl().IndexOf("nounit") >= 0)
            {
                // A TabPage ignores Visible inside a TabControl, so removing it from its parent is
                // what actually takes the unit tab away.
                firstTabPage.Visible = false;
                firstTabPage.Parent = null;
            }
        }


        /// <summary>
        /// 音频视频播放器设置获取和显示
        /// </summary>
        private void LoadMediaPlayerPath()
        {
            // A stored path is kept if the file exists or it is one of the special values "net" or
            // "ewm".
            string sPlayPath = (new AppFilePaths()).LoadPlayerPath();

            if (File.Exists(sPlayPath) || sPlayPath == "net" || sPlayPath == "ewm")
            {
                inputBox.Text = sPlayPath;
                return;
            }

            // Otherwise Windows Media Player is looked for under Program Files and then under
            // Program Files (x86); the first one found is shown and saved, and if neither exists
            // the box is left unchanged.
            string sNePlayPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Windows Media Player\\wmplayer.exe";
            if (File.Exists(sNePlayPath))
            {
                inputBox.Text = sNePlayPath;
                (new AppFilePaths()).SavePlayerPath(sNePlayPath);
                return;
            }
            sNePlayPath = sNePlayPath.Replace("Program Files\\", "Program Files (x86)\\");
            if (File.Exists(sNePlayPath))
            {
                inputBox.Text = sNePlayPath;
                (new AppFilePaths()).SavePlayerPath(sNePlayPath);
                return;
            }
        }

        /// <summary>
        /// 机房版按真实考试方式显示
        /// </summary>
        private void ApplyRealExamStyle()
        {
            // The colour is reset on every call, so the red highlight only remains while the
            // lab-edition "YESREAL" setting still holds; the check is only ever turned on here,
            // never off.
            forceExamModeCheckBox.ForeColor = Color.DarkBlue;
            if (AppConfig.GetAppClass() == 1 && SettingsService.ReadLegacySetting("examstyle") == "YESREAL")
            {
                forceExamModeCheckBox.Checked = true;
                forceExamModeCheckBox.ForeColor = Color.Red;
            }
        }


        /// <summary>
        /// 练习系统中：答案及解答显示：在考试结果时判断，测试状态的时候不显示答案及题目解答
        /// </summary>
        /// <returns></returns>
        private bool IsJiaoAnswerMode()
        {
            // True only for app class 1 with the legacy "examansjiao" setting equal to "YESREAL";
            // every launch path in this file then switches to answer session 300.
            bool bReturn = false;
            if (AppConfig.GetAppClass() == 1 && SettingsService.ReadLegacySetting("examansjiao") == "YESREAL")
            {
                bReturn = true;
            }
            return bReturn;
        }

        /// <summary>
        /// 文字大小
        /// </summary>
        /// <returns></returns>
        private static int GetConfiguredFontSize()
        {
            // Any value outside 9–16 becomes 10, so 0, 8 and 20 all turn into 10, while 12 stays
            // 12.
            int nFontSize = StringHelper.ToInt(FileHelper.ReadFirstLine((new AppFilePaths()).GetExamFontSizePath(), "GB2312"));
            if (nFontSize > 16 || nFontSize < 9)
            {
                nFontSize = 10;
            }
            return nFontSize;
        }
        /// <summary>
        /// 字体名称
        /// </summary>
        /// <returns></returns>
        private static string GetConfiguredFontName()
        {
            // A font name shorter than 3 characters, including an empty first line, falls back to
            // "SimSun".
            string sFontName = FileHelper.ReadFirstLine((new AppFilePaths()).GetExamFontNamePath(), "GB2312");
            if (sFontName.Length < 3)
            {
                sFontName = "SimSun";
            }
            return sFontName;
        }


        /// <summary>
        /// 注册说明
        /// </summary>
        /// <returns></returns>
        private string GetRegistrationNotice()
        {
            // A "reg" setting longer than 5 characters replaces the built-in registration notice,
            // which uses [red] markers for highlighted parts.
            string sRegTxt = SettingsService.ReadSetting("reg");


            if (sRegTxt.Length > 5)
            {
                return sRegTxt;
            }

            sRegTxt = "1、本系统需注册后才可以完全使用，无论您的电脑是否联网，一个授权码只能注册一台电脑。◎2、所有单元练习一和模拟考场一不注册也可以免费使用。◎3、注册成功后，[red]请妥善保存授权码[/red]，这是您享有售后服务的唯一凭据，其它任何物质或媒介都不能作为购买依据。[red]丢失不能查询，需要重新购买。[/red]本软件升级时可能会要求您再次使用这个授权码进行注册或验证。◎4、本软件产品注册后，可以更换任意网络，也可以将电脑移动到任意地点。但不能更换电脑及主机内硬件。到期时间以服务器为准。◎5、第3条很重要，很重要，很重要。";
            return sRegTxt;
        }


        #endregion
        #endregion

        #region 模拟考场使用功能

        /// <summary>
        /// 设置模拟考场
        /// </summary>
        private void PrepareExamList()
        {
            // The first call always clears the cached exam list so it is reloaded once per run,
            // even if one was cached earlier.
            if (!isFormLocked)//首次加载
            {
                isFormLocked = true;

                AppConfig.SetExamInfos(null);
            }
            // A grid with fewer than 2 rows is treated as not loaded and forces a reload.
            if (examGrid.RowCount < 2)
            {
                AppConfig.SetExamInfos(null);
            }
            // The list is fetched and columns are bound only when no list is cached, so switching
            // back to this tab keeps the current grid.
            if (AppConfig.GetExamInfos() == null)
            {
                AppConfig.SetExamInfos((new RecordStore()).GetRecordList());
                BindExamColumns();//设置表头
            }
            new AppInitializer().EnsureDataDirectory();
        }

        /// <summary>
        /// 设置模拟考场：表头
        /// </summary>
        private void BindExamColumns()
        {
            examGrid.Visible = true;
            // A null list becomes an empty list, so the grid always binds and the named columns
            // below exist.
            if (AppConfig.GetExamInfos() == null)
            {
                AppConfig.SetExamInfos(new List<ExerciseRecord>());
            }
            examGrid.DataSource = AppConfig.GetExamInfos();

            // All generated columns are hidden first; only the five shown below plus the button
            // column stay visible, with fill weights summing to 109.
            for (int k = 0; k < examGrid.ColumnCount; k++)
            {
                examGrid.Columns[k].Visible = false;
            }

            examGrid.Columns["eName"].Visible = true;
            examGrid.Columns["eName"].FillWeight = 27F;
            examGrid.Columns["eName"].HeaderText = "考场名称";

            examGrid.Columns["eLastTime"].Visible = true;
            examGrid.Columns["eLastTime"].FillWeight = 28F;
            examGrid.Columns["eLastTime"].HeaderText = "最后答题时间";

            examGrid.Columns["eGoodScore"].Visible = true;
            examGrid.Columns["eGoodScore"].FillWeight = 13F;
            examGrid.Columns["eGoodScore"].HeaderText = "最高分";

            examGrid.Columns["eLastScore"].Visible = true;
            examGrid.Columns["eLastScore"].FillWeight = 13F;
            examGrid.Columns["eLastScore"].HeaderText = "最后分";

            examGrid.Columns["eDoTimes"].Visible = true;
            examGrid.Columns["eDoTimes"].FillWeight = 12F;
            examGrid.Columns["eDoTimes"].HeaderText = "历史";

            // OnExamCellClick recognises this column by its type, not by name, so any other button
            // column would start an exam too.
            DataGridViewButtonColumn lkCol1 = new DataGridViewButtonColumn();
            lkCol1.FillWeight = 16F;
            lkCol1.HeaderText = "开始考试";
            lkCol1.UseColumnTextForButtonValue = true;
            lkCol1.Text = "开始考试";
            lkCol1.Tag = "moni_" + examGrid.Columns["eNo"];
            examGrid.Columns.Add(lkCol1);

        }
        #endregion

        #region 练习系统使用功能

        /// <summary>
        /// 设置单元练习
        /// </summary>
        private void BindUnitList()
        {
            // Same caching scheme as PrepareExamList: cleared on first call or when the grid has
            // fewer than 2 rows, rebuilt only when null.
            if (!isDragging)//首次加载
            {
                isDragging = true;
                AppConfig.SetRecords(null);
            }
            if (examGrid2.RowCount < 2)
            {
                AppConfig.SetRecords(null);
            }
            if (AppConfig.GetRecords() == null)
            {
                // A null result is replaced by an empty list before binding, so the column setup
                // below always finds its columns.
                AppConfig.SetRecords((new ItemSource()).GetClassItems());
                if (AppConfig.GetRecords() == null)
                {
                    AppConfig.SetRecords(new List<StudentRecord>());
                }
                examGrid2.DataSource = AppConfig.GetRecords();

                for (int k = 0; k < examGrid2.ColumnCount; k++)
                {
                    examGrid2.Columns[k].Visible = false;
                }

                examGrid2.Columns["uName"].Visible = true;
                examGrid2.Columns["uName"].HeaderText = "请选择单元";
                examGrid2.Columns["uName"].Width = examGrid2.Width - 2;

                examGrid2.Columns["Number"].Visible = true;
                examGrid2.Columns["Number"].HeaderText = "N0";
                examGrid2.Columns["Number"].Width = 5;

                practiceGrid.Visible = true;
                // The practice grid gets unit 0's items only if it has no data source yet; later
                // units are loaded by row selection.
                if (practiceGrid.DataSource == null)
                {
                    LoadPracticeList(0);
                }
                // Number is hidden again after setup, but OnUnitRowSelected still reads it from
                // the cells.
                examGrid2.Columns["Number"].Visible = false;
            }
        }

        /// <summary>
        /// 单元名称前加序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormatUnitNameCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting only changes the displayed value, not the bound data; row 0 shows "1．" in
            // front of its name, row 4 shows "5．".
            if (examGrid2.Columns[e.ColumnIndex].Name == "uName" && e.Value != null)
            {
                string sAdd = (e.RowIndex + 1).ToString() + "．";

                // The value and the prefix both go through StringHelper.Replace, and its result is
                // what gets the prefix put in front.
                string sOldStr = StringHelper.Replace(e.Value.ToString(), sAdd);

                e.Value = sAdd + sOldStr;

                // FormattingApplied tells the grid the value is final, so it skips its own
                // formatting.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 显示所选单元的练习列表
        /// </summary>
        /// <param name="no"></param>
        private void LoadPracticeList(int no)
        {
            // A null result from GetItemsForKind becomes an empty list so the grid still binds and
            // the named columns exist.
            List<ProgressRecord> dt = ItemSource.GetItemsForKind(no);
            if (dt == null)
            {
                dt = new List<ProgressRecord>();
            }
            practiceGrid.DataSource = dt;

            for (int k = 0; k < practiceGrid.ColumnCount; k++)
            {
                practiceGrid.Columns[k].Visible = false;
            }
            // AttemptNumber stays hidden but bound, since OnUnitCellClick reads it to find the
            // clicked entry.
            practiceGrid.Columns["AttemptNumber"].FillWeight = 0.01f;
            practiceGrid.Columns["AttemptNumber"].Visible = false;

            practiceGrid.Columns["uName"].Visible = true;
            practiceGrid.Columns["uName"].FillWeight = 27F;
            practiceGrid.Columns["uName"].HeaderText = "单元名称";

            practiceGrid.Columns["eLastTime"].Visible = true;
            practiceGrid.Columns["eLastTime"].FillWeight = 28F;
            practiceGrid.Columns["eLastTime"].HeaderText = "最后练习时间";

            practiceGrid.Columns["eGoodScore"].Visible = true;
            practiceGrid.Columns["eGoodScore"].FillWeight = 13F;
            practiceGrid.Columns["eGoodScore"].HeaderText = "最高分";

            practiceGrid.Columns["eLastScore"].Visible = true;
            practiceGrid.Columns["eLastScore"].FillWeight = 13F;
            practiceGrid.Columns["eLastScore"].HeaderText = "最后分";

            practiceGrid.Columns["eDoTimes"].Visible = true;
            practiceGrid.Columns["eDoTimes"].FillWeight = 12F;
            practiceGrid.Columns["eDoTimes"].HeaderText = "历史";

            // Clicks on this button column are detected by its type in OnUnitCellClick.
            DataGridViewButtonColumn lkCol3 = new DataGridViewButtonColumn();
            lkCol3.FillWeight = 16F;
            lkCol3.HeaderText = "开始练习";
            lkCol3.UseColumnTextForButtonValue = true;
            lkCol3.Text = "开始练习";
            practiceGrid.Columns.Add(lkCol3);
        }

        #endregion

        #region 收藏题使用功能

        /// <summary>
        /// 设置收藏题列表
        /// </summary>
        private void LoadFavoriteGrid()
        {
            favoritesGrid.Visible = true;
            // The check-box column is inserted after binding and bound to the IsChecked property,
            // so ticks go into the favorite items themselves.
            favoritesGrid.DataSource = FavoriteManager.GetFavorites();

            for (int k = 0; k < favoritesGrid.ColumnCount; k++)
            {
                favoritesGrid.Columns[k].Visible = false;
            }
            DataGridViewCheckBoxColumn isChecked = new DataGridViewCheckBoxColumn();
            isChecked.HeaderText = "选";
            isChecked.Name = "IsChecked";
            isChecked.TrueValue = true;
            isChecked.FalseValue = false;
            isChecked.DataPropertyName = "IsChecked";

            isChecked.FillWeight = 5F;
            favoritesGrid.Columns.Insert(0, isChecked);

            favoritesGrid.Columns["qClass"].FillWeight = 0.01f;
            favoritesGrid.Columns["qClass"].Visible = false;

            favoritesGrid.Columns["qCName"].Visible = true;
            favoritesGrid.Columns["qCName"].FillWeight = 15F;
            favoritesGrid.Columns["qCName"].HeaderText = "类型";

            favoritesGrid.Columns["Number"].Visible = true;
            favoritesGrid.Columns["Number"].FillWeight = 8F;
            favoritesGrid.Columns["Number"].HeaderText = "号";

            favoritesGrid.Columns["qDescription"].Visible = true;
            favoritesGrid.Columns["qDescription"].FillWeight = 30F;
            favoritesGrid.Columns["qDescription"].HeaderText = "题目描述";

            favoritesGrid.Columns["qTitle"].Visible = true;
            favoritesGrid.Columns["qTitle"].FillWeight = 40F;
            favoritesGrid.Columns["qTitle"].HeaderText = "题目要求";

            // The button column is named "startDo", which OnFavoriteCellClick checks by name.
            DataGridViewButtonColumn lkCol = new DataGridViewButtonColumn();
            lkCol.FillWeight = 16F;
            lkCol.Name = "startDo";
            lkCol.HeaderText = "开始练习";
            lkCol.UseColumnTextForButtonValue = true;
            lkCol.Text = "练习本题";
            favoritesGrid.Columns.Add(lkCol);
        }

        #endregion

        #region 设置单元练习里选择选项时，相关处理

        /// <summary>
        /// 选择单元后显示该单元的练习
        /// </summary>
        private void OnUnitRowSelected(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;

            if (e.RowIndex >= 0)
            {
                // The row's Number picks which unit's items LoadPracticeList shows, and its uClass
                // is stored as AppConfig status text.
                int uNo = StringHelper.ToInt(dg.Rows[e.RowIndex].Cells["Number"].Value);
                LoadPracticeList(uNo);
                AppConfig.SetStatusText(StringHelper.ToStr(dg.Rows[e.RowIndex].Cells["uClass"].Value));
            }
        }


        /// <summary>
        /// 单击单元练习表中的对应项目后：“开始练习”或“历史”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridView grid = (DataGridView)sender;

            // AttemptNumber is read before the column checks; Convert.ToInt32 turns a null cell
            // value into 0.
            int uNo = Convert.ToInt32(grid.Rows[e.RowIndex].Cells["AttemptNumber"].Value);

            if (e.RowIndex >= 0)
            {
                DataGridViewColumn tempCol = grid.Columns[e.ColumnIndex];

                if (tempCol is DataGridViewButtonColumn)
                {
                    this.StartPracticeByNo(uNo);
                    return;
                }
                // Clicking the history column does nothing when the count is 0 or less; otherwise
                // it opens the history dialog.
                if (tempCol.Name == "eDoTimes")
                {
                    if (StringHelper.ToInt(grid.Rows[e.RowIndex].Cells["eDoTimes"].Value) <= 0)
                    {
                        return;
                    }

                    //和模拟考场中“历史”单元完全得到一致
                    string sDemoFile = StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["uName"].Value);

                    ExamHistoryDialog historyDialog = new ExamHistoryDialog(StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["eNoString"].Value), sDemoFile);
                    historyDialog.ShowDialog();
                    // The history dialog reports "start this one" by setting the status text to
                    // "dothis", which is checked right after it closes.
                    if (AppConfig.GetStatusText() == "dothis")
                    {
                        this.StartPracticeByNo(uNo);
                    }
                }
            }
        }

        /// <summary>
        /// 单元练习中的对应项目后的进一步处理
        /// </summary>
        /// <param name="iEventNumber"></param>
        private void StartPracticeByNo(int iEventNumber)
        {
            // The number encodes position: thousands minus one give the unit kind, the remainder
            // the item index, so 2003 opens item 3 of kind 1; the number must match an existing
            // entry in that list.
            int iRow = (iEventNumber / 1000) - 1;
            int iCol = iEventNumber % 1000;

            ProgressRecord record = ItemSource.GetItemsForKind(iRow)[iCol];

            StartPracticeUnit(record);
        }



        /// <summary>
        /// 单元练习中单击某个“开始练习”后，进行保存，检查后进入答题界面
        /// </summary>
        private void StartPracticeUnit(ProgressRecord bdgItem)
        {
            UpdateConnectionLabel();

            // Answer mode replaces the chosen item with session 300 and skips building an exam
            // record.
            if (this.IsJiaoAnswerMode())
            {
                this.LaunchPracticeWindow(300, ExamMode.Answer, -1);
                return;
            }

            // Practice mode uses the exam info set here, because LaunchPracticeWindow only looks
            // it up by id for other modes.
            AppConfig.SetExamInfo(new RecordStore().BuildRecord(bdgItem));
            LaunchPracticeWindow(bdgItem.AttemptNumber, ExamMode.Practice, -1);
        }




        /// <summary>
        /// 检查注册状态后进入答题界面
        /// </summary>
        /// <param name="iEventNumber">试题编号</param>
        /// <param name="mode">练习方式</param>
        /// <param name="iIndex">表格中的行号</param>
        private void LaunchPracticeWindow(int iEventNumber, ExamMode mode, int iIndex = -1)
        {
            UpdateConnectionLabel();
            // Answer mode overrides both arguments, so callers cannot start anything else while it
            // is on.
            if (this.IsJiaoAnswerMode())
            {
                iEventNumber = 300;
                mode = ExamMode.Answer;
            }

            new AppInitializer().RefreshUserSetPath();

            // A userSet2Path longer than 3 characters is deleted and created again, so each
            // session starts in an empty folder.
            string usersetPath2 = SettingsService.ReadSetting("userSet2Path");
            if (usersetPath2.Length > 3)
            {
                FileHelper.DeletePath(usersetPath2);
                FileHelper.EnsureDirectory(usersetPath2);
            }

            // The gate is skipped when iIndex is 0 (the first mock-exam row), when the number ends
            // in 000 (such as 2000, the first item of a unit) or when already registered; 300 and
            // the favorites' 301999 still pass through it.
            if (iIndex != 0 && (iEventNumber % 1000) > 0 && AppConfig.GetPcRecord().pcIsReg < 2)
            {
                int demotype = 1;
                if (mode == ExamMode.Practice)
                {
                    demotype = 0;
                }

                // With the "freeall" flag the activation code is read again and rechecked; if it
                // still fails the user may continue without scoring, or Cancel moves to the about
                // tab and stops.
                if (AppConfig.GetCustomUrl().IndexOf("freeall") >= 0)
                {
                    AppConfig.GetPcRecord().pcNumZcm = new ActivationChecker().ReadActivationCode();
                    AppConfig.GetPcRecord().pcIsReg = (new PcRegistration()).CheckRegistrationStatus(AppConfig.GetPcRecord().pcJqm, AppConfig.GetPcRecord().pcNumZcm);

                    if (AppConfig.GetPcRecord().pcIsReg < 2 && iEventNumber > 0)
                    {
                        statusLabel.Text = "未注册";
                        string sShowMsg = "未注册也可以答题，但是不能评分。\r\n要进入答题吗？\r\n\r\n【确定】-直接进行答题（不评分）\r\n【取消】-不答题，先注册";
                        string msg = "激活注册";
                        if (MessageBox.Show(sShowMsg, msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                        {
                            mainTabs.SelectedTab = aboutTab;
                            return;
                        }
                    }
                }
                else if (ValidateRegistrationState(mode, iEventNumber, demotype) < 2)
                {
                    return;
                }
            }

            AppConfig.SetDisplayMode(mode);
            AppConfig.SetPageIndex(iEventNumber);
            // Non-practice modes look up the exam by id; a key without "_" gets the subject code
            // prefixed, so id 5 becomes the subject code followed by "_5".
            if (mode != ExamMode.Practice)
            {
                AppConfig.SetExamInfo((new RecordStore()).GetRecordById(iEventNumber));


                if (AppConfig.GetExamInfo() != null && AppConfig.GetExamInfo().eNoString.IndexOf("_") < 0)
                {
                    AppConfig.GetExamInfo().eNoString = AppConfig.GetSubjectCode() + "_" + iEventNumber;
                }

            }

            // A missing exam record stops the launch with a message, before any forms are closed
            // or the window is hidden.
            if (AppConfig.GetExamInfo() == null)
            {

                MessageBox.Show("试题生成中。请点其它试题，或者稍候片刻！");
                return;
            }


            FileHelper.EnsureDirectory(usersetPath2);

            // The question index is reset and a new session key is stored as the backup path
            // before the practice form reads them.
            AppConfig.SetQuestionIndex(0);
            AppConfig.SetBackupPath(BuildSessionKey());


            new ExamFormHelper().CloseForm("FrmLogPre");
            new ExamFormHelper().CloseForm("FrmLogin");

            AppConfig.SetIsDebug(false);

            (new AppInitializer()).EnsureDataDirectory();

            // Setting HideFileExt to 0 under the current user makes Explorer show file extensions.
            new RegistryHelper().WriteRegistryDword("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced", "HideFileExt", 0);


            // The loading display runs on a background thread, so it cannot keep the process alive
            // after the form closes.
            new Thread(new ThreadStart(ShowLoading)) { IsBackground = true }.Start();

            // The practice form is given this form and shown before this one hides itself.
            PracticeForm practiceForm = new PracticeForm(this);
            practiceForm.Show();
            this.Hide();

        }


        private string BuildSessionKey()
        {
            // The key mixes a hash of the PC's IP, the current time and a 50-character random
            // string, hashes that, and keeps the first 50 characters.
            return StringHelper.GetMd5(StringHelper.GetMd5(AppConfig.GetPcRecord().pcIP) + DateTime.Now.ToString("HH:mm:ss") + StringHelper.GetRandomString(50)).Substring(0, 50);
        }

        #endregion

        #region 模拟考场单击模拟考场的表格显示处理
        /// <summary>
        /// 单击模拟考场表格中的“开始考试”或“历史”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnExamCellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;

            if (e.RowIndex >= 0)
            {
                DataGridViewColumn sCol = grid.Columns[e.ColumnIndex];

                // The hidden Number cell is the exam id passed on; e.RowIndex is passed too, so
                // row 0 skips the registration gate.
                int iRow = StringHelper.ToInt(grid.Rows[e.RowIndex].Cells["Number"].Value);
                if (sCol is DataGridViewButtonColumn)
                {
                    // The real-exam style is checked again right before launching, so the
                    // lab-edition setting can force RealExam mode even if the user unchecked the
                    // box.
                    ApplyRealExamStyle();

                    if (forceExamModeCheckBox.Checked)
                    {
                        this.LaunchPracticeWindow(iRow, ExamMode.RealExam, e.RowIndex);
                        return;
                    }
                    this.LaunchPracticeWindow(iRow, ExamMode.Exam, e.RowIndex);
                    return;
                }
                if (sCol.Name == "eDoTimes")
                {
                    // A history count of 0 or less ignores the click; otherwise the dialog gets
                    // the exam key and name, and "dothis" relaunches the same exam.
                    if (StringHelper.ToInt(grid.Rows[e.RowIndex].Cells["eDoTimes"].Value) <= 0)
                    {
                        return;
                    }

                    //得到考场的名称，以便历史记录能和考场名称一致。
                    string sDemoFile = StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["eName"].Value);

                    ExamHistoryDialog historyDialog = new ExamHistoryDialog(StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["eNoString"].Value), sDemoFile);
                    historyDialog.ShowDialog();
                    if (AppConfig.GetStatusText() == "dothis")
                    {
                        ApplyRealExamStyle();
                        if (forceExamModeCheckBox.Checked)
                        {
                            this.LaunchPracticeWindow(iRow, ExamMode.RealExam, e.RowIndex);
                            return;
                        }
                        this.LaunchPracticeWindow(iRow, ExamMode.Exam, e.RowIndex);
                    }
                }
            }
        }
        #endregion

        #region 收藏题

        private void OnFavoriteCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridView grid = (DataGridView)sender;
            DataGridViewColumn column = grid.Columns[e.ColumnIndex];

            if (column.Name == "IsChecked")
            {
                // The check box is toggled by hand on each click; a null value counts as unchecked
                // and becomes true.
                DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)favoritesGrid.Rows[e.RowIndex].Cells["IsChecked"];
                if (checkCell.Value != null && (bool)checkCell.Value)
                {
                    checkCell.Value = false;
                    return;
                }
                checkCell.Value = true;
                return;
            }

            if (column.Name == "startDo")
            {
                // Favorites run as a single practice item with AttemptNumber 301999; since 301999
                // % 1000 is 999, it always goes through the registration gate.
                ProgressRecord AstruPak = new ProgressRecord()
                {
                    AttemptNumber = 301999,
                    uName = "收藏题练习",
                };


                // The question's Number goes into the remark and its class into uClass, which is
                // how the built record knows which question to open.
                AstruPak.SetRemark(StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["Number"].Value));
                AstruPak.uClass = StringHelper.ToStr(grid.Rows[e.RowIndex].Cells["qClass"].Value);


                ProgressRecord bdgItem = AstruPak;
                StartPracticeUnit(bdgItem);
            }
        }


        #endregion

        #region 收藏题目功能

        private void SelectAllFavorites(object sender, EventArgs e)
        {
            // Sets every row's check box, which also updates the bound IsChecked values of the
            // favorite items.
            for (int k = 0; k < favoritesGrid.Rows.Count; k++)
            {
                ((DataGridViewCheckBoxCell)favoritesGrid.Rows[k].Cells["IsChecked"]).Value = true;
            }
        }

        private void ClearAllFavorites(object sender, EventArgs e)
        {
            // Clears every row's check box the same way as the select-all handler.
            for (int k = 0; k < favoritesGrid.Rows.Count; k++)
            {
                ((DataGridViewCheckBoxCell)favoritesGrid.Rows[k].Cells["IsChecked"]).Value = false;
            }
        }

        #endregion
    }
}
