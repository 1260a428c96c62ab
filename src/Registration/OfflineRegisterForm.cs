/*
 * Offline registration dialog. The constructor builds a QR code from the PC record and shows it;
 * the user scans it and types back a letter code. The flow depends on pcIsReg. At zero or below,
 * the "reg/meg" URL is used and a 29-letter registration code is asked for. Above zero, the
 * "reg/chck" URL is used and a 6-letter check code is asked for. A successful registration exits
 * the process so the license takes effect on restart. The link label switches to online
 * registration instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AppCore;
using App.Barcodes;
using FileIO;
using dn;
using Domain;
using AppFiles;
using Registration2;
using Validation;

namespace Registration
{
    public partial class OfflineRegisterForm : Form
    {
        public OfflineRegisterForm()
        {
            InitializeComponent();
            // Replaces the designer texts with multi-line versions after InitializeComponent has
            // created the labels.
            label2.Text = "手机扫上面的二维码后输入就行，\r\n\r\n这是正常情况，不要害怕，不是付款";
            label5.Text = "扫上面的二维码获取字母码。\r\n\r\n抖音、浏览器、爱奇艺、微信、QQ等，大部分APP\r\n都有扫码功能，扫码并不是付款。";
            label3.Text = "← 扫一扫\r\n\r\n（不是付款）";
            Icon = AppConfig.GetIcon();
            // The title takes two characters from index 4 and one from index 8 of the product
            // version, plus the build tag.
            this.Text = AppConfig.GetExamConfig().verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + StringHelper.SafeSubstring(AppConfig.GetProductVersion(), 4, 2) + StringHelper.SafeSubstring(AppConfig.GetProductVersion(), 8, 1) + ")_" + new StringHelper().GetBuildTag();
            ShowQrCode();
        }

        private void ShowQrCode()
        {
            string url = "";
            string regUrl = AppConfig.GetRegistrationUrl();
            // An odd count from ReadUTimes switches to the alternate registration URL, so
            // successive counts alternate between the two hosts.
            if (new AppFilePaths().ReadUTimes() % 2 == 1)
            {
                regUrl = AppConfig.GetAltRegistrationUrl();
            }

            // The MAC part is cut to 12 characters and added to both URL forms.
            string verPart = "&dver=" + StringHelper.SafeSubstring(AppConfig.GetProductVersion(), 4, 2) + StringHelper.SafeSubstring(AppConfig.GetProductVersion(), 8, 1) + StringHelper.LimitLength(AppConfig.GetPcRecord().pcMac, 12);
            if (AppConfig.GetPcRecord().pcIsReg <= 0)
            {
                url = regUrl + "reg/meg?ms=" + AppConfig.GetPcRecord().pcJqm.Replace("-", "") + AppConfig.GetPcRecord().pcNumZcm + AppConfig.GetPcRecord().pcMemo + AppConfig.GetExamConfig().km;
                lblZmZcmInfo.Text = "输入29位字母码：";
                btnZmReg.Text = "注册";
                txtZmZcm.Size = new Size(340, 23);
            }
            else
            {
                // Needs pcNo of at least 10 characters and a non-empty pcNumZcm. Substring throws
                // otherwise.
                url = regUrl + "reg/chck?ms=" + AppConfig.GetPcRecord().pcNumZcm + AppConfig.GetPcRecord().pcJqm.Replace("-", "") + AppConfig.GetPcRecord().pcNo.Substring(0, 10);
                // pcMemo is appended only when the numeric code starts with "7".
                if (AppConfig.GetPcRecord().pcNumZcm.Substring(0, 1) == "7")
                {
                    url += AppConfig.GetPcRecord().pcMemo;
                }
                lblZmZcmInfo.Text = "输入6位字母码：";
                btnZmReg.Text = "验证";
                txtZmZcm.Size = new Size(110, 23);
            }

            // The random code goes last, after the version part.
            url = url + verPart + "&r=" + new StringHelper().GetRandomCode();
            picWeiXin.Image = new BarcodeHelper().CreateQrCode(url, 250);
            txtZmZcm.Focus();
            FileHelper.CloseWindowByTitle("在线注册_");
        }

        private void btnZmReg_Click(object sender, EventArgs e)
        {
            string caption = "字母注册码注册";
            string code = StringHelper.RemoveSpaces(txtZmZcm.Text);
            code = StringHelper.NormalizeLetters(code);
            // This check-code branch has two outcomes. Failed validation ends the process. Success
            // sets pcIsReg to 2, saves the code and closes only the dialog.
            if (AppConfig.GetPcRecord().pcIsReg > 0)
            {
                if (new CodeValidator().Validate(code, "") == 0)
                {
                    MessageBox.Show("没有手动验证通过！请重新注册！", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Environment.Exit(0);
                    return;
                }
                MessageBox.Show("zmzcm已验证成功！", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AppConfig.GetPcRecord().pcIsReg = 2;
                new ActivationChecker().SaveSchoolCode(code);
                Close();
                return;
            }

            ActivationChecker checker = new ActivationChecker();
            // Two checks run in order: the code's own format, then its pairing with pcJqm. ERR13
            // and ERR12 tell which of the two failed.
            if (checker.IsValidLetterCode(code))
            {
                if (checker.IsValidCodePair(AppConfig.GetPcRecord().pcJqm, code))
                {
                    string regCode = StringHelper.RemoveSpaces(code);
                    checker.ReportLicenseMismatch(regCode, "");
                    checker.ExportLicenseFile(AppConfig.GetPcRecord().pcNumZcm);
                    // The code is logged to the same file name on drives D and C before the exit.
                    FileHelper.WriteLog("d:\\字母注册码.txt", "", regCode, "", "");
                    FileHelper.WriteLog("C:\\字母注册码.txt", "", regCode, "", "");
                    MessageBox.Show("字母注册码成功写入，请重启本软件后生效。", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Environment.Exit(0);
                    return;
                }
                MessageBox.Show("ERR12,字母注册码不正确，请仔细输入本次扫码生成的注册码。或者看一下灰字部分", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show("ERR13,字母注册码不正确，请仔细认真、仔细认真、仔细认真检查后重新输入。", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void txtZmZcm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters, space and backspace get through. Space is allowed here because
            // RemoveSpaces strips it on submit.
            if (e.KeyChar != ' ' && e.KeyChar != '\b' && !char.IsLetter(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            // Only ASCII a–z are uppercased; other letters pass through as typed.
            if (e.KeyChar >= 'a' && e.KeyChar <= 'z')
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lblOnlineReg_Click(object sender, EventArgs e)
        {
            // Writes "1" to the on/offline file before showing the online form, and closes this
            // dialog only after that modal form returns.
            FileHelper.WriteTextFile(new AppFilePaths().GetOnOfflinePath(), "1", "GB2312");
            RegistrationForm form = new RegistrationForm();
            form.ShowDialog();
            Close();
        }
    }
}
