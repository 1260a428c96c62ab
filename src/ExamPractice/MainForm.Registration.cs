/*
 * Drives the main form's licensing flow and the small handlers around it. A click on the register
 * button classifies the account-box text (cancel keyword, offline keyword, teacher-connected
 * client, or activation code), checks codes through ActivationChecker, can turn a 20-character
 * order number into a code via check digits and a web lookup, and opens the online or offline
 * registration dialog. All of these share AppConfig.GetPcRecord(), whose pcIsReg reads as 0 or
 * less for unregistered, 1 for awaiting verification and 2 or more for registered. For app classes
 * 1 and 3 that level is confirmed against a teacher machine or web server, either inline or on a
 * background thread that retries up to a bounded count. The rest handles exit cleanup, update
 * checks polled by a timer, help links, empty-grid hints, panel borders and window dragging.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using dn;
using Domain;
using App.Settings2;
using AppFiles;
using App.Pc;
using en;
using bd;
using FileIO;
using CitySelection;
using AreaSelect;
using QuestionBankUpdater;
using ExamUpdate;
using FileSync;
using Registration;
using Registration2;
using Study.Catalog;
using AppBootstrap;
using d;
using DataBackup;
using App.Barcodes;
using Preview2;
using UnitScores;
using bw;
using AppCore;
using App.Exam3;
namespace ExamPractice
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each click first adds one to the usage counter file, even when the agreement box is
        /// unchecked. It then dispatches on the account text. CheckActivationCode returns 0 for a
        /// rejected code. A result of 2 takes the IsValidLetterCode path and a result of 1 takes
        /// the one-machine registration path. Any result that does not return early falls through
        /// to the post-registration steps guarded by pcIsReg &gt;= 2.
        /// </summary>
        private void OnRegisterClick(object e, EventArgs o)
        {
            AppFilePaths lyObj = new AppFilePaths();
            // ReadUTimes and the write below share the path from GetUTimesPath, so this counter
            // rises by one per click. OnExitClick bumps the same counter.
            int nTrys = lyObj.ReadUTimes();
            FileHelper.WriteTextFile(lyObj.GetUTimesPath(), (nTrys + 1).ToString(), "GB2312");
            if (!agreeCheckBox.Checked)
            {
                MessageBox.Show("请先阅读并同意许可协议！");
                return;
            }
            if (ActivationChecker.CheckRegistrationStatus() <= 0)
            {
                ActivationChecker.CheckRegistrationStatus();
            }
            string sVal = accountBox.Text;
            // These are substring tests, so text such as "注销" matches. Text that reaches
            // HandleCancelRegistration this way always contains a keyword, so it takes that
            // method's cancel branch rather than its minute-number branch.
            if (sVal.IndexOf("消") >= 0 || sVal.IndexOf("销") >= 0 || sVal.IndexOf("xiao") >= 0)
            {
                HandleCancelRegistration();
                return;
            }
            if (sVal.IndexOf("离") >= 0) // 离线模式
            {
                RegisterOffline(e, o);
                return;
            }
            // Class 1 clients never validate a typed code. Their registration level comes from the
            // background teacher lookup, and the label is refreshed right away.
            if (AppConfig.GetAppClass() == 1)
            {
                StartConnectionThread();
                return;
            }
            // The typed text goes through StringHelper.fdw and then fbh. RegisterOffline applies
            // the same pair, so both paths check the same normalised string.
            string orderno = StringHelper.fbh(StringHelper.fdw(accountBox.Text));
            ActivationChecker zcmObj = new ActivationChecker();
            int nIsZcm = zcmObj.CheckActivationCode(orderno);
            // Only a rejected code exactly 20 characters long is tried as an order number.
            // ResolveOrderCode returns either a looked-up code or a two-character status such as
            // "04", and whichever comes back is checked again.
            if (nIsZcm == 0 && orderno.Length == 20)
            {
                orderno = ResolveOrderCode(orderno);
                nIsZcm = zcmObj.CheckActivationCode(orderno);
            }
            if (nIsZcm == 0)
            {
                MessageBox.Show("授权码有错误，请仔细认真检查后重新输入！");
                // Showing Panel2 of mainSplit2 leaves that panel visible after a bad code,
                // alongside the error message.
                mainSplit2.Panel2.Visible = true;
                return;
            }
            if (nIsZcm == 2)
            {
                ActivationChecker lwObj = new ActivationChecker();
                // A type-2 code must also pass IsValidLetterCode. After ReportLicenseMismatch the
                // form closes, so the written registration only takes effect when the program is
                // started again.
                if (!lwObj.IsValidLetterCode(orderno))
                {
                    MessageBox.Show("非法授权码！");
                    return;
                }
                new ActivationChecker().ReportLicenseMismatch(orderno, "");
                MessageBox.Show("已写入注册信息，请重新打开本考试软件！");
                Close();
                return;
            }
            if (nIsZcm == 1)
            {
                // Typing a different code replaces the stored one and drops pcIsReg to 0. The new
                // code therefore triggers the one-machine warning below and must be confirmed
                // again.
                if (AppConfig.GetPcRecord().pcNumZcm != orderno)
                {
                    AppConfig.GetPcRecord().pcNumZcm = orderno;
                    AppConfig.GetPcRecord().pcIsReg = 0;
                }
                accountBox.Text = orderno;
                // A summary that starts with the product code is the case
                // RefreshRegistrationStatus2 treats as a trial code. Here it skips the one-machine
                // warning, exports a license file and closes the form.
                string sRegCode = zcmObj.BuildDigitSummary(orderno);
                if (sRegCode.IndexOf(AppConfig.GetProductCode()) == 0)
                {
                    new ActivationChecker().ExportLicenseFile(AppConfig.GetPcRecord().pcNumZcm);
                    MessageBox.Show("已写入注册信息，请重新打开本考试软件验证！");
                    Close();
                    return;
                }
                if (AppConfig.GetPcRecord().pcIsReg <= 0)
                {
                    // The warning appears only while unregistered. Answering No leaves the new
                    // code in pcNumZcm with pcIsReg at 0.
                    DialogResult result = MessageBox.Show("一个授权码只能注册一台电脑，注册后不能更换电脑。\r\n也不能更换主机内硬件。\r\n有何疑问可以先阅读许可协议。\r\n\r\n确认要在本机注册吗？ ", "请谨慎注册", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Passing -1 lets ShowRegistrationDialog choose online or offline from the saved
                // flag file.
                ShowRegistrationDialog(-1);
            }
            // Reached after the type-1 branch, where the dialog may have raised pcIsReg, or after
            // any check result other than 0, 1 or 2. It runs only once the machine counts as
            // registered.
            if (AppConfig.GetPcRecord().pcIsReg >= 2)
            {
                string sRegFile = SettingsService.ReadSetting("regfile");
                // The setting is used only when it contains both brackets. The file name comes
                // from StringHelper.faz between "[" and "]", and the content from
                // StringHelper.fau. The file is written under the startup folder.
                if (sRegFile.IndexOf("[") >= 0 && sRegFile.IndexOf("]") > 0)
                {
                    FileHelper.WriteTextFile(Application.StartupPath + "\\" + StringHelper.faz(sRegFile, "[", "]"), StringHelper.fau(sRegFile, ""), "GB2312"); // 题库图片/配音，安装在学生机程序根目录下
                }
                // DownloadForm is modal. MarkInstalledSoftware runs after it closes and sets the
                // label colours that the loop below inspects.
                DownloadForm gcObj1 = new DownloadForm();
                gcObj1.ShowDialog();
                MarkInstalledSoftware();
                int nSoftChk = 1;
                // Labels 5 px tall or less are ignored. A single taller label in any colour other
                // than green is enough to send the user to the note tab with the install hint.
                foreach (Control c in aboutSplit.Panel2.Controls)
                {
                    if (c is Label && c.Height > 5 && c.ForeColor != Color.Green)
                    {
                        nSoftChk = 0; // 只要有一个未安装 显示“请安装软件环境” 的对话框
                        break;
                    }
                }
                if (nSoftChk == 0)
                {
                    mainTabs.SelectedTab = noteTab;
                    MessageBox.Show("请安装本题库所需要的软件环境。\r\n“自动下载并安装”前面的文字颜色为绿色表示已安装，\r\n黑色表示可能未安装（仅供参考，以实际为准）。\r\n点“自动下载并安装”可以自动下载，下载好你点“下一步”（一般情况下）进行安装就可以了；\r\n点“手动高速下载”可以自己选择下载地址，速度比较快。\r\n\r\n别担心，不理解也没关系。\r\n到需要的时候再安装也不晚。你现在可以先进行单元练习或者模拟考场的操作。", "请检查所需要的软件", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A custom URL containing "nounit" opens the exam tab instead of the first tab.
                if (AppConfig.GetCustomUrl().IndexOf("nounit") >= 0)
                {
                    mainTabs.SelectedTab = examTab;
                    return;
                }
                mainTabs.SelectedTab = firstTabPage;
            }
        }
        /// <summary>
        /// Every call adds one to its own attempt file before anything is checked. From the 16th
        /// call on, "00" is returned with no checking. The caller passes exactly 20 characters, so
        /// index 19 is in range. A mismatch on the check digit at position 14, 15, 16 or 17 returns
        /// "04", "05", "06" or "07". If all four match, the leading ten characters must fall inside
        /// a time window before the web lookup is tried.
        /// </summary>
        private string ResolveOrderCode(string zcmIn) // 如果是微店发来的授权码，需要转换下
        {
            string sRes = "00";
            AppFilePaths ssObj = new AppFilePaths();
            string sFcmPath = ssObj.GetUsTimePath();
            int nTrys = ssObj.ReadUsTime();
            nTrys++;
            FileHelper.WriteTextFile(sFcmPath, nTrys.ToString(), "GB2312");
            if (nTrys <= 15)
            {
                // b holds the parsed digits at 0–13, 18 and 19, and the computed check digits at
                // 14–17.
                int[] b = new int[20];
                int nSum = 0;
                int i;
                // Digits 0–13 are parsed, and only digits 0–9 feed the first sum. Example: leading
                // digits 1234567890 sum to 45, so position 14 must be 5.
                for (i = 0; i <= 13; i++)
                {
                    b[i] = StringHelper.fcl(zcmIn.Substring(i, 1));
                    if (i <= 9)
                    {
                        nSum += b[i];
                    }
                }
                b[14] = nSum % 10;
                if (b[14] != StringHelper.fcl(zcmIn.Substring(14, 1)))
                {
                    return "04";
                }
                // Positions 10–13 are weighted 3, 5, 7, 2. Example: digits 1, 2, 3, 4 give
                // 3+10+21+8 = 42, so position 15 must be 2.
                nSum = b[10] * 3 + b[11] * 5 + b[12] * 7 + b[13] * 2;
                b[15] = nSum % 10;
                if (b[15] != StringHelper.fcl(zcmIn.Substring(15, 1)))
                {
                    return "05";
                }
                // This is the same weighting over positions 6–9, for the check digit at position
                // 16.
                nSum = b[6] * 3 + b[7] * 5 + b[8] * 7 + b[9] * 2;
                b[16] = nSum % 10;
                if (b[16] != StringHelper.fcl(zcmIn.Substring(16, 1)))
                {
                    return "06";
                }
                b[18] = StringHelper.fcl(zcmIn.Substring(18, 1));
                b[19] = StringHelper.fcl(zcmIn.Substring(19, 1));
                // The last check mixes two computed check digits (14 and 16) with the trailing
                // digits 18 and 19, using the same weights.
                nSum = b[14] * 3 + b[16] * 5 + b[18] * 7 + b[19] * 2;
                b[17] = nSum % 10;
                if (b[17] != StringHelper.fcl(zcmIn.Substring(17, 1)))
                {
                    return "07";
                }
                // nTime2 is StringHelper.fdh() minus the value parsed by fcm from the first ten
                // characters. The bounds are 3600 seconds before and 2592000 = 30 × 86400 seconds
                // after.
                long nTime1 = StringHelper.fcm(zcmIn.Substring(0, 10));
                long nTime2 = new StringHelper().fdh() - nTime1;
                if (nTime2 > -3600 && nTime2 < 2592000) // 需要 1小时~30天内
                {
                    string sHtt = "http://orders.example/wxchabyorderno.php?orderno=" + zcmIn; // 查询是否微店有对应的授权码
                    FileHelper.SetAccessState(-1);
                    string sHtc = FileHelper.DownloadText(sHtt, "GB2312");
                    // The reply counts only if it contains the marker. The returned code is then
                    // taken from it through fau and then fbi. Any other reply leaves "00".
                    if (sHtc.IndexOf("gallaro_zcm:") >= 0)
                    {
                        sRes = StringHelper.fau(sHtc, "");
                        sRes = StringHelper.fbi(sRes);
                    }
                }
                else
                {
                    // Outside the window the result is "00", which the caller rechecks as a code.
                    return sRes;
                }
            }
            return sRes;
        }
        /// <summary>
        /// isShowingRegister blocks a second dialog while one is open, for example when validation
        /// and a button click both ask for it. The flag is cleared only after the dialog closes and
        /// the labels are refreshed. Passing 1 forces the online form and any value other than -1
        /// or 1 forces the offline form. -1 picks offline only when the flag file's first line is
        /// exactly "0".
        /// </summary>
        private void ShowRegistrationDialog(int confirm1) // 确认注册
        {
            if (isShowingRegister == 1)
            {
                return;
            }
            isShowingRegister = 1;
            int nAuto = confirm1;
            if (nAuto == -1)
            {
                nAuto = 1;
                if (FileHelper.ReadFirstLine(new AppFilePaths().GetOnOfflinePath(), "GB2312") == "0")
                {
                    nAuto = 0;
                }
            }
            Form regVfyObj;
            if (nAuto == 1)
            {
                regVfyObj = new RegistrationForm();
            }
            else
            {
                regVfyObj = new OfflineRegisterForm();
            }
            regVfyObj.ShowDialog();
            RefreshRegistrationStatus2();
            isShowingRegister = 0;
        }
        /// <summary>
        /// Accepts any nonzero check result and skips both the letter-code check and the
        /// one-machine warning. The code is stored in pcNumZcm before the dialog opens, so it is in
        /// the shared record while the dialog runs.
        /// </summary>
        private void RegisterOffline(object e, EventArgs o) // 离线注册
        {
            string sInput = StringHelper.fbh(StringHelper.fdw(accountBox.Text));
            ActivationChecker zcmObj = new ActivationChecker();
            int nIsZcm = zcmObj.CheckActivationCode(sInput);
            if (nIsZcm == 0)
            {
                MessageBox.Show("授权码有错误，请仔细认真检查后重新输入！");
                return;
            }
            AppConfig.GetPcRecord().pcNumZcm = sInput;

            OfflineRegisterForm regVfyObj = new OfflineRegisterForm();
            regVfyObj.ShowDialog();
            // "0" is written after the dialog whatever its outcome. From then on,
            // ShowRegistrationDialog(-1) picks the offline form.
            FileHelper.WriteTextFile(new AppFilePaths().GetOnOfflinePath(), "0", "GB2312");
            RefreshRegistrationStatus2();
        }
        /// <summary>
        /// Shows the raw first line of the online/offline flag file as the help button's text.
        /// </summary>
        private void RefreshKeyDisplay(object e, MouseEventArgs o)
        {
            string autoinput = FileHelper.ReadFirstLine(new AppFilePaths().GetOnOfflinePath(), "GB2312");
            helpButton.Text = autoinput;
        }
        /// <summary>
        /// Maps pcIsReg to the status label: 2 or more gives "已注册", 1 gives "待验证", and 0 or less
        /// gives "未注册". The register message is shown for any level of 1 or more.
        /// </summary>
        private void RefreshRegistrationStatus2()
        {
            string sRegCode = new ActivationChecker().BuildDigitSummary(AppConfig.GetPcRecord().pcNumZcm);
            if (AppConfig.GetPcRecord().pcIsReg >= 1)// 1,2,3
            {
                registerInfoLabel.Text = new ActivationChecker().GetRegisterMessage(sRegCode);
                statusLabel.Text = "已注册";
                if (AppConfig.GetPcRecord().pcIsReg == 1)
                {
                    statusLabel.Text = "待验证";
                }
            }
            else
            {
                statusLabel.Text = "未注册";
                // This check runs only when unregistered. It switches to the about tab and
                // replaces the account text with the purchase prompt.
                if (sRegCode.IndexOf(AppConfig.GetProductCode()) == 0) // 购买的是试用码，已到期
                {
                    mainTabs.SelectedTab = aboutTab;
                    infoTextBox.Text = "试用已到期！";
                    accountBox.Text = "请扫绿色二维码购买→";
                    accountBox.ForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// Fills the boxes only when ValidateRegistrationFields accepts the stored code. The
        /// register message is added only at level 2 or more.
        /// </summary>
        private void LoadSavedRegistration()
        {
            string sZcm = AppConfig.GetPcRecord().pcNumZcm;
            bool chkSpace = new PcRegistration().ValidateRegistrationFields(sZcm);
            if (chkSpace)
            {
                string sRegCode = new ActivationChecker().BuildDigitSummary(sZcm);
                infoTextBox.Text = sRegCode;
                accountBox.Text = sZcm;
                // A code containing "BBBBBB" is shown as an empty box. HandleCancelRegistration
                // applies the same rule.
                if (accountBox.Text.IndexOf("BBBBBB") >= 0)
                {
                    accountBox.Text = "";
                }
                if (AppConfig.GetPcRecord().pcIsReg >= 2)
                {
                    registerInfoLabel.Text = new ActivationChecker().GetRegisterMessage(sRegCode);
                }
            }
        }
        /// <summary>
        /// FileHelper.CopyFileToFolder is asked to place the agreement text from zxrdlicen.rar in
        /// the startup folder. The text is opened with its default program only if the file then
        /// exists.
        /// </summary>
        private void OpenLicenseAgreement(object e, EventArgs o)
        {
            string strtpath = Application.StartupPath + "\\";
            string licen = strtpath + "许可协议.txt";
            FileHelper.CopyFileToFolder(strtpath + "zxrdlicen.rar", strtpath, "许可协议.txt");
            if (File.Exists(licen))
            {
                Process.Start(licen);
            }
        }
        /// <summary>
        /// There are three cases. In the first, text equal to the current minute, or to the fixed
        /// name, saves a fixed reg2 setting and closes the form. Minute has no leading zero, so at
        /// 10:07 the match is "7", not "07". In the second, a cancel keyword clears stored values
        /// and sets pcIsReg to 0. In the third, any other text restores the stored code.
        /// </summary>
        private void HandleCancelRegistration()
        {
            string IpToMin = accountBox.Text;
            string nMinute = DateTime.Now.Minute.ToString();
            if (IpToMin == nMinute || IpToMin == "gallaro" || IpToMin == "GALLARO")
            {
                SettingsService maObj = new SettingsService();
                maObj.SaveSetting("reg2", "647954");
                Close();
            }
            else if (IpToMin.IndexOf("消") >= 0 || IpToMin.IndexOf("销") >= 0 || IpToMin.IndexOf("xiao") >= 0)
            {
                new ActivationChecker().ResetStoredValues();
                AppConfig.GetPcRecord().pcIsReg = 0;
                // The dialog title combines the exam config's jbdn, the upper-cased subject code
                // and StringHelper.fcz(). The body shows the code so support can identify it.
                string tipTitle = AppConfig.GetExamConfig().jbdn + AppConfig.GetSubjectCode().ToUpper() + "_" + new StringHelper().fcz();
                MessageBox.Show("已取消注册，请将此对话框截图发给客服。\r\n授权码为：" + AppConfig.GetPcRecord().pcNumZcm, tipTitle);
                accountBox.Text = "已取消注册";
            }
            else
            {
                accountBox.Text = AppConfig.GetPcRecord().pcNumZcm;
            }
            if (accountBox.Text.IndexOf("BBBBBB") >= 0)
            {
                accountBox.Text = "";
            }
        }
        /// <summary>
        /// When unregistered in memory, the stored code is reloaded and the level recomputed from
        /// pcJqm and that code. Class 1 and 3 clients below level 2 return ConnectToTeacher's
        /// result at once and skip every label and tab change below. The result is 0 or less, 1, or
        /// at least 2, and it picks the tab: below 2 opens the about tab, and 2 or more opens the
        /// first tab when bShowPnl is 0 or the exam tab otherwise.
        /// </summary>
        private int ValidateRegistrationState(ExamMode nRegType, int ussl, int bShowPnl = 1)
        {
            if (AppConfig.GetPcRecord().pcIsReg <= 0)
            {
                AppConfig.GetPcRecord().pcNumZcm = new ActivationChecker().ReadActivationCode();
                AppConfig.GetPcRecord().pcIsReg = new PcRegistration().CheckRegistrationStatus(AppConfig.GetPcRecord().pcJqm, AppConfig.GetPcRecord().pcNumZcm);
            }
            int nRegOk = AppConfig.GetPcRecord().pcIsReg;
            if (nRegOk < 2) //每次联网连接教师机验证以免没有及时更新
            {
                if (AppConfig.GetAppClass() == 1 || AppConfig.GetAppClass() == 3)
                {
                    nRegOk = ConnectToTeacher(nRegType, ussl);
                    return nRegOk;
                }
            }
            // With this reg2 value every registered start goes through the online dialog. The
            // request is written to AppConfig's status text before the dialog opens, and the
            // outcome is read back from it afterwards. A success marker raises the level to 3 and
            // anything else drops it to 0.
            if (nRegOk > 0 && AppConfig.GetExamConfig().reg2 == "863666")
            {
                AppConfig.SetStatusText("NTIMES" + ussl.ToString());
                ShowRegistrationDialog(1);
                string uresv = AppConfig.GetStatusText().ToLower();
                if (uresv.IndexOf("zxrdsoftresult") >= 0 && uresv.IndexOf("success") >= 0)
                {
                    nRegOk = 3;
                }
                else
                {
                    nRegOk = 0;
                }
                uresv = uresv.Replace("zxrdsoftresult", "");
                // The marker word is removed before the reply is shown to the user.
                MessageBox.Show(uresv, "请点唯一的按钮！");
            }
            if (nRegOk <= 0)
            {
                registerButton.Text = "确定注册";
                statusLabel.Text = "未注册";
                string tipContent = "第一套试题是免费试用题，\r\n其它试题需要注册后才可以使用。请您注册。";
                string tipTitle = "激活注册";
                AppConfig.GetPcRecord().pcIsReg = 0;
                // This prompt also resets pcIsReg to 0, so a value forced to 0 above is stored in
                // the shared record.
                MessageBox.Show(tipContent, tipTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                mainTabs.SelectedTab = aboutTab;
            }
            else if (nRegOk == 1)
            {
                registerButton.Text = "联网验证";
                statusLabel.Text = "待验证";
                // Level 1 opens the registration dialog. The returned value stays 1 even if the
                // dialog raises pcIsReg, so the about tab is still selected.
                ShowRegistrationDialog(-1);
            }
            if (nRegOk < 2)
            {
                mainTabs.SelectedTab = aboutTab;
            }
            else if (bShowPnl == 0)
            {
                mainTabs.SelectedTab = firstTabPage;
            }
            else
            {
                mainTabs.SelectedTab = examTab;
            }
            return nRegOk;
        }
        /// <summary>
        /// Returns a positive value when verified, and 0 or less otherwise. The teacher connection
        /// is tried first, reusing a cached "success" status. Without it, the web status is tried.
        /// With neither, ret stays 0 and the failure dialog appears. On success pcIsReg becomes 3.
        /// On failure it becomes 0, and OK still starts the requested practice.
        /// </summary>
        private int ConnectToTeacher(ExamMode nRegType, int ussl)
        {
            string tipContent = "连接教师机";
            statusLabel.Text = "连接中_1";
            int ret = 0;
            if (AppConfig.GetConnectionStatus().IndexOf("success") < 0)
            {
                AppConfig.SetConnectionStatus(ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0));
            }
            if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
            {
                PcRecord vfyResultObj = PcRegistration.FindPcRecord(AppConfig.GetPcRecord().pcNo);
                // No record for this PC on the teacher side: the in-memory record is saved there
                // and 0 is returned whatever the user picks. OK still starts the practice.
                if (vfyResultObj == null)
                {
                    PcRegistration.SavePcRecord(AppConfig.GetPcRecord());
                    DialogResult result = MessageBox.Show("正在连接教师机！\r\n请点“确定”马上连接。", tipContent, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (result == DialogResult.Cancel)
                    {
                        return 0;
                    }
                    // default(ExamMode) means no exam mode was given, so the practice is started
                    // by number. Otherwise the window opens for that mode with -1.
                    if (nRegType == default(ExamMode))
                    {
                        StartPracticeByNo(ussl);
                    }
                    else
                    {
                        LaunchPracticeWindow(ussl, nRegType, -1);
                    }
                    return 0;
                }
                // The teacher's copy replaces the shared record before pcNo is checked against
                // pcCode through StringHelper.fdv.
                AppConfig.SetPcRecord(vfyResultObj);
                string sCode = AppConfig.GetPcRecord().pcNo;
                ret = StringHelper.fdv(sCode, AppConfig.GetPcRecord().pcCode, 0);
                // tipContent becomes the failure dialog's title. Its DC_, DS_, DT_ or WT_ tag
                // records which check produced ret.
                tipContent = AppConfig.GetConnectionStatus() + "DC_" + ret;
                // Class 1 fallback: compares StringHelper.fcx() with the legacy "tertim" setting.
                if (ret <= 0 && AppConfig.GetAppClass() == 1)// 学生已自己注册？
                {
                    sCode = new StringHelper().fcx();
                    string sSerialCode = SettingsService.ReadLegacySetting("tertim");
                    ret = StringHelper.fdv(sCode, sSerialCode, 0);
                    tipContent = AppConfig.GetConnectionStatus() + "DS_" + StringHelper.far(sSerialCode, 4) + sCode + ret;
                }
                // Class 3 fallback: the setting key is the info box text, or the code summary when
                // the stored code passes ValidateRegistrationFields.
                if (ret <= 0 && AppConfig.GetAppClass() == 3)// 魔方机已自己注册？
                {
                    sCode = new StringHelper().fcx();
                    string val = infoTextBox.Text.Trim();
                    string zcm = AppConfig.GetPcRecord().pcNumZcm;
                    if (new PcRegistration().ValidateRegistrationFields(zcm))
                    {
                        val = new ActivationChecker().BuildDigitSummary(AppConfig.GetPcRecord().pcNumZcm);
                    }
                    string sSerialCode = SettingsService.ReadLegacySetting(val);
                    ret = StringHelper.fdv(sCode, sSerialCode, 0);
                    tipContent = AppConfig.GetConnectionStatus() + "DT_" + StringHelper.far(sSerialCode, 4) + sCode + ret;
                }
            }
            else if (AppConfig.GetWebStatus().IndexOf("success") >= 0)
            {
                // Web fallback: fcx() is compared with systm.txt downloaded from the server URL.
                string sCode = new StringHelper().fcx();
                string fromWt = FileHelper.DownloadText(AppConfig.GetServerUrl() + "systm.txt", "GB2312");
                ret = StringHelper.fdv(sCode, fromWt, 0);
                tipContent = AppConfig.GetWebStatus() + "WT_" + ret;
            }
            if (ret <= 0)
            {
                AppConfig.GetPcRecord().pcIsReg = 0;
                statusLabel.Text = "连接中_2";
                DialogResult result = MessageBox.Show("请老师检查：\r\n1.教师端软件右上角是否显示当前时间。\r\n2.学生机台数是否超过授权数量。\r\n\r\n对应解决方案：\r\n1.现在“再一次”注册一下教师端软件，使教师端软件右上角显示当前时间。\r\n2.确保购买数量充足。", tipContent, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Cancel)
                {
                    return 0;
                }
                if (nRegType == default(ExamMode))
                {
                    StartPracticeByNo(ussl);
                }
                else
                {
                    LaunchPracticeWindow(ussl, nRegType, -1);
                }
            }
            else
            {
                AppConfig.GetPcRecord().pcIsReg = 3;
                // "d" marks a teacher connection and "w" marks a web-only one.
                string d_w = "d";
                if (AppConfig.GetConnectionStatus().IndexOf("success") < 0)
                {
                    d_w = "w";
                }
                statusLabel.Text = "已连接" + d_w;
            }
            return ret;
        }
        /// <summary>
        /// The worker thread is marked background, so it does not keep the process alive on exit.
        /// UpdateConnectionLabel runs straight after Start, so it usually sees the level from
        /// before the worker finishes.
        /// </summary>
        private void StartConnectionThread()
        {
            new Thread(() =>
            {
                ConnectInBackground();
            })
            {
                IsBackground = true
            }.Start();
            UpdateConnectionLabel();
        }
        /// <summary>
        /// For class 1 an existing "已连接" label is kept. Otherwise a level above 1 shows connected
        /// with the d/w tag, and anything else shows "连接中T...". Other classes map the level to the
        /// three status texts. Any exception is ignored.
        /// </summary>
        private void UpdateConnectionLabel()
        {
            try
            {
                if (AppConfig.GetAppClass() == 1)
                {
                    if (statusLabel.Text.IndexOf("已连接") >= 0)
                    {
                        return;
                    }
                    if (AppConfig.GetPcRecord().pcIsReg > 1)
                    {
                        string d_w = "d";
                        if (AppConfig.GetConnectionStatus().IndexOf("success") < 0)
                        {
                            d_w = "w";
                        }
                        statusLabel.Text = "已连接" + d_w;
                    }
                    else
                    {
                        statusLabel.Text = "连接中T...";
                    }
                }
                else
                {
                    if (AppConfig.GetPcRecord().pcIsReg > 1)
                    {
                        statusLabel.Text = "已注册";
                    }
                    else if (AppConfig.GetPcRecord().pcIsReg == 1)
                    {
                        statusLabel.Text = "待验证";
                    }
                    else
                    {
                        statusLabel.Text = "未注册";
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs on the worker thread and only updates the shared record. A missing teacher record
        /// is rewritten from memory and a retry is scheduled. A failed fdv check drops the level to
        /// 0 and retries in limiting mode. Success sets level 3.
        /// </summary>
        private void ConnectInBackground() // 注册验证线程
        {
            PcRecord vfyResultObj = PcRegistration.FindPcRecord(AppConfig.GetPcRecord().pcNo);
            if (vfyResultObj == null)
            {
                // 用内存中数据重写注册信息文件
                PcRegistration.SavePcRecord(AppConfig.GetPcRecord());
                RetryConnection(0);
                return;
            }
            AppConfig.SetPcRecord(vfyResultObj);
            int ret = StringHelper.fdv(AppConfig.GetPcRecord().pcNo, AppConfig.GetPcRecord().pcCode, 0);
            if (ret <= 0) // 可能软件刚打开到教师机还未连上教师机？
            {
                AppConfig.GetPcRecord().pcIsReg = 0;
                RetryConnection(1);
                return;
            }
            AppConfig.GetPcRecord().pcIsReg = 3;
        }
        /// <summary>
        /// Sleeps 500 ms, then counts the attempt in the shared pendingCount and starts another
        /// thread while the count is still below 10. Mode 1 sets the count to 10 after that
        /// decision. Example: count 3 in mode 1 becomes 4 and starts one more thread, then is set
        /// to 10. That thread's own retry reaches 11 and stops.
        /// </summary>
        private void RetryConnection(int nDoVty = 0) // 注册验证线程的函数
        {
            Thread.Sleep(500);
            pendingCount++;
            if (pendingCount < 10)
            {
                StartConnectionThread();
            }
            if (nDoVty == 1)
            {
                pendingCount = 10;
            }
        }
        /// <summary>
        /// nType 1 reads the Tag of a Button, and any other value reads the Tag of a Label. A
        /// non-empty tag is passed to Process.Start. A wrong sender type, a null Tag or a failed
        /// start is ignored.
        /// </summary>
        private void OpenTaggedLink(object e, int nType = 0)
        {
            try
            {
                string tgStr;
                if (nType == 1)
                {
                    tgStr = ((Button)e).Tag.ToString();
                }
                else
                {
                    tgStr = ((Label)e).Tag.ToString();
                }
                if (!string.IsNullOrEmpty(tgStr))
                {
                    Process.Start(tgStr);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Each help link handler passes 0, so its sender is read as a Label.
        /// </summary>
        private void OnHelpLink1Click(object e, EventArgs o)
        {
            OpenTaggedLink(e, 0);
        }
        private void OnHelpLink2Click(object e, EventArgs o)
        {
            OpenTaggedLink(e, 0);
        }
        private void OnHelpLink3Click(object e, EventArgs o)
        {
            OpenTaggedLink(e, 0);
        }

        private void OnHelpLink4Click(object e, EventArgs o)
        {
            OpenTaggedLink(e, 0);
        }

        private void OnHelpLink5Click(object e, EventArgs o)
        {
            OpenTaggedLink(e, 0);
        }
        private void OnAboutClick(object e, EventArgs o)
        {
            ShowAboutBox();
        }
        private void OnAboutMenuClick(object e, EventArgs o)
        {
            ShowAboutBox();
        }
        /// <summary>
        /// Modal, so the main form waits until the about box closes.
        /// </summary>
        private void ShowAboutBox()
        {
            AboutForm keFuObj = new AboutForm();
            keFuObj.ShowDialog();
        }
        /// <summary>
        /// Skipped for class 1 and when the registered code's summary starts with the product code.
        /// It needs the submit file to read "auto" and the order file's first line to exceed 65
        /// characters. That line's first 23 characters are then checked as a product-code summary.
        /// </summary>
        private void ReportUserRelation()
        {
            if (AppConfig.GetAppClass() == 1)
            {
                return;
            }
            if (new ActivationChecker().BuildDigitSummary(AppConfig.GetPcRecord().pcNumZcm).IndexOf(AppConfig.GetProductCode()) == 0)
            {
                return;
            }
            if (FileHelper.ReadFirstLine(new AppFilePaths().GetSubmitPath(), "GB2312") == "auto")
            {
                string sOrderInfo = FileHelper.ReadFirstLine(new AppFilePaths().GetSubjectOrderPath(), "GB2312");
                if (sOrderInfo.Length > 65)
                {
                    string sOrderZcm = sOrderInfo.Substring(0, 23);
                    if (new ActivationChecker().BuildDigitSummary(sOrderZcm).IndexOf(AppConfig.GetProductCode()) == 0)
                    {
                        string tert = new AppFilePaths().GetSubjectTimesPath();
                        int nTert = StringHelper.fcl(FileHelper.ReadFirstLine(tert, "GB2312"));
                        // The counter is incremented before the page opens, so a try is spent even
                        // if opening fails. Pages open only while the file reads 0 through 3.
                        if (nTert < 4)
                        {
                            try
                            {
                                FileHelper.WriteTextFile(tert, (nTert + 1).ToString(), "GB2312");
                                // pcNumZcm is concatenated with ReadMachineKey() and appended to
                                // the relation URL. The form is shown and hidden at once, so the
                                // page loads without staying visible.
                                string tBdZcm = AppConfig.GetPcRecord().pcNumZcm + new ActivationChecker().ReadMachineKey();
                                WebBrowseForm hbObj = new WebBrowseForm(AppConfig.GetAltHomeUrl() + "User/relationzcm/" + tBdZcm);
                                hbObj.Show();
                                hbObj.Hide();
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
        }

        private void OnExitClick(object e, EventArgs o)
        {
            // Answering No leaves the program running. Otherwise the window is hidden and shrunk
            // to 1×1 before the slower work starts.
            if (MessageBox.Show("要退出" + AppConfig.GetBrandText() + "考试练习系统吗？", "退出系统", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            this.Visible = false;
            this.Size = new Size(1, 1);
            // Only classes 0 and 3 save scores, back up data, check registration, bump the usage
            // counter, store the server time and run LaunchSysCopy. Every class closes at the end.
            if (AppConfig.GetAppClass() == 0 || AppConfig.GetAppClass() == 3)
            {
                Thread.Sleep(200);
                new ScoreStore().SaveScore(AppConfig.GetCategories());
                new BackupService().BackupData();
                new AppInitializer().CheckRegistration(AppConfig.GetPcRecord().pcNumZcm);
                AppFilePaths lyObj = new AppFilePaths();
                FileHelper.WriteTextFile(lyObj.GetUTimesPath(), (lyObj.ReadUTimes() + 1).ToString(), "GB2312"); // 退出统计，退出次数加1
                string uresv = FileHelper.DownloadText(AppConfig.GetHomeUrl() + "Itexam/sertime", "GB2312");
                // The reply is saved to sertimestamp.txt only when it contains the marker.
                if (uresv.IndexOf("zxrdsertime") >= 0)
                {
                    FileHelper.WriteTextFile(Application.StartupPath + "\\" + "sertimestamp.txt", uresv, "GB2312");//存储服务器的创建日期
                }
                new AppInitializer().LaunchSysCopy();
            }
            Close();
        }
        /// <summary>
        /// Class 1 clients skip this. Others call UpdateFreeCodeFile.
        /// </summary>
        private void SyncUserInfo()
        {
            if (AppConfig.GetAppClass() == 1)
            {
                return;
            }
            new ActivationChecker().UpdateFreeCodeFile();
        }
        private void OnVersionInfoClick(object e, EventArgs o)
        {
            ShowVersionInfo();
        }
        private void OnVersionInfoMenuClick(object e, EventArgs o)
        {
            ShowVersionInfo();
        }
        /// <summary>
        /// Starts HideLoading on a background thread before building the dialog. The L/R tag is
        /// built by StringHelper.fay(…, 2) from each file's first line and upper-cased. An empty or
        /// missing file simply contributes whatever fay returns for that input.
        /// </summary>
        private void ShowVersionInfo()
        {
            new Thread(() =>
            {
                HideLoading();
            })
            {
                IsBackground = true
            }.Start();
            string lastLocalFile = Application.StartupPath + "\\LastLocal.txt";
            string lastRemoteFile = Application.StartupPath + "\\LastRemote.txt";
            string sLastLocal = StringHelper.fay(FileHelper.ReadFirstLine(lastLocalFile, "GB2312"), 2).ToUpper();
            string sLastRemote = StringHelper.fay(FileHelper.ReadFirstLine(lastRemoteFile, "GB2312"), 2).ToUpper();
            string sMd5Verify = "L" + sLastLocal + "R" + sLastRemote;
            string tipContent = "软件版本：" + AppConfig.GetProductVersion() + "\r\n\r\n题库版本：" + AppConfig.GetExamConfig().verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + ")\r\n\r\n__________________________________________________________________\r\n" + sMd5Verify;
            string tipTitle = AppConfig.GetBrandText() + "考试软件-学生端";
            MessageBox.Show(tipContent, tipTitle);
        }

        /// <summary>
        /// nDoType 1 is the automatic check. It returns early below level 2, or when the start-time
        /// file already contains "alupdata". nDoType 0 is the manual check that shows messages. A
        /// connected class 1 client compares versions with the teacher. Everyone else runs the
        /// download and update chain and starts startupTimer to poll for completion.
        /// </summary>
        private void CheckForUpdates(int nDoType)
        {
            string sPath = new AppFilePaths().GetStartTimePath();
            if (nDoType == 1)
            {
                if (AppConfig.GetPcRecord().pcIsReg < 2)
                {
                    return;
                }
                if (FileHelper.ReadAllText(sPath, "GB2312", "").IndexOf("alupdata") >= 0)
                {
                    return;
                }
            }
            if (AppConfig.GetAppClass() == 1 && AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
            {
                AppConfig.SetStatusText("");
                new AppInitializer().downLoadKmFmInfo();
                string sSVer = SettingsService.ReadLegacySetting("sver");
                // The local version has its dots removed and is passed through StringHelper.fat(…,
                // 6), then compared as a string with the teacher's "sver". Any difference counts
                // as a newer version.
                string lSVer = StringHelper.fat(AppConfig.GetProductVersion().Replace(".", ""), 6);
                if (lSVer != sSVer)
                {
                    if (nDoType == 0)
                    {
                        DialogResult result = MessageBox.Show("学生端已有新版本" + sSVer + "！\r\n要重启软件自动升级吗？", "软件更新" + lSVer, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (result == DialogResult.OK)
                        {
                            string batDelFile = Application.StartupPath + "\\" + "GallaroStart.exe";
                            // The form closes before the starter executable in the program folder
                            // is launched.
                            Close();
                            Process.Start(batDelFile);
                        }
                    }
                }
                else
                {
                    if (nDoType == 0)
                    {
                        MessageBox.Show("当前学生端与教师端版本一致" + sSVer + "！");
                    }
                }
            }
            else
            {
                new FileDownloader().initMd5FileXml(AppConfig.GetSubjectCode());
                new FileDownloader().downFileList(AppConfig.GetSubjectCode(), 0);
                new AppInitializer().EnsureBackgroundDownload();
                new UpdateChecker().RunUpdate();
                // Resetting lastDisplayStep gives the timer its full tick budget.
                lastDisplayStep = 0;
                startupTimer.Enabled = true;
            }
            // Only the first line is kept, with the marker on a new line, so any further lines are
            // dropped. The marker stops later automatic runs until the file is rewritten.
            string sPathc = FileHelper.ReadFirstLine(sPath, "GB2312");
            sPathc += "\r\n alupdata";
            FileHelper.WriteTextFile(sPath, sPathc, "GB2312");
            return;
        }
        /// <summary>
        /// Stops the timer once CheckUpdateLog reports completion or after more than 30 ticks,
        /// whichever comes first.
        /// </summary>
        private void OnUpdateTimerTick(object e, EventArgs o)
        {
            lastDisplayStep++;
            if (CheckUpdateLog() == 1 || lastDisplayStep > 30)
            {
                startupTimer.Enabled = false;
            }
        }
        /// <summary>
        /// The log is looked up under the current directory, not the startup path. A missing log
        /// counts as finished (1). A log younger than 30 by GetFileAge(…, 0) whose first line has
        /// the end marker triggers a catalogue reload and returns 1. Anything else returns 0 so the
        /// timer keeps polling.
        /// </summary>
        private int CheckUpdateLog()
        {
            string sPath = Directory.GetCurrentDirectory() + "\\tmpdata\\upfilelog.ini";
            if (!File.Exists(sPath))
            {
                return 1;
            }
            if (new FileHelper().GetFileAge(sPath, 0) < 30 && FileHelper.ReadFirstLine(sPath, "GB2312").IndexOf("end-updata..") >= 0) // 更新工作完成
            {
                // Clearing exam infos and records forces them to be rebuilt from the reloaded
                // classes. isDragging and isFormLocked are reset before the lists are rebuilt.
                AppConfig.SetQuestionClasses(null);
                AppConfig.SetQuestionClasses(new QuestionCatalog().LoadQuestionClasses());
                AppConfig.SetExamInfos(null); // 强制重新装载模块
                AppConfig.SetRecords(null);
                isDragging = false;
                BindUnitList();
                isFormLocked = false;
                PrepareExamList(); // 生成二级分类列表
                dateLabel.Text = "题库版本：" + AppConfig.GetExamConfig().verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + ").";
                // Moves the update picture to sit against the right edge of the resized date
                // label.
                updatePicture.Left = dateLabel.Left + dateLabel.Width;
                startupTimer.Enabled = false;
                return 1;
            }
            return 0;
        }
        private void OpenStartupFolder(object e, MouseEventArgs o)
        {
            FileHelper fileObj = new FileHelper();
            fileObj.OpenFolderInExplorer(Application.StartupPath);
        }

        /// <summary>
        /// The border is drawn from the sender's size, but the hint from examGrid2's size. Width-1
        /// and Height-1 keep the right and bottom edges inside: a 300×200 grid gets a rectangle
        /// from (0,0) to (299,199).
        /// </summary>
        private void DrawRecordLoadingHint(object e, PaintEventArgs o)
        {
            DataGridView dgvObj = (DataGridView)e;
            Pen pen = new Pen(Color.FromArgb(207, 207, 207));
            o.Graphics.DrawRectangle(pen, new Rectangle(0, 0, dgvObj.Width - 1, dgvObj.Height - 1));
            if (examGrid2.Rows.Count == 0)
            {
                string labWait = "数据加载中";
                using (SolidBrush brush = new SolidBrush(Color.DarkGray)) // 创建SolidBrush
                {
                    using (Font fontNoData = new Font(examGrid2.Font.Name, 10, FontStyle.Regular)) // 字体
                    {
                        SizeF textSize = o.Graphics.MeasureString(labWait, fontNoData);
                        // Example of the centring: a 300-wide grid and an 80-wide text give x =
                        // (300 - 80) / 2 = 110.
                        float x = (examGrid2.Width - textSize.Width) / 2; // 计算水平居中的X坐标
                        float y = (examGrid2.Height - textSize.Height) / 2; // 计算垂直居中的Y坐标
                        o.Graphics.DrawString(labWait, fontNoData, brush, x, y);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same centring as the other hints, but only for the favourites grid while it has
        /// no rows.
        /// </summary>
        private void DrawFavoritesEmptyHint(object e, PaintEventArgs o)
        {
            if (favoritesGrid.Rows.Count == 0)
            {
                string labNoData = "您可以把您认为有难度的题目收藏一下，\r\n收藏的题目将在这里显示";
                using (SolidBrush brush = new SolidBrush(Color.DarkGray)) // 创建SolidBrush
                {
                    using (Font fontNoData = new Font(favoritesGrid.Font.Name, 10, FontStyle.Regular)) // 字体
                    {
                        SizeF textSize = o.Graphics.MeasureString(labNoData, fontNoData);
                        float x = (favoritesGrid.Width - textSize.Width) / 2; // 计算水平居中的X坐标
                        float y = (favoritesGrid.Height - textSize.Height) / 2; // 计算垂直居中的Y坐标
                        o.Graphics.DrawString(labNoData, fontNoData, brush, x, y);
                    }
                }
            }
        }
        /// <summary>
        /// Shown only while practiceGrid has no rows, and it disappears on the first repaint after
        /// rows arrive.
        /// </summary>
        private void DrawPracticeLoadingHint(object e, PaintEventArgs o)
        {
            if (practiceGrid.Rows.Count == 0)
            {
                string labNoData = "试题加载中，您也可以\r\n再次点上面的“单元练习”快速加载";
                using (SolidBrush brush = new SolidBrush(Color.DarkGray)) // 创建SolidBrush
                {
                    using (Font fontNoData = new Font(practiceGrid.Font.Name, 10, FontStyle.Regular)) // 字体
                    {
                        SizeF textSize = o.Graphics.MeasureString(labNoData, fontNoData);
                        float x = (practiceGrid.Width - textSize.Width) / 2; // 计算水平居中的X坐标
                        float y = (practiceGrid.Height - textSize.Height) / 2; // 计算垂直居中的Y坐标
                        o.Graphics.DrawString(labNoData, fontNoData, brush, x, y);
                    }
                }
            }
        }
        /// <summary>
        /// This is the exam grid's hint, with the same centring and the same condition of no rows.
        /// </summary>
        private void DrawExamLoadingHint(object e, PaintEventArgs o)
        {
            if (examGrid.Rows.Count == 0)
            {
                string labNoData = "试题加载中，您也可以\r\n再次点上面的“模拟考场”快速加载";
                using (SolidBrush brush = new SolidBrush(Color.DarkGray)) // 创建SolidBrush
                {
                    using (Font fontNoData = new Font(examGrid.Font.Name, 10, FontStyle.Regular)) // 字体
                    {
                        SizeF textSize = o.Graphics.MeasureString(labNoData, fontNoData);
                        float x = (examGrid.Width - textSize.Width) / 2; // 计算水平居中的X坐标
                        float y = (examGrid.Height - textSize.Height) / 2; // 计算垂直居中的Y坐标
                        o.Graphics.DrawString(labNoData, fontNoData, brush, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// DrawPanelBorder1 through 8 are identical. Each draws a solid RGB 202, 206, 219 border
        /// around its sender panel through BarcodeHelper with the "A" argument. Any of them fails
        /// if attached to a non-Panel sender.
        /// </summary>
        private void DrawPanelBorder1(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder2(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder3(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder4(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder5(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder6(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder7(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        private void DrawPanelBorder8(object e, PaintEventArgs o)
        {
            BarcodeHelper kbObj= new BarcodeHelper();
            kbObj.DrawPanelBorder((Panel)e, o, 202, 206, 219, "A", ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// dragOrigin is the client point recorded at mouse down. Example: down at (40,10) and a
        /// move event at (55,12) shifts the window 15 right and 2 down, which keeps the cursor over
        /// the same client point.
        /// </summary>
        private void OnFormMouseMove(object e, MouseEventArgs o)
        {
            if (o.Button == MouseButtons.Left)
            {
                Location = new Point(Location.X + o.X - dragOrigin.X, Location.Y + o.Y - dragOrigin.Y);
            }
        }

        private void OnFormMouseDown(object e, MouseEventArgs o)
        {
            dragOrigin = new Point(o.X, o.Y);
        }

        /// <summary>
        /// The header uses the shared dragOrigin, so a drag that starts on the header moves the
        /// whole form.
        /// </summary>
        private void OnHeaderMouseDown(object e, MouseEventArgs o)
        {
            dragOrigin = new Point(o.X, o.Y);
        }

        private void OnHeaderMouseMove(object e, MouseEventArgs o)
        {
            if (o.Button == MouseButtons.Left)
            {
                Location = new Point(Location.X + o.X - dragOrigin.X, Location.Y + o.Y - dragOrigin.Y);
            }
            // SetHomeDataInfo runs on every header mouse move, whether or not a button is held.
            SetHomeDataInfo();
        }

        /// <summary>
        /// The clicked link text is passed straight to Process.Start.
        /// </summary>
        private void OnLinkClick1(object e, LinkClickedEventArgs o)
        {
            Process.Start(o.LinkText);
        }

        private void OnLinkClick2(object e, LinkClickedEventArgs o)
        {
            Process.Start(o.LinkText);
        }

        /// <summary>
        /// Only class 0 acts. A kmlist.ini first line longer than 10 characters opens city
        /// selection, otherwise area selection. This form then closes. Other classes do nothing.
        /// </summary>
        private void OpenMainWindow(object e, EventArgs o)
        {
            if (AppConfig.GetAppClass() == 0)
            {
                if (FileHelper.ReadFirstLine(Application.StartupPath + "\\kmlist.ini", "GB2312").Length > 10)
                {
                    CitySelectForm hnObj = new CitySelectForm();
                    hnObj.ShowDialog();
                }
                else
                {
                    AreaSelectForm hkObj = new AreaSelectForm();
                    hkObj.ShowDialog();
                }
                Close();
            }
        }
        /// <summary>
        /// WaitForExit blocks the UI thread until setArea.exe ends. The exam config is then
        /// reloaded so the new area takes effect. Without the executable it falls back to
        /// OpenMainWindow.
        /// </summary>
        private void OpenAreaSetup(object e, EventArgs o)
        {
            string prg = Application.StartupPath + "\\setArea.exe";
            if (File.Exists(prg))
            {
                Process p = Process.Start(prg);
                p.WaitForExit();
                AppConfig.SetExamConfig(new ExamConfigLoader().LoadExamConfig());
            }
            else
            {
                OpenMainWindow(e, o);
            }
        }

        private void OnStartClick(object e, EventArgs o)
        {
            OpenMainWindow(e, o);
        }

        /// <summary>
        /// Class 1 clients run the manual update check. Everyone else goes to OpenMainWindow, which
        /// only acts for class 0.
        /// </summary>
        private void OnPracticeClick(object e, EventArgs o)
        {
            if (AppConfig.GetAppClass() == 1)
            {
                CheckForUpdates(0);
            }
            else
            {
                OpenMainWindow(e, o);
            }
        }
    }
}
