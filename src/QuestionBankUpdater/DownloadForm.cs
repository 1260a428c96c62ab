/*
 * When any configured question class lacks its archive, the code fetches a base download address,
 * then downloads, unpacks and copies class zips into their data folders, and finally refreshes
 * system file lists. Loading the form enables a 300 ms timer. The timer's first tick starts
 * DownloadAll on a background thread and turns the timer off, while Retry runs DownloadAll
 * directly. Label and progress-bar changes from the worker go through UpdateUi. Between passes,
 * the cached address in zipdata.ico and the tmp folder under the startup path are reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using dn;
using Timer = System.Windows.Forms.Timer;

namespace QuestionBankUpdater
{
	public class DownloadForm : Form
	{
		private IContainer components;

		private Button okButton;

		private Label statusLabel;

		private ProgressBar progressBar;

		private Timer startTimer;

		private Button retryButton;

		private Button closeButton;
		/// <summary>
		/// The OK button stays disabled until a pass finishes, and the progress bar is shown only
		/// while a zip is being fetched.
		/// </summary>
		public DownloadForm()
		{
			InitializeComponent();
			base.Icon = AppCore.AppConfig.GetIcon();
			progressBar.Visible = false;
			okButton.Enabled = false;
		}
		private void OnOkClick(object sender, EventArgs e)
		{
			Close();
		}
		private void OnFormLoad(object sender, EventArgs e)
		{
			startTimer.Enabled = true;
		}
		private void DownloadAll()
		{
			// The timer is switched off first so that a pending tick cannot start a second pass.
			startTimer.Enabled = false;
			int missingCount = 0;
			foreach (ClassConfig.ClassSettings settings in AppCore.AppConfig.GetQuestionClasses())
			{
				if (!System.IO.File.Exists(ExamFiles.ExamFilePaths.BuildArchivePath(settings.qClass + "035", settings.qClass)))
				{
					missingCount++;
				}
			}
			// When every class archive already exists, the form closes without touching the
			// network.
			if (missingCount == 0)
			{
				Close();
				return;
			}
			FileIO.FileHelper.SetAccessState(1);
			string tempDir = Application.StartupPath + "\\tmp\\qclass\\";
			string logPath = tempDir + "dlog.txt";
			FileIO.FileHelper.EnsureDirectory(tempDir);
			int downloadedCount = 0;
			int classCount = AppCore.AppConfig.GetQuestionClasses().Count;
			// The first line of this file is the fallback base address, used when a fresh download
			// lacks the marker text.
			string cachePath = Application.StartupPath + "\\zipdata.ico";
			string baseUrl = FileIO.FileHelper.ReadFirstLine(cachePath, "GB2312");
			Random random = new Random(DateTime.Now.Millisecond);
			// Next(2, 10023) yields 2 to 10022, and an odd pick such as 7 switches the list to the
			// alternate resource URL.
			int pick = random.Next(2, 10023);
			string listUrl = AppCore.AppConfig.GetResourceUrl() + "zipdata.txt";
			if (pick % 2 == 1)
			{
				listUrl = AppCore.AppConfig.GetAltResourceUrl() + "zipdata.txt";
			}
			string downloadedText = FileIO.FileHelper.DownloadText(listUrl, "GB2312");
			Thread.Sleep(500);
			FileIO.FileHelper.WriteLog(logPath, "uri:", listUrl, "", "");
			if (downloadedText.IndexOf("sydalin") >= 0)
			{
				baseUrl = downloadedText;
				FileIO.FileHelper.WriteTextFile(cachePath, downloadedText, "GB2312");
			}
			// One extra download is made only when the address is shorter than ten characters, and
			// the marker check below applies to whichever text was fetched last.
			if (baseUrl.Length < 10)
			{
				downloadedText = FileIO.FileHelper.DownloadText(listUrl, "GB2312");
				Thread.Sleep(500);
			}
			if (downloadedText.IndexOf("sydalin") >= 0)
			{
				baseUrl = downloadedText;
				FileIO.FileHelper.WriteTextFile(cachePath, downloadedText, "GB2312");
			}
			baseUrl = StringHelper.faz(baseUrl, "[", "]");
			FileIO.FileHelper.WriteLog(logPath, "purl:", baseUrl, "", "");
			// With no usable address, the method returns and leaves the form open for Retry or
			// Close.
			if (baseUrl.Length < 10)
			{
				MessageBox.Show("网络延迟，请点“重试”或“关闭”！");
				return;
			}
			foreach (ClassConfig.ClassSettings settings2 in AppCore.AppConfig.GetQuestionClasses())
			{
				string archivePath = ExamFiles.ExamFilePaths.BuildArchivePath(settings2.qClass + "035", settings2.qClass);
				string zipUrl = baseUrl + settings2.qClass + ".zip";
				string zipPath = Application.StartupPath + "\\tmp\\" + settings2.qClass + ".zip";
				int zipAge = new FileIO.FileHelper().GetFileAge(zipPath, 0);
				// A zip is fetched only when all of these hold: the class has three characters,
				// its archive is missing, its zip age exceeds 259200, its name starts with neither
				// B nor C, and GetMaxAttempts is above one.
				if (settings2.qClass.Length == 3 && !System.IO.File.Exists(archivePath) && zipAge > 259200 && settings2.qClass.Substring(0, 1) != "B" && settings2.qClass.Substring(0, 1) != "C" && settings2.GetMaxAttempts() > 1)
				{
					UpdateUi(delegate
					{
						statusLabel.Text = string.Concat(new object[]
						{
							"正在下载",
							settings2.qCName,
							"试题。共",
							classCount + 1,
							"个，这是第",
							Math.Min(downloadedCount + 1, classCount + 1),
							"个，请稍安勿躁..."
						});
						progressBar.Visible = true;
					});
					FileIO.FileHelper.WriteLog(logPath, settings2.qClass, zipUrl, "", "");
					FileIO.FileHelper.WriteLog(logPath, settings2.qClass, zipPath, "", "");
					// Each fetched class adds DownloadFile's return value plus one more, and this
					// total decides whether the completion message appears.
					downloadedCount += new FileIO.FileHelper().DownloadFile(zipUrl, zipPath, progressBar);
					UpdateUi(delegate
					{
						progressBar.Visible = false;
					});
					downloadedCount++;
				}
				zipAge = new FileIO.FileHelper().GetFileAge(zipPath, 0);
				// Extraction depends on the zip age read after any download, so a zip is unpacked
				// and copied only when GetFileAge reports less than 108000.
				if (zipAge < 108000)
				{
					UpdateUi(delegate
					{
						statusLabel.Text = "正在解压" + settings2.qCName + "试题，请稍安勿躁...";
					});
					string extractDir = tempDir + settings2.qClass;
					new FileIO.FileHelper().ExtractZip(zipPath, extractDir);
					string dataFolder = ExamFiles.ExamFilePaths.GetDataFolder(settings2.qClass);
					FileIO.FileHelper.CopyDirectoryTree(extractDir, dataFolder);
				}
			}
			// The sysdll1 list is re-synced when the stored MD5 for this entry differs from the
			// configured help text.
			string storedMd5 = FileSync.FileDownloader.GetFileMd5FromDb("zalnevik.exe", "sysdll1");
			if (AppCore.AppConfig.GetHelpText() != storedMd5)
			{
				new FileSync.FileDownloader().initMd5FileXml("sysdll1");
				new FileSync.FileDownloader().downFileList("sysdll1", 1);
			}
			if (downloadedCount >= 1)
			{
				MessageBox.Show("题库文件已经下载完成。", "downfile~" + downloadedCount + "~" + classCount);
			}
			// The sysdll list update runs on its own background thread, so closing the form does
			// not wait for it.
			new Thread(new ThreadStart(UpdateSystemFiles))
			{
				IsBackground = true
			}.Start();
			startTimer.Enabled = false;
			okButton.Enabled = true;
			Close();
		}
		// 在界面线程上更新窗口；下载中窗口已关闭时不再更新
		private void UpdateUi(MethodInvoker update)
		{
			try
			{
				Invoke(update);
			}
			catch (InvalidOperationException)
			{
			}
		}
		private void UpdateSystemFiles()
		{
			new FileSync.FileDownloader().downFileList("sysdll", 1);
		}
		private void OnTimerTick(object sender, EventArgs e)
		{
			// Because the work runs off the UI thread, DownloadAll must update its controls
			// through UpdateUi.
			Thread thread = new Thread(new ThreadStart(DownloadAll));
			thread.IsBackground = true;
			thread.Start();
			startTimer.Enabled = false;
		}
		private void OnCloseClick(object sender, EventArgs e)
		{
			startTimer.Enabled = false;
			Close();
		}
		private void OnRetryClick(object sender, EventArgs e)
		{
			// Retry repeats the whole pass on the calling thread instead of going through the
			// timer.
			DownloadAll();
			startTimer.Enabled = false;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			this.okButton = new Button();
			this.statusLabel = new Label();
			this.progressBar = new ProgressBar();
			this.startTimer = new Timer(this.components);
			this.retryButton = new Button();
			this.closeButton = new Button();
			base.SuspendLayout();
			this.okButton.Enabled = false;
			this.okButton.Location = new Point(399, 201);
			this.okButton.Name = "button1";
			this.okButton.Size = new Size(151, 41);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "确定";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(OnOkClick);
			this.statusLabel.AutoSize = true;
			this.statusLabel.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.statusLabel.Location = new Point(40, 56);
			this.statusLabel.Name = "label1";
			this.statusLabel.Size = new Size(160, 16);
			this.statusLabel.TabIndex = 1;
			this.statusLabel.Text = "正在下载，请稍候...";
			this.progressBar.Location = new Point(43, 124);
			this.progressBar.Name = "progressBar1";
			this.progressBar.Size = new Size(508, 23);
			this.progressBar.TabIndex = 2;
			this.startTimer.Interval = 300;
			this.startTimer.Tick += new EventHandler(OnTimerTick);
			this.retryButton.ForeColor = SystemColors.ControlDark;
			this.retryButton.Location = new Point(49, 201);
			this.retryButton.Name = "btnReTry";
			this.retryButton.Size = new Size(151, 41);
			this.retryButton.TabIndex = 3;
			this.retryButton.Text = "重试";
			this.retryButton.UseVisualStyleBackColor = true;
			this.retryButton.Click += new EventHandler(OnRetryClick);
			this.closeButton.ForeColor = SystemColors.ControlDark;
			this.closeButton.Location = new Point(224, 201);
			this.closeButton.Name = "btnClose";
			this.closeButton.Size = new Size(151, 41);
			this.closeButton.TabIndex = 4;
			this.closeButton.Text = "关闭";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new EventHandler(OnCloseClick);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(606, 272);
			base.Controls.Add(this.closeButton);
			base.Controls.Add(this.retryButton);
			base.Controls.Add(this.progressBar);
			base.Controls.Add(this.statusLabel);
			base.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "FrmCovDownAllData";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "下载最新数据";
			base.Load += new EventHandler(OnFormLoad);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
