/*
 * Edits two settings, the base path userSetPath and the drive letter userVisualPan. The
 * constructor reads both and reports virtual-drive mode when userVisualPan is non-empty, path mode
 * otherwise. btnOk_Click writes them back through SettingsService and also updates
 * AppConfig.userSetPath. An empty userVisualPan is how path mode is stored, which ties the
 * checkbox state to the saved value.
 */
namespace VirtualDriveSetup
{
    using App.Settings2;
    using AppCore;
    using dn;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class VirtualDriveForm : Form
    {
        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private ComboBox cmbDrive;
        private Label lblDrive;
        private CheckBox chkUseVirtualDrive;
        private TextBox txtPath;
        private Label lblPath;
        private Label lblNote;
        private Label lblCurVisual;

        public VirtualDriveForm()
        {
            this.InitializeComponent();
            string path = AppConfig.userSetPath;
            string str = SettingsService.ReadSetting("userVisualPan");
            // Only the first stored character is used, uppercased with a colon added, so "z"
            // becomes "Z:". Because cmbDrive is a DropDownList, setting Text selects an item only
            // when it matches one of K:, X:, Y: or Z:.
            if (str.Length >= 1)
            {
                str = str.Substring(0, 1).ToUpper();
                str = str + ":";
                this.lblCurVisual.Text = "当前已使用虚拟盘符 " + str;
                this.cmbDrive.Text = str;
                this.chkUseVirtualDrive.Checked = true;
            }
            else
            {
                this.lblCurVisual.Text = "当前使用具体路径 " + path;
                this.chkUseVirtualDrive.Checked = false;
            }
            this.txtPath.Text = AppConfig.userSetPath;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // fba is given the text box contents and '\\'. If its result is blank after trimming,
            // userDefaultPath is used instead.
            AppConfig.userSetPath = StringHelper.fba(this.txtPath.Text, '\\');
            if (AppConfig.userSetPath.Trim() == "")
            {
                AppConfig.userSetPath = AppConfig.userDefaultPath;
            }
            // Backslashes are stored as forward slashes, so a\b becomes a/b. Each value is written
            // once with SaveSetting and again with SaveSettingToAllStores.
            new SettingsService().SaveSetting("userSetPath", AppConfig.userSetPath.Replace(@"\", "/"));
            new SettingsService().SaveSettingToAllStores("userSetPath", AppConfig.userSetPath.Replace(@"\", "/"));
            string str = this.cmbDrive.Text.Trim();
            // Unchecked saves an empty drive, which the constructor later reads as path mode.
            // Checked saves the trimmed combo text, which is empty if no drive was selected.
            if (this.chkUseVirtualDrive.Checked)
            {
                new SettingsService().SaveSetting("userVisualPan", str);
                new SettingsService().SaveSettingToAllStores("userVisualPan", str);
            }
            else
            {
                new SettingsService().SaveSetting("userVisualPan", "");
                new SettingsService().SaveSettingToAllStores("userVisualPan", "");
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.cmbDrive = new ComboBox();
            this.lblDrive = new Label();
            this.chkUseVirtualDrive = new CheckBox();
            this.txtPath = new TextBox();
            this.lblPath = new Label();
            this.lblNote = new Label();
            this.lblCurVisual = new Label();
            base.SuspendLayout();
            this.btnOk.Location = new System.Drawing.Point(0x91, 0xde);
            this.btnOk.Name = "button1";
            this.btnOk.Size = new System.Drawing.Size(0x5d, 0x1d);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(0x101, 0xde);
            this.btnCancel.Name = "button2";
            this.btnCancel.Size = new System.Drawing.Size(0x5d, 0x1d);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.cmbDrive.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDrive.FormattingEnabled = true;
            this.cmbDrive.Items.AddRange(new object[] { "K:", "X:", "Y:", "Z:" });
            this.cmbDrive.Location = new System.Drawing.Point(90, 0x8f);
            this.cmbDrive.Name = "comboBox1";
            this.cmbDrive.Size = new System.Drawing.Size(0x52, 20);
            this.cmbDrive.TabIndex = 5;
            this.lblDrive.AutoSize = true;
            this.lblDrive.Location = new System.Drawing.Point(0x2f, 0x92);
            this.lblDrive.Name = "label1";
            this.lblDrive.Size = new System.Drawing.Size(0x29, 12);
            this.lblDrive.TabIndex = 4;
            this.lblDrive.Text = "盘符：";
            this.chkUseVirtualDrive.AutoSize = true;
            this.chkUseVirtualDrive.Location = new System.Drawing.Point(0x31, 0x6f);
            this.chkUseVirtualDrive.Name = "checkBox1";
            this.chkUseVirtualDrive.Size = new System.Drawing.Size(0x60, 0x10);
            this.chkUseVirtualDrive.TabIndex = 3;
            this.chkUseVirtualDrive.Text = "使用虚拟盘符";
            this.chkUseVirtualDrive.UseVisualStyleBackColor = true;
            this.txtPath.Location = new System.Drawing.Point(0x2f, 60);
            this.txtPath.Name = "textBox1";
            this.txtPath.Size = new System.Drawing.Size(0x12f, 0x15);
            this.txtPath.TabIndex = 6;
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(0x2d, 0x1d);
            this.lblPath.Name = "label2";
            this.lblPath.Size = new System.Drawing.Size(0x35, 12);
            this.lblPath.TabIndex = 7;
            this.lblPath.Text = "原始路径";
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(12, 190);
            this.lblNote.Name = "label3";
            this.lblNote.Size = new System.Drawing.Size(0x191, 12);
            this.lblNote.TabIndex = 8;
            this.lblNote.Text = "注意：原始路径尽量在 C:\\itexam\\...下，并且确保考生虚拟盘设置成功。";
            this.lblCurVisual.AutoSize = true;
            this.lblCurVisual.Location = new System.Drawing.Point(0xba, 0x6f);
            this.lblCurVisual.Name = "lblCurVisual";
            this.lblCurVisual.Size = new System.Drawing.Size(0x1d, 12);
            this.lblCurVisual.TabIndex = 9;
            this.lblCurVisual.Text = "虚拟";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1a5, 0x107);
            base.Controls.Add(this.lblCurVisual);
            base.Controls.Add(this.lblNote);
            base.Controls.Add(this.lblPath);
            base.Controls.Add(this.txtPath);
            base.Controls.Add(this.cmbDrive);
            base.Controls.Add(this.lblDrive);
            base.Controls.Add(this.chkUseVirtualDrive);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Name = "FrmSetVisual";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置虚拟盘";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
