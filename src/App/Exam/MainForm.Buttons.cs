/*
 * Button, menu and mouse handlers for the exam main form. They import custom exam papers, build
 * class lists from the dClassList setting, pick a subject-selection dialog and export the student
 * installer. They also start the server and open help files. Many handlers only forward to shared
 * methods such as StartDatabaseService, OpenSubjectDialog or ExportStudentPackage. Small files
 * beside the executable decide which selection form opens and where the export hot spot lies.
 * Import runs its dialogs in order (file choice, then append, overwrite or cancel) before any
 * record is saved.
 */
namespace App.Exam {
	using System;
	using System.Text;
	using System.Net.Sockets;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Drawing.Printing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Management;
	using System.Collections.Generic;

	public partial class MainForm : Form {

		private void ImportExamInfo(object e, EventArgs o) {
			string s = "导入之前可以先检查备份，不需要的题目可以整行删除！";
			string @as = "导入自定义考试信息";
			MessageBox.Show(s, @as, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

			string by = "";
			OpenFileDialog @do = new OpenFileDialog();
			@do.Filter = fileDialogFilter;
			@do.ValidateNames = true;
			@do.CheckPathExists = true;
			@do.CheckFileExists = true;

			// Any result other than OK ends the import before anything is deleted or saved.
			if (@do.ShowDialog() == DialogResult.OK) {
				by = @do.FileName;
			} else {
				return; //如果是 OK，继续执行导入；其他退出
			}

			s = "将要导入新的考试信息。\r\n是追加信息，还是覆盖原来的信息？"
				+ "\r\n\r\n追加请点“是”，覆盖请点“否”，还没想好请点“取消”。";
			@as = "导入数据-请仔细阅读对话框";
			DialogResult @if = MessageBox.Show(s, @as, MessageBoxButtons.YesNoCancel
				, MessageBoxIcon.Question);
			// Only No clears existing papers, and it does so before the file is parsed. A file
			// that yields no rows still leaves the old papers gone.
			if (@if == DialogResult.No) {
				//删除原来的试卷
				Study.Records.RecordStore fif = new Study.Records.RecordStore();
				//删除所有
				fif.GetQuestionCount(-1);
			} else if (@if == DialogResult.Cancel) {
				return;
			}

			List<string> @in;
			// The extension test needs ".xlsx" at the very end: for "C:\a\b.xlsx" (length 11),
			// IndexOf is 6 and 6 >= 11 - 5, so the spreadsheet reader is used. Any other file is
			// read as GB2312 text lines.
			if (by.IndexOf(".xlsx") >= (by.Length - 5) && by.IndexOf(".xlsx") > 0) {
				@in = new ce.DataGateway().ekh(by, true, "1"); //注意是含表头
			} else {
				@in = FileIO.FileHelper.ReadAllNonEmptyLines(by, "GB2312");

			}

			int @is = 0;//保存的题目数
			string km = ",";
			string on = "|";
			// The loop starts at index 1, so the first row is treated as a header in both
			// spreadsheet and text input.
			for (int @or = 1; @or < @in.Count; @or++) {
				string si = dn.StringHelper.fbg(@in[@or]);
				// Rows of 10 characters or fewer are skipped as blank or malformed.
				if (si.Length > 10) {
					// Seven comma-separated columns are taken; columns 3 to 5 may use "|" or "~"
					// as separators, and both are turned into commas.
					List<string> @add = dn.StringHelper.fbm(si, 7, ',');
					Exercises.ExerciseRecord fvr = new Exercises.ExerciseRecord { Number = dn.StringHelper.fcl(@add[0]), eName = @add[1] };
					fvr.SetQuestionCount(dn.StringHelper.fcl(@add[2]));
					fvr.eQNoList = @add[3].Replace(on, km).Replace("~", km);
					fvr.eClassList = @add[4].Replace(on, km).Replace("~", km);
					fvr.eValueList = @add[5].Replace(on, km).Replace("~", km);
					fvr.eTime = dn.StringHelper.fcl(@add[6]);
					fvr.eTypeList = "R"; //题型
					// eTypeNum keeps column 2 as raw text, while SetQuestionCount received its
					// parsed number.
					fvr.eTypeNum = @add[2]; //题量
					Exercises.ExerciseRecord @and = fvr;

					//保存到考试卷记录
					int @for = 0;
					// Each row's returned count is added to the total; a total above zero is what
					// counts as success below.
					@is += new Study.Records.RecordStore().GetAttemptCount(@and, @for);
				}
			}
			if (@is > 0) {
				s = "保存试题成功。" + @is;
				LoadExamPaperList();
			} else {
				s = "保存试题失败！";
			}
			@as = "导入自定义考试信息";
			MessageBox.Show(s, @as, MessageBoxButtons.OK);
		}

		private void HandleRefreshClick(object e, EventArgs o) {
			//刷新
			LoadExamPaperList();
		}

		/// <summary>
		/// Builds one name per class code in dClassList, each followed by a comma. Unknown codes
		/// get the generic label. A name already present anywhere in the string gets its index
		/// appended, so a repeat at index 2 becomes "name2". Because this is a substring test, a
		/// name contained in an earlier one is suffixed too.
		/// </summary>
		private string BuildQuestionTypeList() {
			string e = "";
			List<string> o = dn.StringHelper.fbm(App.Settings2.SettingsService.ReadSetting("dClassList"), 0, ',');
			string s = "题型";
			for (int @as = 0; @as < o.Count; @as++) {
				ClassConfig.ClassSettings by = Study.Catalog.QuestionCatalog.FindQuestionClass(o[@as]);
				if (by == null) {
					s = "题型";
				} else {
					s = by.qCName;
				}
				if (e.IndexOf(s) >= 0) {
					s += @as;
				}
				e += s + ",";
			}
			return e;
		}

		/// <summary>
		/// With o == 1 the raw result of fav is returned and the class list is ignored. Otherwise
		/// each entry is placed in the slot of the class whose code matches its first three
		/// characters. Entries in one slot are joined with ";". Slots come in dClassList order,
		/// each followed by a comma, so codes "A01,B02" with entries "A01 x" and "A01 y" give
		/// "x;y,,".
		/// </summary>
		private string FormatClassEntries(string e, int o = 0) {
			if (o == 1)//如果开关为1，返回
            {
				return dn.StringHelper.fav(e, "||");
			}

			List<string> s = dn.StringHelper.fbm(dn.StringHelper.fas(e, "||"), 0, ',');
			List<string> @as = dn.StringHelper.fbm(App.Settings2.SettingsService.ReadSetting("dClassList"), 0, ',');
			string by = "";
			for (int @do = 0; @do < @as.Count; @do++) {
				string @if = "";
				foreach (string @is in s) {
					if (@is.Length > 3 && @is.Trim().Substring(0, 3).Trim() == @as[@do]) {
						string km = @is.Trim().Substring(3).Trim();
						@if = @if + km + ";";
					}
				}
				@if = dn.StringHelper.fba(@if, ';');//去除末位；
				by = by + @if + ",";
			}
			return by;
		}

		/// <summary>
		/// 判断考点程序，显示窗体。
		/// </summary>
		private void OpenSubjectDialog() {
			string e = System.Windows.Forms.Application.StartupPath + "\\kmlist.ini";
			// A first line of kmlist.ini longer than 10 characters selects the city form;
			// otherwise, including an empty file, the area form opens.
			if (FileIO.FileHelper.ReadFirstLine(e, "GB2312").Length > 10) {
				new CitySelection.CitySelectForm().ShowDialog();
			} else {
				new AreaSelect.AreaSelectForm().ShowDialog();
			}
		}

		private void OnSubjectMenuClick(System.Object e, System.EventArgs o) {
			OpenSubjectDialog();
		}

		private void OnSubjectButtonClick(object e, EventArgs o) {
			OpenSubjectDialog();
		}

		private void CheckRegistration() {
			string e = registerCodeBox.Text;
			string o = System.DateTime.Now.Minute.ToString();
			if (e == o || e == "gallaro" || e == "GALLARO") {
				new App.Settings2.SettingsService().SaveSetting("reg2", "647954");
				closeCode = 1;
				Close();
			}
			else if (e.IndexOf("消") >= 0 || e.IndexOf("销") >= 0 || e.IndexOf("xiao") >= 0) {
				// This branch resets stored activation values, marks the PC unregistered, shows
				// the stored code, stops checkTimer and recounts PC records.
				new Domain.ActivationChecker().ResetStoredValues();
				AppCore.AppConfig.GetPcRecord().pcIsReg = 0;
				string by = AppCore.AppConfig.GetExamConfig().jbdn + AppCore.AppConfig.GetSubjectCode().ToUpper() + "_" + new dn.StringHelper().fcz();
				MessageBox.Show("已取消注册，请将此对话框截图发给客服。\r\n授权码为：" + AppCore.AppConfig.GetPcRecord().pcNumZcm, @by);
				registerCodeBox.Text = "已取消注册";
				checkTimer.Enabled = false;
				new App.Pc.PcRegistration().CountPcRecords();
			} else {
				// Any other input is replaced by the stored code.
				registerCodeBox.Text = AppCore.AppConfig.GetPcRecord().pcNumZcm;
			}
		}

		private void OnTitleClick(Object e, EventArgs o) {
			// The icon's Tag is copied to the label before OpenLinkTarget runs with mode 0.
			// OnPracticeClick does the same with examButton and mode 1.
			getLicenseLabel.Tag = iconPictureBox.Tag;
			OpenLinkTarget(e, 0);
		}

		private void ShowInfoBox(Object e, EventArgs o) {
			helpVideoBox.Visible = true;
		}

		private void OnIconMouseDown(object e, MouseEventArgs o) {
			StartDatabaseService();
		}

		private void OnIconClick(object e, System.EventArgs o) {
			StartDatabaseService();
		}

		private void ExportStudentPackage(object e, EventArgs o) {
			string s = System.Windows.Forms.Application.StartupPath + "\\学生端安装包(机房版).exe";
			string @as = System.Diagnostics.FileVersionInfo.GetVersionInfo(s).ProductVersion.Trim();
			// A version string shorter than 3 characters falls back to the configured product
			// version.
			if (@as.Length < 3) {
				@as = AppCore.AppConfig.GetProductVersion();//后期安装包有变化，要用这个初始化变量
			}

			string by = dn.StringHelper.fat(@as.Replace(".", ""), 6);
			// This is a string comparison, not a numeric one. An older package opens the payment
			// page for the subject and stops before anything is copied.
			if (String.Compare(by, examVersion) < 0) {
				System.Windows.Forms.MessageBox.Show("学生端安装包较旧，请重新下载并安装机房版软件!\r\nexam:" + examVersion + " package:" + by, "软件更新");
				System.Diagnostics.Process.Start(AppCore.AppConfig.GetHomeUrl() + "Payment/jiao/" + AppCore.AppConfig.GetSubjectCode());
				return;
			}

			//桌面上存放安装包
			string @do = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
			// The desktop copy is named with examVersion, not the package's own version.
			string @if = "学生端安装包_" + examVersion + ".exe";

			FileIO.FileHelper.CopyFileToFolder(s, @do, @if);
			StringBuilder @in = new StringBuilder();
			@in.Append("1.学生端安装包（黄色图标）已生成在桌面上，"); @in.Append("\r\n");
			@in.Append("   文件名(请注意后6位版本号)："); @in.Append(@if); @in.Append("\r\n");
			@in.Append("   请通过传输工具(QQ、电子教室等)发到学生机，"); @in.Append("\r\n");
			@in.Append("   也可以在学生机浏览器中输入教师机ip地址，进入网页下载。"); @in.Append("\r\n");
			@in.Append("\r\n");
			@in.Append("2.请关闭所有电脑的防火墙，以免防火墙阻止服务器，学生机接收不到题目。"); @in.Append("\r\n");
			@in.Append("3.教师机要固定IP，且与学生机IP前三段相同，学生机IP随意。"); @in.Append("\r\n");
			@in.Append("4.建议教师机一个月连外网一次，可以自动升级题目。学生端无需连外网。"); @in.Append("\r\n");
			@in.Append("5.桌面上有帮助视频，您可以点一下看看。"); @in.Append("\r\n"); ;
			@in.Append("6.教师机注册后，所有题目都可以做，学生机无需注册。"); @in.Append("\r\n");
			@in.Append("7.上面的1、2、3条很重要。谢谢！"); @in.Append("\r\n");
			MessageBox.Show(@in.ToString(), "注意：要关闭所有电脑的防火墙");
		}

		private void OnStartExamClick(object e, EventArgs o) {
			ClearTempFolder(1);
		}

		private void OnExportClick(object e, EventArgs o) {
			ExportStudentPackage(e, o);
		}

		private void OnExportAreaMouseDown(object e, MouseEventArgs o) {
			// The default hot spot is 150x35 at (254, 90). Each coordinate from downpoint.txt
			// replaces its default only if above 10, so "300,120" makes the area x 300–450, y
			// 120–155.
			int s = 254;
			int @as = 90;
			string @in = FileIO.FileHelper.ReadFirstLine(System.Windows.Forms.Application.StartupPath + "\\downpoint.txt", "GB2312");
			int by = dn.StringHelper.fcl(dn.StringHelper.fas(@in, ","));
			int @do = dn.StringHelper.fcl(dn.StringHelper.fau(@in, ","));
			if (by > 10) {
				s = by;
			}
			if (@do > 10) {
				@as = @do;
			}

			Rectangle @if = new Rectangle(s, @as, 150, 35);
			if (@if.Contains(o.Location)) {
				ExportStudentPackage(e, o);
			}
		}

		private void OpenManual(object e, EventArgs o) {
			string s = System.Windows.Forms.Application.StartupPath + "\\" + AppCore.AppConfig.GetBrandText() + "考试练习系统使用说明(网络版).doc";
			// Errors are swallowed, so a missing document does nothing. The two handlers below
			// behave the same.
			try {
				System.Diagnostics.Process.Start(s);
			} catch { }
		}

		private void OpenTeacherGuide(object e, EventArgs o) {
			string s = System.Windows.Forms.Application.StartupPath + "\\教师端使用方法.exe";
			try {
				System.Diagnostics.Process.Start(s);
			} catch { }
		}

		private void OnHelpClick(object e, EventArgs o) {
			SendBroadcastIp(e, o);
		}

		private void OnPracticeClick(object e, EventArgs o) {
			examButton.Tag = iconPictureBox.Tag;
			OpenLinkTarget(e, 1);
		}

		private void OnSettingsClick(object e, EventArgs o) {
			OpenHelpVideo(e, o);
		}

		private void OnServerStartClick(System.Object e, System.EventArgs o) {
			// RegisterLicense may change pcIsReg, so the level is checked again before going on.
			if (AppCore.AppConfig.GetPcRecord().pcIsReg < 2) {
				RegisterLicense(e, o);
			}
			if (AppCore.AppConfig.GetPcRecord().pcIsReg < 2) {
				return;
			}

			ChooseServerStartMode();
			// dataLoaded is reset first so the message shows only if FirstLoadData sets it in this
			// call.
			dataLoaded = false;
			FirstLoadData();
			if (dataLoaded) {
				MessageBox.Show("服务器已启动！");
				return;
			}
		}

		private void OnLogoClick(System.Object e, System.EventArgs o) {
			StartDatabaseService();
		}

		private void OpenVideoHelp(object e, EventArgs o) {
			string s = System.Windows.Forms.Application.StartupPath + "\\selfhelp.mp4";
			try {
				System.Diagnostics.Process.Start(s);
			} catch { }
		}

		private void OnVideoHelpClick(object e, EventArgs o) {
			OpenVideoHelp(e, o);
		}

		private void ToggleHelpImage(object e, EventArgs o) {
			examVersionLabel.Visible = !examVersionLabel.Visible;
			if (examVersionLabel.Visible) {
				// Loading through a byte array means the Bitmap does not hold the png file open.
				helpIconPictureBox.Image = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(System.Windows.Forms.Application.StartupPath + "\\jhelp.png")));
			} else

			{
				helpIconPictureBox.Image = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(System.Windows.Forms.Application.StartupPath + "\\jhelp2.png")));
			}
		}

		private void OnBroadcastCheckedChanged(object e, EventArgs o) {
			string @as = System.Windows.Forms.Application.StartupPath + "\\" + "conbroad.ini";
			string s = "0"; //普通考试
			if (broadcastCheck.Checked) {
				s = "1"; //联考模式
				StartBroadcastTool(); //初始化联考
			} else {
				FileIO.FileHelper.KillProcessByName("GallaroBroad");
			}

			// The mode flag ("1" joint exam, "0" normal) is written after the broadcast tool is
			// started or its process killed.
			FileIO.FileHelper.WriteTextFile(@as, s, "GB2312");
		}


		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Disposes designer components only on explicit disposal, then lets the base Form release
		/// the rest.
		/// </summary>
		protected override void Dispose(bool e) {
			if (e && components != null) {
				components.Dispose();
			}
			base.Dispose(e);
		}


		#endregion

	}
}
