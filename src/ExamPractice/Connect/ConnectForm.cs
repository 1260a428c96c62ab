/*
 * Lets the user set the teacher machine address, either by typing it or by automatic detection.
 * Detection starts an executable from the startup folder on a background thread. It also enables a
 * one-second timer whose handler reads an address through ReadUdpIp, using detectCount, shared
 * with TestConn, as its attempt counter. An address that passes eke goes to the same connection
 * test the button uses, which tries a data check, then a web check, and on success downloads
 * files, saves the address and ends the process.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;

namespace ExamPractice.Connect
{
    /// <summary>
    /// 选择连接IP地址
    /// </summary>
    public class ConnectForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Attempt counter for detection: TestConn sets it to 1, each tick adds one, and the timer
        /// stops once it passes 10.
        /// </summary>
        private int detectCount = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSetPing;
        private System.Windows.Forms.Button btnSetJiaoIP;
        private System.Windows.Forms.TextBox txtSetIP;
        private System.Windows.Forms.Button btnSetConnStrTest;
        private System.Windows.Forms.Label lblSetSelfIP;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer detectTimer;
        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.Label lblLocalIp;
        private System.Windows.Forms.Label lblTeacherIp;
        private Label lblFirewall;

        #region initial



        public ConnectForm(string subTitle = "")
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            lblTitle.Text = AppCore.AppConfig.GetBrandText() + "考试练习系统";
            lblLocalIp.Text = "本机IP：" + new App.Network.NetworkInfo().GetLocalIp() + "（C类地址前三段相同）";

            // Answering Yes starts detection from the constructor; No leaves the form for manual
            // entry.
            if (MessageBox.Show("要自动检测教师机IP吗？\r\n自动检测IP，需要教师端软件(绿标那个)开启。\r\n并且要关闭防火墙。\r\n如果不能检测到，您也可以手动检测。\r\n\r\n是-自动检测\r\n否-手动检测\r\n", AppCore.AppConfig.GetBrandText() + "考试练习系统" + subTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TestConn();
            }
        }

        /// <summary>
        /// Ping（教师机IP地址）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ping(object sender, EventArgs e)
        {
            string ipAddr = txtSetIP.Text.Trim();
            if (!new cc.CodeValidator().eke(txtSetIP.Text.Trim()))
            {
                MessageBox.Show("请填写正确的教师机IP地址！", "地址错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show(new NetDiagnostics.PingDiagnostic().PingHost(ipAddr));
        }

        /// <summary>
        /// 自动检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoDetectButton_Click(object sender, EventArgs e)
        {
            TestConn();
        }

        /// <summary>
        /// 自动检测
        /// </summary>
        private void TestConn()
        {
            // jiaoTry blocks in WaitForExit, so it runs on its own thread; as a background thread
            // it does not keep the application alive.
            Thread jt = new Thread(new ThreadStart(jiaoTry));
            jt.IsBackground = true;
            jt.Start();
            // Resetting to 1 gives each call a full round of attempts, even after an earlier round
            // ended.
            detectCount = 1;
            detectTimer.Enabled = true;
        }

        /// <summary>
        /// 自动检测程序线程(启动程序探测)
        /// </summary>
        private void jiaoTry()
        {
            string path = Application.StartupPath + "\\GallaroReceive.exe";
            // Without the executable the thread just ends, and the timer still runs its attempts.
            if (!File.Exists(path))
            {
                return;
            }

            Process p = Process.Start(path);
            p.WaitForExit();
        }

        /// <summary>
        /// 探测IP地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jiaoSeeIP(object sender, EventArgs e)
        {
            detectCount++;
            // From a start of 1, ticks raise the count to 2 through 10 and read the address nine
            // times; the tenth tick, about ten seconds in, reaches 11, updates the label and stops
            // the timer.
            if (detectCount > 10)
            {
                if (lblSetSelfIP.Text.Trim() != "")
                {
                    lblSetSelfIP.Text = "未检测到，请自己输入。 ";
                }
                detectTimer.Enabled = false;
                return;
            }

            string s = new AppFiles.AppFilePaths().ReadUdpIp();
            // Strings of three characters or fewer are rejected before eke is called.
            if (s.Length > 3 && new cc.CodeValidator().eke(s))
            {
                txtSetIP.Text = s;
                lblSetSelfIP.Text = "检测到教师机IP:" + s;
                // Setting 20, past the limit of 10, sends any later tick to the stop branch
                // instead of testing again.
                detectCount = 20;
                detectTimer.Enabled = false;

                // The handler ignores sender and e, so null arguments reuse the manual test path
                // unchanged.
                btnSetConnStrTest_Click(null, null);
            }
            else
            {
                lblSetSelfIP.Text = "正在努力检测，请稍候... ";
            }
        }

        /// <summary>
        /// 测试连接并保存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetConnStrTest_Click(object sender, EventArgs e)
        {
            string title = "连接结果";
            // Length is counted before trimming, so spaces count toward the three-character
            // minimum.
            if (txtSetIP.TextLength < 3)
            {
                MessageBox.Show("请填写正确的IP地址！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!new cc.CodeValidator().eke(txtSetIP.Text.Trim()))
            {
                MessageBox.Show("请填写正确的教师机IP地址！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string connUri = txtSetIP.Text.Trim();
            string connStr = new en.ClientBootstrap().GetConnStr(connUri);
            // Success is judged only by whether the returned message contains "success".
            string connMsg = en.ClientBootstrap.GetConSuccess(connStr, 1);

            if (connMsg.IndexOf("success") >= 0)
            {
                MessageBox.Show("data连接成功！\r\n" + connMsg + "\r\n\r\n可以使用这个教师机服务器！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                //文件下载，写配置
                new AppBootstrap.AppInitializer().downLoadKmFmInfo();
                FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetConnectIniPath(), connUri, "GB2312");

                MessageBox.Show("已下载必要的文件，请重启软件（最好间隔2秒左右再启动）！", "重启软件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Exit ends the whole process; the message above asks the user to start the
                // program again.
                Environment.Exit(0);
                return;
            }

            // Reached only when the data check fails; this message replaces the first, so the
            // failure box shows the web result.
            connMsg = en.ClientBootstrap.GetWebStatus(connStr, 1);
            if (connMsg.IndexOf("success") >= 0)
            {
                MessageBox.Show("web连接成功！\r\n" + connMsg + "\r\n\r\n可以使用这个教师机服务器！", title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                //文件下载，写配置
                new AppBootstrap.AppInitializer().downLoadKmFmInfo();
                FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetConnectIniPath(), connUri, "GB2312");

                MessageBox.Show("已下载必要的文件，请重启软件（最好间隔2秒左右再启动）！", "重启软件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Environment.Exit(0);
                return;
            }

            MessageBox.Show("连接失败！\r\n" + connMsg + "\r\n\r\n不可以使用这个教师机服务器！", title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // ControlBox is off, so there is no title-bar close button; this one ends the whole
            // process, not only the form.
            Environment.Exit(0);
        }







        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the detection timer, so disposing it also frees the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSetPing = new System.Windows.Forms.Button();
            this.btnSetJiaoIP = new System.Windows.Forms.Button();
            this.txtSetIP = new System.Windows.Forms.TextBox();
            this.btnSetConnStrTest = new System.Windows.Forms.Button();
            this.lblSetSelfIP = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.detectTimer = new System.Windows.Forms.Timer(this.components);
            this.lblNotice = new System.Windows.Forms.Label();
            this.lblLocalIp = new System.Windows.Forms.Label();
            this.lblTeacherIp = new System.Windows.Forms.Label();
            this.lblFirewall = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSetPing
            // 
            this.btnSetPing.BackColor = System.Drawing.Color.White;
            this.btnSetPing.FlatAppearance.BorderSize = 0;
            this.btnSetPing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetPing.Location = new System.Drawing.Point(32, 189);
            this.btnSetPing.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetPing.Name = "btnSetPing";
            this.btnSetPing.Size = new System.Drawing.Size(52, 30);
            this.btnSetPing.TabIndex = 20;
            this.btnSetPing.Text = "ping";
            this.btnSetPing.UseVisualStyleBackColor = true;
            this.btnSetPing.Click += new System.EventHandler(this.Ping);
            // 
            // btnSetJiaoIP
            // 
            this.btnSetJiaoIP.BackColor = System.Drawing.Color.White;
            this.btnSetJiaoIP.FlatAppearance.BorderSize = 0;
            this.btnSetJiaoIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetJiaoIP.Location = new System.Drawing.Point(89, 189);
            this.btnSetJiaoIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetJiaoIP.Name = "btnSetJiaoIP";
            this.btnSetJiaoIP.Size = new System.Drawing.Size(83, 30);
            this.btnSetJiaoIP.TabIndex = 19;
            this.btnSetJiaoIP.Text = "自动填写IP";
            this.btnSetJiaoIP.UseVisualStyleBackColor = true;
            this.btnSetJiaoIP.Click += new System.EventHandler(this.AutoDetectButton_Click);
            // 
            // txtSetIP
            // 
            this.txtSetIP.Location = new System.Drawing.Point(117, 86);
            this.txtSetIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSetIP.Name = "txtSetIP";
            this.txtSetIP.Size = new System.Drawing.Size(159, 21);
            this.txtSetIP.TabIndex = 18;
            // 
            // btnSetConnStrTest
            // 
            this.btnSetConnStrTest.Location = new System.Drawing.Point(177, 189);
            this.btnSetConnStrTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetConnStrTest.Name = "btnSetConnStrTest";
            this.btnSetConnStrTest.Size = new System.Drawing.Size(114, 30);
            this.btnSetConnStrTest.TabIndex = 21;
            this.btnSetConnStrTest.Text = "测试连接并保存";
            this.btnSetConnStrTest.UseVisualStyleBackColor = true;
            this.btnSetConnStrTest.Click += new System.EventHandler(this.btnSetConnStrTest_Click);
            // 
            // lblSetSelfIP
            // 
            this.lblSetSelfIP.AutoSize = true;
            this.lblSetSelfIP.ForeColor = System.Drawing.Color.Red;
            this.lblSetSelfIP.Location = new System.Drawing.Point(109, 115);
            this.lblSetSelfIP.Name = "lblSetSelfIP";
            this.lblSetSelfIP.Size = new System.Drawing.Size(149, 12);
            this.lblSetSelfIP.TabIndex = 22;
            this.lblSetSelfIP.Text = "请填写教师机IP（内网IP）";
            // 
            // label1
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("华文中宋", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(23, 9);
            this.lblTitle.Name = "label1";
            this.lblTitle.Size = new System.Drawing.Size(314, 21);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.Text = "考试练习系统";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(296, 189);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 30);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timer1
            // 
            this.detectTimer.Interval = 1000;
            this.detectTimer.Tick += new System.EventHandler(this.jiaoSeeIP);
            // 
            // label2
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.ForeColor = System.Drawing.Color.Black;
            this.lblNotice.Location = new System.Drawing.Point(11, 134);
            this.lblNotice.Name = "label2";
            this.lblNotice.Size = new System.Drawing.Size(353, 12);
            this.lblNotice.TabIndex = 25;
            this.lblNotice.Text = "注意：要保证教师端软件已注册并开启（右上角显示时间是开启）";
            // 
            // label4
            // 
            this.lblLocalIp.AutoSize = true;
            this.lblLocalIp.ForeColor = System.Drawing.Color.Black;
            this.lblLocalIp.Location = new System.Drawing.Point(58, 57);
            this.lblLocalIp.Name = "label4";
            this.lblLocalIp.Size = new System.Drawing.Size(53, 12);
            this.lblLocalIp.TabIndex = 27;
            this.lblLocalIp.Text = "本机IP：";
            // 
            // label3
            // 
            this.lblTeacherIp.AutoSize = true;
            this.lblTeacherIp.ForeColor = System.Drawing.Color.Black;
            this.lblTeacherIp.Location = new System.Drawing.Point(58, 89);
            this.lblTeacherIp.Name = "label3";
            this.lblTeacherIp.Size = new System.Drawing.Size(65, 12);
            this.lblTeacherIp.TabIndex = 28;
            this.lblTeacherIp.Text = "教师机IP：";
            // 
            // label5
            // 
            this.lblFirewall.AutoSize = true;
            this.lblFirewall.ForeColor = System.Drawing.Color.Maroon;
            this.lblFirewall.Location = new System.Drawing.Point(91, 163);
            this.lblFirewall.Name = "label5";
            this.lblFirewall.Size = new System.Drawing.Size(185, 12);
            this.lblFirewall.TabIndex = 29;
            this.lblFirewall.Text = "要关闭教师端和学生端的防火墙！";
            // 
            // FrmConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 232);
            this.ControlBox = false;
            this.Controls.Add(this.lblFirewall);
            this.Controls.Add(this.txtSetIP);
            this.Controls.Add(this.lblTeacherIp);
            this.Controls.Add(this.lblLocalIp);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblSetSelfIP);
            this.Controls.Add(this.btnSetConnStrTest);
            this.Controls.Add(this.btnSetPing);
            this.Controls.Add(this.btnSetJiaoIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择教师机IP(请关闭防火墙或者允许通过)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
