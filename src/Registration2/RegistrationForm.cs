/*
 * Runs one online registration or verification round for the installed product. The constructor
 * picks the action word from the saved registration state, starts a background thread that builds
 * a request URL and downloads the server reply into resultText, and starts a 400 ms timer. Each
 * tick counts down. Once the reply contains the result marker, the tick passes it to HandleResult,
 * which stores an NTIMES reply, parses it in ParseResult, or falls back to VerifyOrShowOffline.
 * ParseResult updates pcIsReg and the message text, and the form closes itself on success or
 * before showing the offline form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Registration2
{
    /// <summary>
    /// 【软件注册】
    /// </summary>
    public class RegistrationForm : Form
    {
        #region//控件定义

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RichTextBox lblInfo;
        private System.Windows.Forms.Label lblStatus;

        #endregion

        #region//全局变量定义

        /// <summary>
        /// Counts down once per timer tick; from 20 at a 400 ms interval the wait lasts about 8
        /// seconds before the fallback runs.
        /// </summary>
        int timeLeft = 20;//倒计时次数
        /// <summary>
        /// Replaced by the verify wording in the constructor when pcIsReg is above zero, and shown
        /// in the countdown text.
        /// </summary>
        string actionName = "注册";

        /// <summary>
        /// Written by the background thread and polled by the timer; it stays empty until the
        /// download returns.
        /// </summary>
        string resultText = "";//获取 注册信息结果

        #endregion

        /// <summary>
        /// 【构造函数】
        /// </summary>
        public RegistrationForm()
        {
            this.InitializeComponent();

            this.Icon = AppCore.AppConfig.GetIcon();

            // pcIsReg above zero means a code was saved earlier, so the form verifies instead of
            // registering; the same test picks the URL branch in RequestRegistration.
            if (AppCore.AppConfig.GetPcRecord().pcIsReg > 0) { this.actionName = "验证"; }
            this.lblInfo.Text = "_ 正在" + this.actionName + "，请稍候...\r\n\r\n若长时间数字没有变化，请直接按“回车”或“确定”按钮";
            UpdateTitle();

            //开线程
            new System.Threading.Thread(new System.Threading.ThreadStart(this.RequestRegistration)) { IsBackground = true }.Start();

            // Starts the countdown at once so progress shows while the thread waits on the
            // network; the thread enables it again after its download.
            this.timer1.Enabled = true;

        }
        private void UpdateTitle()
        {
            // The title suffix is a dash plus a code computed from the saved machine code, so the
            // title follows changes to that record.
            string bp = "-" + Domain.ActivationChecker.ComputeKmidCode(AppCore.AppConfig.GetPcRecord().pcJqm);
            // Joins the exam config field, that suffix, the upper-cased subject code, two slices
            // of the product version and a stamp; it is rebuilt after parsing so it reflects
            // updated records.
            this.Text = "在线注册_" + AppCore.AppConfig.GetExamConfig().jbdn + bp + AppCore.AppConfig.GetSubjectCode().ToUpper() + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 4, 2) + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 8, 1) + "_" + new dn.StringHelper().GetStamp();
        }

        /// <summary>
        /// Runs on the background thread: it chooses a base URL, builds one of three request URLs
        /// from the saved record, downloads the reply into resultText and re-arms the timer.
        /// </summary>
        private void RequestRegistration()
        {
            string baseURL = AppCore.AppConfig.GetRegistrationUrl();

            int x = new AppFiles.AppFilePaths().ReadUTimes();
            // Alternates servers by the stored count: an odd count such as 3 uses the alternate
            // URL, and an even one keeps the main URL.
            if (x % 2 == 1) { baseURL = AppCore.AppConfig.GetAltRegistrationUrl(); }

            string strr = new dn.StringHelper().GetRandomString();
            // Extra query text appended to every request: the same two version slices used in the
            // title, plus up to 48 characters of the saved MAC field.
            String moreInfo = "&dver=" + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 4, 2) + dn.StringHelper.Mid(AppCore.AppConfig.GetProductVersion(), 8, 1) + dn.StringHelper.Truncate(AppCore.AppConfig.GetPcRecord().pcMac, 48);


            string myURL = "";

            // Refreshes the saved registration state before the branch below reads pcIsReg.
            Domain.ActivationChecker.CheckRegistrationStatus();

            //增加：书院码识别(NTIMES-线六码)
            if (AppCore.AppConfig.GetPcRecord().pcIsReg > 0)
            {
                string s3 = AppCore.AppConfig.GetStatusText();
                // A status text starting with NTIMES switches to the GetTimes request;
                // Substring(6) drops exactly the six-letter prefix, so NTIMESabc sends abc.
                if (s3.IndexOf("NTIMES") == 0)
                {
                    string s4 = s3.Substring(6);
                    myURL = baseURL + "reg/GetTimes/"
                            + AppCore.AppConfig.GetPcRecord().pcNumZcm
                            + AppCore.AppConfig.GetPcRecord().pcJqm.Replace("-", "")
                            + s4
                            + "?r=" + strr + moreInfo;

                }
                else
                {
                    // The verification request joins the code, the machine code with dashes
                    // removed and the first ten characters of pcNo, so pcNo must be at least ten
                    // characters long.
                    myURL = baseURL + "reg/check/?ms="
                            + AppCore.AppConfig.GetPcRecord().pcNumZcm
                            + AppCore.AppConfig.GetPcRecord().pcJqm.Replace("-", "")
                            + AppCore.AppConfig.GetPcRecord().pcNo.Substring(0, 10);
                    // Codes starting with 7 append the memo field instead of the subject
                    // parameter.
                    if (AppCore.AppConfig.GetPcRecord().pcNumZcm.Substring(0, 1) == "7")
                    {
                        myURL = myURL + AppCore.AppConfig.GetPcRecord().pcMemo;
                    }
                    else
                    {
                        myURL = myURL + "&mskm=" + AppCore.AppConfig.GetExamConfig().km;
                    }
                    myURL = myURL + moreInfo + "&r=" + strr;

                }

            }
            else
            {
                // Unregistered machines ask for a first registration result, sending the machine
                // code, subject, code and memo as named parameters.
                myURL = baseURL + "reg/Result?msjqm="
                        + AppCore.AppConfig.GetPcRecord().pcJqm
                        + "&mskm=" + AppCore.AppConfig.GetExamConfig().km
                        + "&mskh=" + AppCore.AppConfig.GetPcRecord().pcNumZcm
                        + "&zxver=" + AppCore.AppConfig.GetPcRecord().pcMemo;
                myURL = myURL + moreInfo + "&r=" + strr;
            }

            // Blocks this thread until the reply text arrives; the timer reads resultText on the
            // UI thread.
            FileIO.FileHelper.SetAccessState(-1); resultText = FileIO.FileHelper.DownloadText(myURL,"utf-8");

            // Waits one second, then re-enables the timer and moves the button below the message
            // box.
            System.Threading.Thread.Sleep(1000);
            this.timer1.Enabled = true;
            this.button1.Top = this.lblInfo.Top + this.lblInfo.Height + 5;

        }


        /// <summary>
        /// Called from the tick with the cleaned, upper-cased reply; the timer is stopped first so
        /// that the reply is handled only once.
        /// </summary>
        private void HandleResult(string resultinfo)
        {
            this.timer1.Enabled = false;
            this.button1.Top = this.lblInfo.Top + this.lblInfo.Height + 5;


            //增加：书院码识别(NTIMES-线六码)
            string s1 = AppCore.AppConfig.GetStatusText();
            // In the NTIMES case the raw reply is stored as the status text and the form closes
            // without parsing.
            if (s1.IndexOf("NTIMES") == 0)
            {
                AppCore.AppConfig.SetStatusText(resultinfo);
                this.Close();
                return;
            }



            // The marker is compared in upper case because the tick upper-cases the reply; replies
            // without the marker go to local verification or the offline form.
            if (resultinfo.IndexOf("zxrdsoftresult".ToUpper()) >= 0)
            {
                this.ParseResult(resultinfo);
                this.button1.Text = "确定";
                UpdateTitle();
            }
            else
            {
                this.VerifyOrShowOffline();
            }
        }
        /// <summary>
        /// Reads the upper-cased reply by its bracketed tags. In verify mode, a passing
        /// CodeValidator result saves the code and closes the form, and any other result sets
        /// pcIsReg and a message. In register mode, SUCCESS with a matching code pair registers,
        /// ERROR shows the body text, and anything else falls back.
        /// </summary>
        private void ParseResult(string resultinfo)
        {
            this.button1.Top = this.lblInfo.Top + this.lblInfo.Height + 5;
            UpdateTitle();

            string rinfo = resultinfo.ToUpper();
            // Extra info text, appended to the end of whichever message the branches below set.
            string sbkinfo = dn.StringHelper.Between(rinfo, "[BKINFO]", "[ENDBKINFO]");
            int n = AppCore.AppConfig.GetPcRecord().pcIsReg;
            if (n > 0)
            {
                rinfo = dn.StringHelper.Between(rinfo, "[CODE]", "[ENDCODE]");

                // Validate returns 0 on failure, so this branch reports the reason in order:
                // FENGHAO, then NOTAGENTAREA, then a digit summary starting with the product code,
                // and otherwise a general failure.
                if (new Validation.CodeValidator().Validate(rinfo, resultinfo) == 0)
                {
                    string t = new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm);
                    if (rinfo.IndexOf("FENGHAO") > 0)
                    {
                        new Domain.ActivationChecker().ReportLicenseMismatch("FENGHAO", "FENGHAO");
                        this.lblInfo.Text = "没有验证通过！码已注销！";
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 0;
                    }
                    else if (rinfo.IndexOf("NOTAGENTAREA") > 0)
                    {
                        new Domain.ActivationChecker().ReportLicenseMismatch("NOTAGENTAREA", "NOTAGENTAREA");
                        new Domain.ActivationChecker().ExportLicenseFile("");

                        FileIO.FileHelper.WriteTextFile(ExamFiles.ExamFilePaths.GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + @"\289080.rar", "", "GB2312");
                        this.lblInfo.Text = "不是本地区授权码！";
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 0;
                    }
                    else if (t.IndexOf(AppCore.AppConfig.GetProductCode()) == 0)
                    {
                        new Domain.ActivationChecker().ReportLicenseMismatch("试用到期", "试用到期");
                        this.lblInfo.Text = "软件试用已到期！\r\n\r\n请联系客服或者自行扫码购买正式授权码！";
                        // -1 marks an expired trial, unlike 0 for an invalid code.
                        AppCore.AppConfig.GetPcRecord().pcIsReg = -1;

                    }
                    else
                    {
                        new Domain.ActivationChecker().ReportLicenseMismatch("elseErr", "elseErr");
                        this.lblInfo.Text = "授权码没有验证通过！请重新注册！";
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 0;
                    }
                }
                else
                {
                    this.lblInfo.Text = "result已验证成功！请按“确定”按钮。";
                    // 2 marks the code as verified; the timer tick also closes the form when it
                    // sees 2.
                    AppCore.AppConfig.GetPcRecord().pcIsReg = 2;
                    new Domain.ActivationChecker().SaveSchoolCode(rinfo);
                    this.timer1.Enabled = false;

                    this.Close();
                    return;
                }


                this.lblInfo.Text += sbkinfo;
            }
            else
            {
                if (rinfo.IndexOf("SUCCESS") >= 0)
                {
                    Domain.ActivationChecker w = new Domain.ActivationChecker();

                    string eso = dn.StringHelper.Between(rinfo, "[ZCM1]", "[ENDZCM1]");
                    string esq = dn.StringHelper.Between(rinfo, "[ZCM2]", "[ENDZCM2]");
                    string esz = "TIMEH-ASBEE-NMORE-THANA-YEARA";
                    // Each returned code is trimmed, padded with the 29-character filler and cut
                    // to 29 characters, so an empty tag becomes the filler and a longer code loses
                    // its tail.
                    eso = (eso.Trim() + esz).Substring(0, 29);
                    esq = (esq.Trim() + esz).Substring(0, 29);

                    string so = w.BuildLetterCode(eso);
                    string sq = w.BuildLetterCode(esq);
                    // Registration succeeds if either of the two returned codes pairs with the
                    // machine code.
                    if (w.IsValidCodePair(AppCore.AppConfig.GetPcRecord().pcJqm, so) || w.IsValidCodePair(AppCore.AppConfig.GetPcRecord().pcJqm, sq))
                    {
                        //增强书院码识别(NTIMES-线六码)
                        String s2 = dn.StringHelper.Between(rinfo.ToUpper(), "[BK]", "[ENDBK]");
                        // For an NTIMES reply only the exam config field is set; no license file
                        // is exported and no settings are applied.
                        if (s2 == "NTIMES")
                        {
                            AppCore.AppConfig.GetExamConfig().reg2 = "863666";
                            this.lblInfo.Text = "注册成功！请按回车键或“确定”按钮。\r\n请注意使用次数限制，不要浪费。";
                        }
                        else
                        {


                            string sd = ""; 

                            // When the trial time cannot be applied and the saved server time has
                            // more than 8 characters, a date warning comparing the local and
                            // server dates is appended to the success text.
                            if (w.ApplyTrialTime(rinfo) == false)
                            {
                                string time1 = FileIO.FileHelper.ReadFirstLine(new AppFiles.AppFilePaths().GetSerNowTimePath(), "GB2312"); //服务器时间
                                if (time1.Length > 8)
                                {
                                    sd = "\r\n\r\n您的电脑日期有误，请修改电脑日期后重新注册！\r\n\r\n您的电脑日期是：" + DateTime.Now.ToString("yyyy-MM-dd") + " 而今天实际是：" + time1;
                                }
                            }


                            // Records the codes, writes the license file for the saved code and
                            // applies settings from the reply before the message is built.
                            w.ReportLicenseMismatch(so, sq);
                            w.ExportLicenseFile(AppCore.AppConfig.GetPcRecord().pcNumZcm);
                            w.ApplyRemoteSettings(rinfo);
                            string sj = "注册成功！请按回车键或“确定”按钮。\r\n\r\n";


                            sj = sj + "如果丢失授权码，需要【重新购买】。建议您【拍照保存】！\r\n\r\n";
                            sj = sj + "授权码：" + AppCore.AppConfig.GetPcRecord().pcNumZcm;

                            // The stored link is shown only if it contains one of the listed
                            // domains; otherwise the home URL from the config is shown.
                            string sk = App.Settings2.SettingsService.ReadSetting("sURL1T");
                            if (sk.IndexOf("gallaro-net.example") < 0 && sk.IndexOf("gallaro-com.example") < 0 && sk.IndexOf("obreto-com.example") < 0) //不是本公司域名则置为原来的
                            {
                                sk = AppCore.AppConfig.GetHomeUrl();
                            }
                            sj = sj + "\r\n本软件下载地址(备用)：" + sk + "\r\n人工微信(服务号)：zxrdservice (可以扫软件首页二维码)\r\n" + sd;
                            this.lblInfo.Location = new System.Drawing.Point(10, 12);
                            this.lblInfo.Text = sj;
                            this.lblStatus.Text = "注册成功";

                        }

                        // Both success paths end with pcIsReg set to 2.
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 2;
                    }
                    else
                    {
                        // A failed pair check shows the code, the machine code and the first
                        // computed letter code.
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 0; this.lblInfo.Text = "注册失败！" + AppCore.AppConfig.GetPcRecord().pcNumZcm + AppCore.AppConfig.GetPcRecord().pcJqm + "," + so;
                    }
                }
                else if (rinfo.IndexOf("ERROR") >= 0)
                {
                    AppCore.AppConfig.GetPcRecord().pcIsReg = 0;
                    string si = dn.StringHelper.Between(rinfo, "<BODY>", "</BODY>");
                    // Without a BODY section, the whole reply is shown as the reason.
                    if (si == "") { si = rinfo; }
                    this.lblInfo.Text = "注册失败！" + AppCore.AppConfig.GetPcRecord().pcNumZcm + "\r\n原因是：\r\n" + si;

                    

                }
                else
                {
                    this.VerifyOrShowOffline();
                }

                //sbkinfo是最后的信息
                this.lblInfo.Text += sbkinfo;
            }
        }

        /// <summary>
        /// 本地验证已保存的码，失败则转到离线注册
        /// </summary>
        private void VerifyOrShowOffline()
        {
            this.timer1.Enabled = false;
            int isReg = AppCore.AppConfig.GetPcRecord().pcIsReg;
            // With a saved code, a Validate result above zero (today's expected six letters match)
            // closes the form as verified.
            if (isReg > 0)
            {
                string code = new Domain.ActivationChecker().ReadSchoolCode();
                if (new Validation.CodeValidator().Validate(code, "") > 0)
                {
                    this.lblInfo.Text = "result已验证成功！请按回车键或“确定”按钮。";
                    AppCore.AppConfig.GetPcRecord().pcIsReg = 2;
                    AppCore.AppConfig.GetPcRecord().pcIsReg = isReg;
                    this.button1.Text = "确定";
                    this.timer1.Enabled = false;
                    this.lblStatus.Text = "验证成功";
                    this.Close();
                    return;
                }
                AppCore.AppConfig.GetPcRecord().pcIsReg = isReg;
            }

            this.timeLeft = 2;
            this.timer1.Enabled = false;
            this.TopMost = false;
            // Closes this form before showing the offline form modally; ShowDialog blocks until
            // that form is closed.
            this.Close();

            Registration.OfflineRegisterForm offlineForm = new Registration.OfflineRegisterForm();
            offlineForm.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Once a reply has been handled the button reads 确定 and only closes the form; before
            // that, a click skips the wait and verifies locally or goes offline.
            if (this.button1.Text == "确定")
            {
                this.Close();
                return;
            }
            this.VerifyOrShowOffline();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timeLeft--;
            this.lblInfo.Text = this.timeLeft + " 正在" + this.actionName + "，请稍候...\r\n\r\n若长时间数字没有变化，请直接按“回车”或“确定”按钮";
            this.lblStatus.Text = this.timeLeft.ToString();
            // The button unlocks when timeLeft drops below 12, that is after 9 ticks, or about 3.6
            // seconds.
            if (this.timeLeft < 12) { this.button1.Enabled = true; }

            // When the count reaches 0 on the 20th tick and no reply has been handled, the
            // fallback runs.
            if (this.timeLeft > 0)
            {
                // pcIsReg set to 2 elsewhere closes the form early.
                if (AppCore.AppConfig.GetPcRecord().pcIsReg == 2)
                {
                    this.button1.Enabled = true;
                    this.timer1.Enabled = false;
                    this.Close();
                    return;
                }
                this.button1.Top = this.lblInfo.Top + this.lblInfo.Height + 5;

                // The reply is cleaned and upper-cased before the marker check, so HandleResult
                // and ParseResult both receive upper-case text.
                string result = dn.StringHelper.CleanText(this.resultText.Trim()).ToUpper();
                if (result.IndexOf("zxrdsoftresult".ToUpper()) >= 0)
                {
                    this.timer1.Enabled = false;
                    this.HandleResult(result);
                    this.button1.Enabled = true;
                }
                // Shows the count plus the first ten characters of the raw reply as progress.
                this.lblStatus.Text = this.timeLeft.ToString() + dn.StringHelper.Left(this.resultText, 10);
            }
            else if (this.button1.Text != "确定")
            {
                this.VerifyOrShowOffline();
                this.button1.Enabled = true;
            }
        }

        private void lblInfo_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri uri;
                // Absolute URIs with a scheme other than http or https are ignored. Any other link
                // text, including text that is not an absolute URI, goes to Process.Start, and
                // exceptions are discarded.
                if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri) && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    return;
                }
                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposing the container also disposes the timer it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button starts disabled and is the accept button, so Enter triggers button1_Click;
        /// the form has no control box and stays on top until the fallback turns that off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.RichTextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(239, 249);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(175, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "稍候请点此按钮";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfo.Location = new System.Drawing.Point(23, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ReadOnly = true;
            this.lblInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.lblInfo.Size = new System.Drawing.Size(391, 213);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "正在注册，请稍候...";
            this.lblInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblInfo_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Silver;
            this.lblStatus.Location = new System.Drawing.Point(21, 264);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 12);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "注册中...";
            // 
            // FrmRegOnLine
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 288);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmRegOnLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件在线注册_";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
