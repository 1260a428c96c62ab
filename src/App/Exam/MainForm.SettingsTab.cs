/*
 * Handles the main form's settings tab. Check boxes each save a flag through
 * SettingsService.SaveSettingToAllStores. The candidate-folder controls build a path and store it,
 * and the subject buttons built from catalog classes let the user view or change each subject's
 * program path. The registration handlers validate the school name and licence code, then run an
 * online or offline registration dialog. AppConfig.GetPcRecord() is shared state throughout: its
 * pcIsReg value gates the timer ticks, syncing, score submission and shutdown work, and checkTimer
 * drives periodic loads through the loadAttempts counter.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using FileIO;
using dn;
using AppFiles;
using App.Pc;
using App.Barcodes;
using VirtualDriveSetup;
using ExamModuleSettings;
using AppCore;
using App.Settings2;
using App.Exam3;
using App.Exam.Sessions;
using Exercises;
using Study.Records;
using Study.Catalog;
using ClassConfig;
using bw;
using Domain;
using Registration;
using Registration2;
using AppBootstrap;
using ExamFiles;
using ExamUpdate;
using ExamData;
using FileSync;
using en;

namespace App.Exam
{
	public partial class MainForm:Form
	{
		/// <summary>
		/// Saves "examansjiao" as YESREAL only when the box is checked and RecordStore returns at
		/// least one wrong record. Otherwise the box is unchecked, reportCheck is forced on and
		/// NO_Exam is stored.
		/// </summary>
		private void OnSubmitAnswerToggled (object e, EventArgs o)
		{
			string s = "NO_Exam";
			if (examSubmitCheck.Checked) {
				List<ExerciseRecord> ay = new RecordStore ().GetWrongRecords ();
				if (ay == null || ay.Count == 0) {
					MessageBox.Show ("您还没有发送当前考试试卷！");
					examSubmitCheck.Checked = false;
					reportCheck.Checked = true;
				} else {
					s = "YESREAL";
				}
			} else {
				reportCheck.Checked = true;
			}
			// Uses the box's final state, so after a rejected check the report box is disabled and
			// stays ticked.
			reportCheck.Enabled = examSubmitCheck.Checked;
			new SettingsService ().SaveSettingToAllStores ("examansjiao", s);
		}

		/// <summary>
		/// Saves "examreport" as YESREPORT or NOREPORT from the report box's current state.
		/// </summary>
		private void OnReportToggled (object e, EventArgs o)
		{
			string s = "YESREPORT";
			if (! reportCheck.Checked) {
				s = "NOREPORT";
			}
			new SettingsService ().SaveSettingToAllStores ("examreport", s);
		}

		/// <summary>
		/// Copies the clicked row's userNo cell, after StringHelper.fcn, into randomCountBox.
		/// Header clicks (RowIndex -1) are ignored, and any exception, such as a grid without a
		/// userNo column, is swallowed.
		/// </summary>
		private void OnUserNoCellClick (object e, DataGridViewCellEventArgs o)
		{
			try {
				DataGridView dv = (DataGridView)e;
				if (o.RowIndex >= 0) {
					DataGridViewColumn dc = dv.Columns [o.ColumnIndex];
					string m2 = StringHelper.fcn (dv.Rows [o.RowIndex].Cells ["userNo"].Value);
					randomCountBox.Text = m2;
				}
			} catch {
			}
		}

		/// <summary>
		/// Rebinds the PC grid, then enables checkTimer through EnableTimerSync.
		/// </summary>
		private void RefreshAll (object sender, EventArgs e)
		{
			BindPcGrid ();
			EnableTimerSync ();
		}

		/// <summary>
		/// After confirmation, collects the pcNo of every selected reportGrid row into a
		/// comma-terminated list, e.g. "A1,B2,". It passes the list through StringHelper.fbu to
		/// RemovePcRecord, then rebinds the grid and reports the returned count.
		/// </summary>
		private void DeleteSelectedMachines (object sender, EventArgs e)
		{
			string m = "删除后该机器将从教师机断开！\r\n您确实要删除选中的机器吗？";
			string ca = "删除选中学生机";
			if (MessageBox.Show (m, ca, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				StringBuilder sb = new StringBuilder ();
				for (int i = 0; i < this.reportGrid.RowCount; i++) {
					if (this.reportGrid.Rows [i].Selected) {
						sb.Append (this.reportGrid.Rows [i].Cells ["pcNo"].Value + ",");
					}
				}
				int r = new PcRegistration ().RemovePcRecord (StringHelper.fbu (sb.ToString ()));
				this.BindPcGrid ();
				string bf = "已删除" + r + "条考试机信息！";
				ca = "删除考试机信息";
				MessageBox.Show (bf, ca, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// After confirmation, rebinds the grid and reports the number returned by
		/// PcRegistration.CountPcRecords in the deletion message.
		/// </summary>
		private void DeleteAllMachines (object sender, EventArgs e)
		{
			string m = "删除后所有机器将从教师机断开！\r\n您确实要删除全部学生机信息吗？";
			string ca = "删除全部学生机信息";
			if (MessageBox.Show (m, ca, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
				int r = new PcRegistration ().CountPcRecords ();
				this.BindPcGrid ();
				string bf = "已删除" + r + "条学生机信息！";
				ca = "删除学生机信息";
				MessageBox.Show (bf, ca, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// After a Yes/No prompt, starts the broadcast helper from the startup folder if the file
		/// exists and that process isn't already running. It then changes the helper's window state
		/// with ShowWindow.
		/// </summary>
		private void SendBroadcastIp (object sender, EventArgs e)
		{
			if (MessageBox.Show ("一般情况下无需手动发送IP，\r\n要手动发送IP吗？", "手动发送IP地址", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}


			string spath = Application.StartupPath + "\\GallaroBroad.exe";
			if (File.Exists (spath) && ! FileHelper.IsProcessRunning ("GallaroBroad")) {
				Process.Start (spath);
			}
			try {
				// Indexing [0] throws when no such process exists, which lands in the catch and
				// shows the exception text. A zero handle means no main window yet: FindWindow's
				// result is stored in MainWindowHandle and shown with command 1. Otherwise the
				// helper's own window gets command 0.
				System.IntPtr i = Process.GetProcessesByName ("GallaroBroad") [0].MainWindowHandle;
				if (i.ToInt32 () == 0) {
					MainWindowHandle = FindWindow (null, "");
					ShowWindow (MainWindowHandle, 1);
				} else {
					ShowWindow (i, 0);
				}
			} catch (Exception ex) {
				MessageBox.Show (ex.Message, "广播地址程序没有打开");
			}
		}

		private void OpenStartupDialog (object sender, EventArgs e)
		{
			new ModuleSettingsForm (1).ShowDialog ();
		}

		/// <summary>
		/// Shows the browser-download hint only when ChooseServerStartMode returns 1.
		/// </summary>
		private void ShowServerStatus (object sender, EventArgs e)
		{
			if (ChooseServerStartMode () == 1) {
				MessageBox.Show ("服务器已开启，学生在浏览器输入教师机IP可以下载学生端软件！");
			}
		}

		private void HideOverlay (object sender, EventArgs e)
		{
			this.pathPanel.Visible = false;
		}

		/// <summary>
		/// Unlike ShowOverlay, this also selects settingsTab before revealing pathPanel.
		/// </summary>
		private void ShowOverlayTab (object sender, EventArgs e)
		{
			this.mainTabs.SelectedTab = this.settingsTab;
			this.pathPanel.Visible = true;
		}

		private void ShowOverlay (object sender, EventArgs e)
		{
			this.pathPanel.Visible = true;
		}

		private void ShowDefaultPath (object sender, EventArgs e)
		{
			this.userPathLabel.Text = AppConfig.userDefaultPath;
		}

		/// <summary>
		/// Takes the last segment of userDefaultPath, after StringHelper.fba with '/' and '\\'. The
		/// second assignment replaces the expanded My Documents path, so the label keeps the
		/// [MyDocuments] placeholder form that SaveUserPathSettings stores.
		/// </summary>
		private void ResetPathToDefault (object sender, EventArgs e)
		{
			string s = StringHelper.fba (AppConfig.userDefaultPath, '/');
			s = StringHelper.fba (s, '\\');
			s = Path.GetFileName (s);
			this.userPathLabel.Text = Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "\\" + s;
			this.userPathLabel.Text = "[MyDocuments]\\" + s;
		}

		/// <summary>
		/// A left click appends the default path's last segment to the chosen folder, and a right
		/// click uses the chosen folder as is. For example, choosing D:\Exams with a default ending
		/// in \Stu gives D:\Exams\Stu on a left click and D:\Exams on a right click.
		/// </summary>
		private void BrowseExamFolder (object sender, MouseEventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog ();
			folderBrowserDialog1.Description = "请选择考生文件夹路径：";
			if (folderBrowserDialog1.ShowDialog () == DialogResult.OK) {
				string s = StringHelper.fba (AppConfig.userDefaultPath, '/');
				s = StringHelper.fba (s, '\\');
				s = Path.GetFileName (s);
				this.userPathLabel.Text = folderBrowserDialog1.SelectedPath + "\\" + s;
				if (e.Button == MouseButtons.Right) {
					this.userPathLabel.Text = folderBrowserDialog1.SelectedPath;
				}
			}
		}

		/// <summary>
		/// VirtualDriveForm is modal, so the label reads AppConfig.userSetPath only after that
		/// dialog closes.
		/// </summary>
		private void EditUserPath (object sender, EventArgs e)
		{
			new VirtualDriveForm ().ShowDialog ();
			this.userPathLabel.Text = AppConfig.userSetPath;
		}

		/// <summary>
		/// This and the five similar handlers below each map one check box to "1" or "0" and save
		/// it under its own key in all stores.
		/// </summary>
		private void SaveMaxFrameOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.maxFrameCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("exammaxfrm", s);
		}

		private void SaveBakAnsOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.backupAnswersCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("bakans", s);
		}

		private void SaveUnitLogOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.unitLogCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("unitlog", s);
		}

		private void SaveQuesCopyOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.copyQuestionsCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("quescopy", s);
		}

		private void SaveQnoPathOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.noPathCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("qnopath", s);
		}

		private void SaveRndPathOption (object sender, EventArgs e)
		{
			string s = "0";
			if (this.randomPathCheck.Checked) {
				s = "1";
			}
			new SettingsService ().SaveSettingToAllStores ("rndpath", s);
		}

		/// <summary>
		/// Passes the label text through StringHelper.fba, falls back to userDefaultPath when the
		/// result is blank, and saves it locally under userSetPath with forward slashes. The
		/// all-stores userSetPath gets the same path only when showAnswerCheck is checked, and an
		/// empty value otherwise. jPath records that box as 1 or 0.
		/// </summary>
		private void SaveUserPathSettings (object sender, EventArgs e)
		{
			string s = "0";
			if (showAnswerCheck.Checked) {
				s = "1";
			}
			AppConfig.userSetPath = StringHelper.fba (this.userPathLabel.Text, '\\');
			if (AppConfig.userSetPath.Trim () == "") {
				AppConfig.userSetPath = AppConfig.userDefaultPath;
			}
			new SettingsService ().SaveSetting ("userSetPath", AppConfig.userSetPath.Replace ("\\", "/"));

			string v = AppConfig.userSetPath.Replace ("\\", "/");
			if (! showAnswerCheck.Checked) {
				v = "";
			}
			new SettingsService ().SaveSettingToAllStores ("userSetPath", v);
			new SettingsService ().SaveSettingToAllStores ("jPath", s);

			// The stored text keeps any placeholder, while AppConfig.userSetPath holds whatever
			// ExpandPathPlaceholders returns for it.
			AppConfig.userSetPath = SettingsService.ExpandPathPlaceholders ("userSetPath", AppConfig.userSetPath);
			MessageBox.Show ("已成功保存。", "考生文件夹设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Creates one button per class returned by FilterClasses("3"), five per row. Button i sits
		/// at x = 7 + 85*(i%5), y = 3 + 30*(i/5), so the sixth (i = 5) lands at (7, 33). Each Tag
		/// joins qClass and its target directory with '|' for OnSubjectButtonMouseDown. With no
		/// classes the licence panel is hidden.
		/// </summary>
		private void BuildSubjectButtons ()
		{
			List<ClassSettings> ls = new QuestionCatalog ().FilterClasses ("3");
			if (ls == null || ls.Count == 0) {
				this.licensePanel.Visible = false;
				return;
			}
			int i = 0;

			foreach (ClassSettings it in ls) {
				Button bt = new Button ();
				bt.Location = new Point (7 + 85 * (i % 5), 3 + i / 5 * 30);
				i++;
				bt.Size = new Size (82, 26);
				bt.BackColor = this.checkUpdateButton.BackColor;
				bt.UseVisualStyleBackColor = this.checkUpdateButton.UseVisualStyleBackColor;
				bt.Text = it.qCName;
				bt.Tag = it.qClass + "|" + it.GetTargetDir ();

				// Each button gets its own ToolTip. The hint says a click detects the program and
				// a right click reuses the last result.
				ToolTip toolTip1 = new ToolTip ();
				toolTip1.ShowAlways = true;
				toolTip1.SetToolTip (bt, "单击可以自动检测，右击为使用最近一次结果");

				bt.MouseDown += new MouseEventHandler (this.OnSubjectButtonMouseDown);
				this.licensePanel.Controls.Add (bt);
			}
			// More than five buttons means a second row, so the panel is enlarged and
			// licenseCodeBox is moved to y 65.
			if (i > 5) {
				this.licensePanel.Height = 114;
				this.licenseCodeBox.Size = new Size (422, 41);
				this.licenseCodeBox.Location = new Point (8, 65);
			}
			
		}

		/// <summary>
		/// Splits the Tag on '|' with StringHelper.fas and fau into the class code m and the stored
		/// path u. It records m and the button text in verifyButton.Tag for ChangeAppPath. Any
		/// button except the right one asks ResolveExecutable for a path and uses it when the
		/// result is non-empty; a right click keeps the stored path.
		/// </summary>
		private void OnSubjectButtonMouseDown (object sender, MouseEventArgs e)
		{
			Button bt = (Button)sender;
			string s = bt.Tag.ToString ();
			string m = StringHelper.fas (s, "|");
			string u = StringHelper.fau (s, "|");
			this.verifyButton.Tag = m + "|" + bt.Text;
			this.optionHintLabel.Text = "正在设置：" + bt.Text;
			if (e.Button != MouseButtons.Right) {
				string v = new QuestionCatalog ().ResolveExecutable (m);
				if (v != "") {
					u = v;
				}
			}
			this.licenseCodeBox.Text = u;
			
		}

		/// <summary>
		/// Launches the path in licenseCodeBox only if that file exists here. If it doesn't, a
		/// notice says the program just has to be on the student machines; a launch failure is
		/// caught with a prompt to set it again.
		/// </summary>
		private void OpenAppProgram (object sender, EventArgs e)
		{
			try {
				string s = licenseCodeBox.Text.Trim ();
				if (File.Exists (s)) {
					Process.Start (s);
				} else {
					MessageBox.Show ("本机上没有这个程序，请保证学生机上有这个程序就可以！");
				}
			
			} catch {
				MessageBox.Show ("好像打不开，请重新设置！");
			}
		}

		/// <summary>
		/// Requires verifyButton.Tag from a previous subject-button click; a Tag shorter than three
		/// characters counts as no selection. The new path is the box text, trimmed and stripped of
		/// quotes, and must be at least three characters long.
		/// </summary>
		private void ChangeAppPath (object sender, EventArgs e)
		{
			string s = "修改应用程序位置及名称";
			if (verifyButton.Tag == null || verifyButton.Tag.ToString ().Length < 3) {
				MessageBox.Show ("请先选择要修改的应用程序，点一下科目按钮！", s, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string v = verifyButton.Tag.ToString ();
			string m = StringHelper.fas (v, "|");
			string u = StringHelper.fau (v, "|");
			if (MessageBox.Show ("确定要修改 " + u + " 的应用程序名称（含位置）吗？", s, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
				return;
			}
			string bi = licenseCodeBox.Text.Trim ().Replace ("\"", "");
			if (bi.Length < 3) {
				MessageBox.Show ("请填写正确的路径及文件名（包含扩展名）。 ", s, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A path absent on this teacher machine only triggers a warning. Saving continues
			// because the program is expected on the student machines.
			if (! File.Exists (bi)) {
				MessageBox.Show ("程序不在此教师机上。请保证学生机上的位置是这个就可以。 ", s, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			// The path is also written under exePath_ plus the class code, with forward slashes,
			// but as an empty value when showScoreCheck is unchecked.
			int f = new QuestionCatalog ().SaveExecutablePath (m, bi);
			string k = bi.Replace ("\\", "/");
			if (! showScoreCheck.Checked) {
				k = "";
			}
			new SettingsService ().SaveSettingToAllStores ("exePath_" + m, k);
			// When the catalog save returns a positive count, every button of the same class,
			// except one named like the sender, gets the new path in its Tag so later right clicks
			// show it.
			if (f > 0) {
				foreach (Control iQ in this.licensePanel.Controls) {
					if (iQ is Button && StringHelper.fas (iQ.Tag.ToString (), "|") == m && iQ.Name != ((Button)sender).Name) {
						iQ.Tag = m + "|" + bi;
					}
				}
				MessageBox.Show ("已将 " + u + " 的应用程序修改为：\r\n " + bi, s, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		/// <summary>
		/// Delegates this panel's border drawing to BarcodeHelper.DrawPanelBorder with a solid
		/// style.
		/// </summary>
		private void PaintBorder (object sender, PaintEventArgs e)
		{
			new BarcodeHelper ().DrawPanelBorder ((Panel)sender, e, 202, 206, 219, "A", ButtonBorderStyle.Solid);
		}


		/// <summary>
		/// Unlike the settings-store options, this writes the logEnabledCheck flag as "1" or "0"
		/// into the file from GetAutoUpdatePath, in GB2312.
		/// </summary>
		private void SaveDeviceOption (object sender, EventArgs e)
		{
			string s = new AppFilePaths ().GetAutoUpdatePath ();
			string s1 = "0";
			if (this.logEnabledCheck.Checked) {
				s1 = "1";
			}
			FileHelper.WriteTextFile (s, s1, "GB2312");
		}

		/// <summary>
		/// Calls FileHelper.CopyFileToFolder with the startup folder's .rar file, that folder and
		/// the agreement file name. It then opens the text file only if it now exists.
		/// </summary>
		private void ShowLicenseAgreement (object sender, EventArgs e)
		{
			string sPath = Application.StartupPath + "\\";
			string s_pc_license = sPath + "许可协议.txt";
			FileHelper.CopyFileToFolder (sPath + "zxrdlicen.rar", sPath, "许可协议.txt");
			if (File.Exists (s_pc_license)) {
				Process.Start (s_pc_license);
			}
		}

		/// <summary>
		/// Increments the ReadUTimes counter before any check, so every click counts even if
		/// validation fails. ExportSystemFiles stops its automatic runs once this counter reaches
		/// 10.
		/// </summary>
		private void RegisterLicense (object sender, EventArgs e)
		{
			int s1 = new AppFilePaths ().ReadUTimes ();
			FileHelper.WriteTextFile (new AppFilePaths ().GetUTimesPath (), (s1 + 1).ToString (), "GB2312");

			// The message asks the user to accept the licence agreement; autoBroadcastCheck is the
			// box tested.
			if (! this.autoBroadcastCheck.Checked) {
				MessageBox.Show ("请先阅读并同意许可协议！");
				return;
			}
			if (ActivationChecker.CheckRegistrationStatus () <= 0) {
				ActivationChecker.CheckRegistrationStatus ();
			}
			string ick = StringHelper.fbh (StringHelper.fdw (this.registerCodeBox.Text));

			string sInCode = new ActivationChecker ().BuildDigitSummary (ick);
			string xcode2 = this.registerCodeBox.Text;
			// These diversions test the raw box text, not the normalised ick. Text containing 消, 销
			// or xiao goes to CheckRegistration, and text containing 离 goes to offline activation.
			if (xcode2.IndexOf ("消") >= 0 || xcode2.IndexOf ("销") >= 0 || xcode2.IndexOf ("xiao") >= 0) {
				this.CheckRegistration ();
				return;
			}
			if (xcode2.IndexOf ("离") >= 0) {
				this.ActivateLicenseCode (sender, e);
				return;
			}
			// && binds tighter than ||. The name is rejected when it is under four characters, or
			// when the digit summary lacks the product code and the name contains the brand text.
			if (this.schoolNameBox.Text.Trim ().Length < 4 || sInCode.IndexOf (AppConfig.GetProductCode ()) < 0 && this.schoolNameBox.Text.Trim ().IndexOf (AppConfig.GetBrandText ()) >= 0) {
				MessageBox.Show ("请填写正确校名！");
				this.mainTabs.SelectedTab = this.settingsTab;
				this.schoolNameBox.Focus ();
				return;
			}
			// The school name is saved to the PC record, two files and the settings stores before
			// the code is checked, so it persists even when the code is then rejected.
			AppConfig.GetPcRecord ().pcMemo = StringHelper.fcj (this.schoolNameBox.Text);
			FileHelper.WriteTextFile (new AppFilePaths ().GetSchoolPath (), this.schoolNameBox.Text.Trim (), "GB2312");
			FileHelper.WriteTextFile (new AppFilePaths ().GetSchoolHtmlPath (), this.schoolNameBox.Text.Trim (), "GB2312");
			new SettingsService ().SaveSettingToAllStores ("school", this.schoolNameBox.Text.Trim ());

			this.SyncSetupFiles ();
			// CheckActivationCode result 0 rejects the code. 2 is checked with IsValidLetterCode,
			// reported, and closes the form with closeCode 1. 1 runs normal registration, and any
			// other value reaches the final return with no action.
			int f = new ActivationChecker ().CheckActivationCode (ick);
			if (f == 0) {
				MessageBox.Show ("授权码有错误，请仔细认真检查后重新输入！");
				return;
			}
			if (f == 2) {
				ActivationChecker km = new ActivationChecker ();
				if (! km.IsValidLetterCode (ick)) {
					MessageBox.Show ("非法授权码！");
					return;
				}
				new ActivationChecker ().ReportLicenseMismatch (ick, "");
				MessageBox.Show ("正在写入注册信息，请等待1分钟后重新打开本管理软件！");
				// closeCode 1 makes OnFormClosing skip the exit prompt, backup and process
				// cleanup.
				this.closeCode = 1;
				base.Close ();
				return;
			} else {
				if (f == 1) {
					// A changed code resets pcIsReg to 0, so the single-PC confirmation below is
					// asked again.
					if (AppConfig.GetPcRecord ().pcNumZcm != ick) {
						AppConfig.GetPcRecord ().pcNumZcm = ick;
						AppConfig.GetPcRecord ().pcIsReg = 0;
					}
					// A summary starting with the product code exports the licence file and skips
					// confirmation. Otherwise an unregistered record (pcIsReg <= 0) must confirm,
					// and No aborts.
					if (sInCode.IndexOf (AppConfig.GetProductCode ()) == 0) {
						new ActivationChecker ().ExportLicenseFile (AppConfig.GetPcRecord ().pcNumZcm);
						MessageBox.Show ("已写入注册信息，正在启动验证！");
					} else if (AppConfig.GetPcRecord ().pcIsReg <= 0 && MessageBox.Show ("在本机注册后，就不能在其它电脑注册了。\r\n确认要在本机注册吗？ ", "请谨慎注册", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
						return;
					}
					// -1 lets RunRegistrationFlow choose the dialog from the on/offline file. If
					// pcIsReg is 2 or more afterwards, the timer, run state, label, forced system
					// export (1) and broadcast tool are started.
					this.RunRegistrationFlow (-1);
					if (AppConfig.GetPcRecord ().pcIsReg >= 2) {
						this.EnableTimerSync ();
						this.RefreshRunState ();
						this.registerStatusLabel.Text = "已注册";
						this.ExportSystemFiles (1);
						this.StartBroadcastTool ();
					}
				}
				return;
			}
		}

		/// <summary>
		/// Repeats the school-name check and save, then guards against re-entry with lastStatus:
		/// while a dialog is open it is 1 and further calls return early. With fx -1, a first line
		/// of "0" in the on/offline file picks OfflineRegisterForm, and anything else picks
		/// RegistrationForm. fx 1 forces online and other values force offline.
		/// </summary>
		private void RunRegistrationFlow (int fx)
		{
			if (this.schoolNameBox.Text.Trim ().Length < 4) {
				MessageBox.Show ("请填写正确的校名！");
				this.mainTabs.SelectedTab = this.settingsTab;
				this.schoolNameBox.Focus ();
				return;
			}
			AppConfig.GetPcRecord ().pcMemo = StringHelper.fcj (this.schoolNameBox.Text);
			FileHelper.WriteTextFile (new AppFilePaths ().GetSchoolPath (), this.schoolNameBox.Text.Trim (), "GB2312");
			FileHelper.WriteTextFile (new AppFilePaths ().GetSchoolHtmlPath (), this.schoolNameBox.Text.Trim (), "GB2312");
			new SettingsService ().SaveSettingToAllStores ("school", this.schoolNameBox.Text.Trim ());

			if (this.lastStatus == 1) {
				return;
			}
			this.lastStatus = 1;
			int f = fx;
			if (f == -1) {
				f = 1;
				if (FileHelper.ReadFirstLine (new AppFilePaths ().GetOnOfflinePath (), "GB2312") == "0") {
					f = 0;
				}
			}
			Form nq;
			if (f == 1) {
				nq = new RegistrationForm ();
			} else {
				nq = new OfflineRegisterForm ();
			}
			nq.ShowDialog ();
			this.RefreshRegistrationStatus ();
			// If the dialog or the status refresh throws, lastStatus stays 1 and later calls
			// return before opening a dialog.
			this.lastStatus = 0;
		}

		/// <summary>
		/// pcIsReg 1 shows pending verification and 2 or more shows registered, both with
		/// GetRegisterMessage's text in schoolCodeLabel. Below 1 shows unregistered, and when the
		/// code's summary starts with the product code the boxes show the trial-expired notice.
		/// </summary>
		private void RefreshRegistrationStatus ()
		{
			string km = new ActivationChecker ().BuildDigitSummary (AppConfig.GetPcRecord ().pcNumZcm);
			if (AppConfig.GetPcRecord ().pcIsReg >= 1) {
				this.schoolCodeLabel.Text = new ActivationChecker ().GetRegisterMessage (km);
				this.registerStatusLabel.Text = "已注册";
				if (AppConfig.GetPcRecord ().pcIsReg == 1) {
					this.registerStatusLabel.Text = "待验证";
					return;
				}
			} else {
				this.registerStatusLabel.Text = "未注册";
				if (km.IndexOf (AppConfig.GetProductCode ()) == 0) {
					this.registerCodeBox2.Text = "试用已到期！";
					this.registerCodeBox.Text = "请联系客服购买正式授权码";
				}
			}
		}

		/// <summary>
		/// Fills both code boxes only when ValidateRegistrationFields accepts the stored code.
		/// schoolCodeLabel is set only for pcIsReg of 2 or more.
		/// </summary>
		private void LoadRegistrationInfo ()
		{
			string s = AppConfig.GetPcRecord ().pcNumZcm;
			if (new PcRegistration ().ValidateRegistrationFields (s)) {
				string km = new ActivationChecker ().BuildDigitSummary (s);
				this.registerCodeBox2.Text = km;
				this.registerCodeBox.Text = s;
				if (AppConfig.GetPcRecord ().pcIsReg >= 2) {
					this.schoolCodeLabel.Text = new ActivationChecker ().GetRegisterMessage (km);
				}
			}
		}

		/// <summary>
		/// Below pcIsReg 2 the hint shows unregistered and the timer is left alone. Otherwise
		/// EnableTimerSync starts it, and the first tick replaces the preparing text with the
		/// clock.
		/// </summary>
		private void RefreshRunState ()
		{
			this.hintLabel.Text = "准备中...";
			if (AppConfig.GetPcRecord ().pcIsReg < 2) {
				this.hintLabel.Text = "未注册";
				return;
			}
			this.EnableTimerSync ();
		}

		/// <summary>
		/// Always enables checkTimer, but writes tertim (StringHelper.fdu of fcx's result) only
		/// when pcIsReg exceeds 1. OnClockTick turns the timer off again for unregistered records.
		/// </summary>
		private void EnableTimerSync ()
		{
			this.checkTimer.Enabled = true;
			if(AppConfig.GetPcRecord ().pcIsReg>1){
				string km = StringHelper.fdu (new StringHelper ().fcx ());
				new SettingsService ().SaveSettingToAllStores ("tertim", km);
			}
		}


		/// <summary>
		/// loadAttempts counts ticks and wraps to 0 after 90000, so each cycle repeats its actions.
		/// Tick 20 calls SetHomeDataInfo, tick 600 starts ReloadContent on a background thread, and
		/// every multiple of 3000, including 0 after a wrap, rereads the teacher IP.
		/// </summary>
		private void OnClockTick (object sender, EventArgs e)
		{
			// An unregistered record clears dataLoaded and stops the timer, so ticks stay off
			// until EnableTimerSync runs again.
			if (AppConfig.GetPcRecord ().pcIsReg < 2) {
				this.dataLoaded = false;
				this.checkTimer.Enabled = false;
				return;
			}
			this.hintLabel.Text = System.DateTime.Now.ToLongTimeString ().ToString ();
			this.loadAttempts++;
			if (this.loadAttempts > 90000) {
				this.loadAttempts = 0;
			}
			if (this.loadAttempts == 20) {
				this.SetHomeDataInfo ();
			} else if (this.loadAttempts == 600) {
				new Thread (new ThreadStart (this.ReloadContent)) {
					IsBackground = true
				}.Start ();
			} else if (this.loadAttempts % 3000 == 0) {
				string km = FileHelper.ReadFirstLine (Application.StartupPath + "\\broadteaip.txt", "GB2312");
				// The IP is shown only if the line is longer than 10 characters. The label also
				// appends the current pcIsReg value.
				if (km.Length > 10) {
					this.ipLabel.Text = "教师机IP：" + km + "（仅供参考,请用实际内网IP。请关闭防火墙!!!" + AppConfig.GetPcRecord ().pcIsReg + "）";
				}
			}
			{
				// On every tick, each PC record whose pcCode is blank or differs from
				// StringHelper.fdu of its pcNo is updated and saved. Errors from listing or saving
				// are swallowed.
				string s1 = "dddddd";
				try {
					foreach (PcRecord i in PcRegistration.ListPcRecords()) {
						s1 = StringHelper.fdu (i.pcNo);
						if ((i.pcCode ?? "").Trim () == "" || i.pcCode != s1) {
							i.pcCode = s1;
							PcRegistration.SavePcRecord (i);
						}
					}
				} catch {
				}
			}
		}

		/// <summary>
		/// The code, normalised the same way as in RegisterLicense, must get a non-zero
		/// CheckActivationCode result before it replaces pcNumZcm. Afterwards the on/offline file
		/// is set to "0", so later RunRegistrationFlow(-1) calls choose the offline form.
		/// </summary>
		private void ActivateLicenseCode (object sender, EventArgs e)
		{
			string km = StringHelper.fbh (StringHelper.fdw (this.registerCodeBox.Text));
			if (new ActivationChecker ().CheckActivationCode (km) == 0) {
				MessageBox.Show ("授权码有错误，请仔细认真检查后重新输入！");
				return;
			}
			AppConfig.GetPcRecord ().pcNumZcm = km;
			OfflineRegisterForm nS = new OfflineRegisterForm ();
			nS.ShowDialog ();
			FileHelper.WriteTextFile (new AppFilePaths ().GetOnOfflinePath (), "0", "GB2312");
			this.RefreshRegistrationStatus ();
		}

		/// <summary>
		/// All three timers stop first so no tick runs during the close work. A cancelled close
		/// re-enables checkTimer, reconnectTimer according to autoStartCheck, and startupTimer only
		/// while timerTicks is at most 30.
		/// </summary>
		private void OnFormClosing (object sender, FormClosingEventArgs e)
		{
			string m = "确实要退出考试练习系统吗？退出考试系统考生将不能继续答题！";
			string ca = "退出系统";
			this.reconnectTimer.Enabled = false;
			this.checkTimer.Enabled = false;
			this.startupTimer.Enabled = false;

			try {
				// Score submission and the server-time fetch run before the prompt, so they happen
				// even when the user cancels or closeCode is 1. The reply is saved only if it
				// contains the zxrdsertime marker.
				this.SubmitSchoolScores ();

				string s1 = FileHelper.DownloadText (AppConfig.GetHomeUrl () + "Itexam/sertime", "GB2312");
				if (s1.IndexOf ("zxrdsertime") >= 0) {
					FileHelper.WriteTextFile (Application.StartupPath + "\\sertimestamp.txt", s1, "GB2312");
				}
				if (this.closeCode == 0) {
					if (MessageBox.Show (m, ca, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
						this.checkTimer.Enabled = true;
						this.reconnectTimer.Enabled = this.autoStartCheck.Checked;
						this.startupTimer.Enabled = this.timerTicks <= 30;
						e.Cancel = true;
						return;
					}
					this.reconnectTimer.Enabled = false;
					this.checkTimer.Enabled = false;
					this.startupTimer.Enabled = false;
					// BackupExamData runs on every confirmed exit; CountRecords runs only when
					// autoExportCheck is checked.
					new ExamRecordExporter ().BackupExamData ();

					if (this.autoExportCheck.Checked) {
						new ExamRecordExporter ().CountRecords ();
					}


					// Helper processes are killed by name, some several times. SyncSetupFiles then
					// runs, and LaunchSysCopy runs only for a registered record with logging
					// enabled.
					FileHelper.KillProcessByName ("nginx");
					FileHelper.KillProcessByName ("nginx");
					FileHelper.KillProcessByName ("GallaroBroad");
					FileHelper.KillProcessByName ("ASPTool");
					FileHelper.KillProcessByName ("nginx");
					FileHelper.KillProcessByName ("zxsqld");
					FileHelper.KillProcessByName ("nginx");
					this.SyncSetupFiles ();
					if (AppConfig.GetPcRecord ().pcIsReg > 1 && this.logEnabledCheck.Checked) {
						new AppInitializer ().LaunchSysCopy ();
					}
				}
			} catch (Exception ex) {
				// The exception is logged under teaclose. e.Cancel stays false for any exception
				// raised before the prompt's cancel branch, so the form still closes.
				FileHelper.WriteLog (ExamFilePaths.GetErrorLogPath (), "teaclose", ex.Message, AppConfig.GetProductVersion (), AppConfig.GetSubjectCode ());
			}
		}

		/// <summary>
		/// Copies the startup folder's html subtree into the startup folder only when the first
		/// line of the GetRar288899Path file equals zxrdsoftsetup.
		/// </summary>
		private void SyncSetupFiles ()
		{
			string km = FileHelper.ReadFirstLine (new ExamFilePaths ().GetRar288899Path (), "GB2312");
			if (km == "zxrdsoftsetup") {
				string s3 = Application.StartupPath + "\\html\\";

				string   s2 =Application.StartupPath ;
				FileHelper.CopyDirectoryTree (s3, s2);
			}
		}

		private void StartDatabaseService ()
		{
			if (AppConfig.GetPcRecord ().pcIsReg > 1) {
				new UpdateChecker().RunUpdate();
				
				AppConfig.SetConnectionString (new ClientBootstrap ().GetConnStr ("127.0.0.1"));
				AppConfig.SetConnectionStatus (ClientBootstrap.GetConSuccess (AppConfig.GetConnectionString (), 0));
		
				new Thread (new ThreadStart (this.CheckUpdateLogFile)) {
					IsBackground = true
				}.Start ();
			}
		}

		/// <summary>
		/// Runs off the UI thread and uses the current directory, not the startup path. It acts
		/// only when GetFileAge gives under 30 and the first line contains end-updata.. . It then
		/// clears the status text so CheckUpdateFiles' guard passes, and uses Invoke for the label.
		/// </summary>
		private void CheckUpdateLogFile ()
		{
			string s1 = Directory.GetCurrentDirectory () + "\\tmpdata\\upfilelog.ini";
			if (!File.Exists (s1)) {
				return;
			}
			long fl = new FileHelper ().GetFileAge (s1, 0);
			if (fl < 30 && FileHelper.ReadFirstLine (s1, "GB2312").IndexOf ("end-updata..") >= 0) {
				AppConfig.SetStatusText ("");
				this.CheckUpdateFiles ();
				this.Invoke ((MethodInvoker)delegate { this.examVersionLabel.Text = "题库版本：" + AppConfig.GetExamConfig ().verQues + "(" + AppConfig.GetSubjectCode ().ToUpper () + ")"; });
				return;
			}
		}

		/// <summary>
		/// Runs once per status text: the updatafromxml marker appended at the end blocks repeats
		/// until the status is cleared. Mismatches are counted before syncing. System and sysdll
		/// sync only in odd months when they have mismatches, e.g. March with 2 system mismatches
		/// syncs both, April syncs neither.
		/// </summary>
		private void CheckUpdateFiles ()
		{
			if (AppConfig.GetStatusText ().IndexOf ("updatafromxml") < 0) {
				int i1 = new FileDownloader ().CountMismatchedFiles (AppConfig.GetSubjectCode ());
				int i2 = new FileDownloader ().CountMismatchedFiles (AppConfig.face);
				int i3 = new FileDownloader ().CountMismatchedFiles ("system");
				int i4 = new FileDownloader ().CountMismatchedFiles ("sysdll");
				int iall = i1 + i2 + i3 + i4;
				new FileDownloader ().SyncFilesToDatabase (AppConfig.GetSubjectCode ());
				i2 = new FileDownloader ().SyncFilesToDatabase (AppConfig.face);
				System.DateTime t = DateTime.Now;
				int month = t.Month;
				if (((i3 + i4) > 0) && (month % 2 == 1)) {
					// Odd month sys&dll update
					i3 = new FileDownloader ().SyncFilesToDatabase ("system");
					i4 = new FileDownloader ().SyncFilesToDatabase ("sysdll");
				}
				// Each catalog class code is counted first, then synced, so ih reflects the state
				// before this pass.
				List<string> ls = new QuestionCatalog ().GetClassCodes ();
				int ih = 0;
				foreach (string sub in ls) {
					ih += new FileDownloader ().CountMismatchedFiles (sub);
				}
				foreach (string sub in ls) {
					new FileDownloader ().SyncFilesToDatabase (sub);
				}
				// Any mismatch calls StartDatabaseService, which reruns the update and starts
				// another CheckUpdateLogFile thread.
				if (iall > 0 || ih > 0) {
					this.StartDatabaseService ();
				}
	
				AppConfig.SetStatusText (AppConfig.GetStatusText () + "updatafromxml");
			}
		}

		/// <summary>
		/// j 1 reads a Button's Tag, and any other value reads a Label's. An empty Tag shows a
		/// no-link message, while a null Tag, a wrong cast or a failed launch goes to the empty
		/// catch.
		/// </summary>
		private void OpenLinkTarget (object o, int j = 0)
		{
			try {
				string s;
				if (j == 1) {
					s = ((Button)o).Tag.ToString ();
				} else {
					s = ((Label)o).Tag.ToString ();
				}
				if (string.IsNullOrEmpty (s)) {
					MessageBox.Show ("没有链接地址！");
				} else {
					Process.Start (s);
				}
			} catch {
			}
		}

		/// <summary>
		/// These three handlers use the default j = 0, so they open the link only when the sender
		/// is a Label.
		/// </summary>
		private void OnHomeLinkClick (object sender, EventArgs e)
		{
			this.OpenLinkTarget (sender);
		}

		private void OnSupportLinkClick (object sender, EventArgs e)
		{
			this.OpenLinkTarget (sender);
		}

		private void OnWebLinkClick (object sender, EventArgs e)
		{
			this.OpenLinkTarget (sender);
		}

		/// <summary>
		/// Automatic calls (ij 0) stop once the ReadUTimes counter is 10 or more, and
		/// RegisterLicense passes 1 to force a run. It sets the web status and the licence-key
		/// backup (fdh plus 5000) and applies the theme. For system, sysdll, the subject, face and
		/// each class code, it logs the getFilesFromThisData count to teafile2xml.txt under the
		/// group name plus "_".
		/// </summary>
		private void ExportSystemFiles (int ij = 0)
		{

			string s1 = Application.StartupPath + "\\teafile2xml.txt";
			if (new AppFilePaths ().ReadUTimes () >= 10 && ij == 0) {
				return;
			}
			AppConfig.SetWebStatus ("noweb");
			AppConfig.SetLicenseKeyBackup (new StringHelper ().fdh () + 5000L);
			new ExamConfigLoader().ApplyTheme();
			
			List<string> ls = new QuestionCatalog ().GetClassCodes ();
			int fc = new FileDownloader ().getFilesFromThisData ("system");
			FileHelper.WriteLog (s1, "system_", fc.ToString (), "", "");
			fc = new FileDownloader ().getFilesFromThisData ("sysdll");
			FileHelper.WriteLog (s1, "sysdll_", fc.ToString (), "", "");
			fc = new FileDownloader ().getFilesFromThisData (AppConfig.GetSubjectCode ());
			FileHelper.WriteLog (s1, AppConfig.GetSubjectCode () + "_", fc.ToString (), "", "");
			fc = new FileDownloader ().getFilesFromThisData (AppConfig.face);
			FileHelper.WriteLog (s1, AppConfig.face + "_", fc.ToString (), "", "");
			foreach (string sub in ls) {
				fc = new FileDownloader ().getFilesFromThisData (sub);
				FileHelper.WriteLog (s1, sub + "_", fc.ToString (), "", "");
			}
		
		}

		#region event

		/// <summary>
		/// These forwarders keep other handlers' behaviour: the reset tool deletes selected exams,
		/// the export tool deletes all exams, and the refresh tool exports exam info.
		/// </summary>
		private void OnQueryToolClick (object sender, EventArgs e)
		{
			this.OnExamListRefresh (sender, e);
		}

		private void OnResetToolClick (object sender, EventArgs e)
		{
			this.OnDeleteSelectedExamsClick (sender, e);
		}

		private void OnExportToolClick (object sender, EventArgs e)
		{
			this.OnDeleteAllExamsClick (sender, e);
		}

		private void OnRefreshToolClick (object sender, EventArgs e)
		{
			this.ExportExamInfo ();
		}

		/// <summary>
		/// Sends Ctrl+C to the focused control to copy its selection.
		/// </summary>
		private void OnCopyKeysClick (object sender, EventArgs e)
		{
			SendKeys.Send ("^c");
		}

		private void OnRefreshMenuClick (object sender, EventArgs e)
		{
			this.RefreshAll (sender, e);
		}

		private void OnDeleteSelectedMenuClick (object sender, EventArgs e)
		{
			this.DeleteSelectedMachines (sender, e);
		}

		private void OnDeleteAllMenuClick (object sender, EventArgs e)
		{
			this.DeleteAllMachines (sender, e);
		}

		private void OnCopyMenuClick (object sender, EventArgs e)
		{
			SendKeys.Send ("^c");
		}


		private void OnLinkOpened (object sender, LinkClickedEventArgs e)
		{
			Process.Start (e.LinkText);
		}

		#region submit score


		/// <summary>
		/// Runs only when eduSubmitFlag is submitedu and pcIsReg is at least 2. The first reply
		/// must contain zxrdcode; its text goes through StringHelper.faz with "[" and "]".
		/// FindRecordsByNo with that code supplies the sessions, and null stops here.
		/// </summary>
		void SubmitSchoolScores()
		{
			if (eduSubmitFlag != "submitedu") {
				return;
			}
			if(AppConfig.GetPcRecord ().pcIsReg<2){
				return;
			}
			string redCode="";
			string sHeadUrl=FileHelper.DownloadText (AppConfig.GetAltHomeUrl()+"User/getschoolotime/"+AppConfig.GetPcRecord ().pcNumZcm,"GB2312");
			if (sHeadUrl.IndexOf ("zxrdcode") >= 0) {
				redCode = StringHelper.faz (sHeadUrl, "[", "]");
			} else {
				return;
			}
			List<ExamSession> ls = new ExamRecordExporter().FindRecordsByNo (redCode);
			if (ls == null) {
				return;
			}

			// Each session becomes userNo-name-time-ques-score=. Commas, angle, square and curly
			// brackets and spaces are stripped from name and ques, and spaces, colons, dashes and
			// slashes from the time, e.g. "10:05" becomes "1005". An empty list still sends just
			// the closing brace.
			StringBuilder sb = new StringBuilder ();
			string sSchool = SettingsService.ReadLegacySetting ("school");
			// The school name is stripped the same way and prefixed with the licence code and a
			// dash.
			sSchool=sSchool.Replace(",","").Replace("<","").Replace(">","").Replace("[","").Replace("]","").Replace("{","").Replace("}","").Replace(" ","");
			string submitedu = AppConfig.GetPcRecord().pcNumZcm+ "-"+sSchool;
			foreach (var jm in ls) {
				sb.Append (jm.userNo);
				sb.Append ("-");
				string ks = jm.userName;
				ks = ks.Replace (",", "").Replace ("<", "").Replace (">", "").Replace ("[", "").Replace ("]", "").Replace ("{", "").Replace ("}", "").Replace (" ", "");
				sb.Append (ks);
				sb.Append ("-");
				string ov = jm.overtime.Replace (" ", "").Replace (":", "").Replace ("-", "").Replace ("/", "");
				sb.Append (ov);
				sb.Append ("-");
				ks = jm.ques;
				ks = ks.Replace (",", "").Replace ("<", "").Replace (">", "").Replace ("[", "").Replace ("]", "").Replace ("{", "").Replace ("}", "").Replace (" ", "");
				sb.Append (ks);
				sb.Append ("-");
				sb.Append (jm.score);
				sb.Append ("=");
			}
			sb.Append ("}");

			// The whole list travels in the URL path. A reply with zxrdcode is shown with that
			// marker replaced by the submitted text; anything else shows NoSubdata.
			string rsk =FileHelper.DownloadText (AppConfig.GetAltHomeUrl()+"User/submitschoolscore/"+submitedu+"/" + sb.ToString (), "GB2312");
			if (rsk.IndexOf ("zxrdcode") >= 0) {
				this.pathHintLabel.Text = rsk.Replace ("zxrdcode", "已提交");
			} else {
				this.pathHintLabel.Text = "NoSubdata";
			}
			return;
		}

		/// <summary>
		/// After LoadCurrentExam, binds all exercise records to payListGrid and shows only eName.
		/// With no records it unbinds the grid and shows a single placeholder column headed as the
		/// unassembled paper library.
		/// </summary>
		private void LoadExamPaperList ()
		{
			this.LoadCurrentExam ();
			List<ExerciseRecord> ls = new RecordStore ().GetAllRecords ();
			if (ls == null || ls.Count == 0) {
				this.payListGrid.DataSource = null;
				DataGridViewColumn dc = new DataGridViewColumn ();
				dc.HeaderText = "历次试卷库(未组卷)";
				this.payListGrid.Columns.Clear ();
				this.payListGrid.Columns.Add (dc);
			} else {
				this.payListGrid.Columns.Clear ();
				this.payListGrid.DataSource = ls;
				// Every generated column is hidden first, so only the columns named below become
				// visible; Number stays hidden despite its header and weight.
				for (int i = 0; i < this.payListGrid.ColumnCount; i++) {
					this.payListGrid.Columns [i].Visible = false;
				}
				this.payListGrid.Columns ["Number"].Visible = false;
				this.payListGrid.Columns ["Number"].FillWeight = 10f;
				this.payListGrid.Columns ["Number"].HeaderText = "No";
				this.payListGrid.Columns ["eName"].Visible = true;
				this.payListGrid.Columns ["eName"].FillWeight = 50f;
				this.payListGrid.Columns ["eName"].HeaderText = "历次试卷库";
				this.payListGrid.PerformLayout ();//Mono 隐藏列后不重算填充列宽

				this.payListGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
				this.payListGrid.RowTemplate.Height = 25;
				this.payListGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

				// Clears the selection when StringHelper.fcl of examNoBox's text is 0 or less, so
				// no paper appears chosen.
				if (dn.StringHelper.fcl (this.examNoBox.Text) <= 0) {
					this.payListGrid.ClearSelection ();
				}
			}
		}
		#endregion


		#endregion
	}
}
