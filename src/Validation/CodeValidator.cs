/*
 * Checks a six-letter code against one computed from the machine record and today's date. On a
 * match it applies server settings from the reply and warns when the expiry date is near.
 */
using System;
using System.Windows.Forms;

namespace Validation
{
    public class CodeValidator
    {
        /// <summary>
        /// 返回验证结果
        /// </summary>
        /// <param name="code"></param>
        /// <param name="resultInfo"></param>
        /// <returns>1-验证现在成功，0-验证失败</returns>
        public int Validate(string code, string resultInfo = "")
        {
            // Five characters are read from pcNo at indices 0, 2, 4, 6 and 8, so a shorter number
            // fails at once.
            if (AppCore.AppConfig.GetPcRecord().pcNo.Length < 9) { return 0; }
            string input = code.Trim().ToUpper();
            if (input.Length != 6) { return 0; }
            Domain.ActivationChecker checker = new Domain.ActivationChecker();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string ch;
            int n;

            for (n = 0; n < 9; n += 2)
            {
                ch = AppCore.AppConfig.GetPcRecord().pcNo.Substring(n, 1);
                if ("0123456789".IndexOf(ch) >= 0)
                {
                    // Digits map through GetCodeChar by their value and other characters are kept
                    // as they are; the sixth character comes from the day of the month.
                    sb.Append(this.GetCodeChar(Convert.ToInt32(ch)));
                }
                else
                {
                    sb.Append(ch);
                }
            }
            DateTime now = DateTime.Now;
            n = now.Day;

            sb.Append(this.GetCodeChar(n));

            if (sb.ToString() == input)
            {
                // A match sets pcIsReg to 5 even when the trial check below then returns 0.
                AppCore.AppConfig.GetPcRecord().pcIsReg = 5;
                checker.ApplyRemoteSettings(resultInfo);//解析特征码结果备用

                if (checker.ApplyTrialTime(resultInfo) == false)
                {
                    return 0;
                }

                if (resultInfo != "")
                {
                    String timeText = dn.StringHelper.Between(resultInfo.ToUpper(), "[TIME]", "[ENDTIME]");
                    if (timeText.Length > 10)
                    {

                        DateTime expiry = dn.StringHelper.ToDateTime(timeText);
                        TimeSpan remaining = expiry.Subtract(DateTime.Now);
                        // Warns when 30 or fewer whole days remain, including dates already past.
                        if (remaining.Days <= 30)
                        {
                            MessageBox.Show("本授权码还有" + remaining.Days + "天到期，请尽快续费！");
                        }

                    }

                }

                return 1;
            }
            else
            {
                AppCore.AppConfig.GetPcRecord().pcIsReg = 0; return 0;

            }
        }
        private string GetCodeChar(int index)
        {

            int i = index;
            // Indices outside 0 to 25 map like 1, so days 26 to 31 give the same character as day
            // 1.
            if (i > 25 || i < 0) { i = 1; }
            return "QWERTYUIOPASDFGHJKLMNBVCXZ".Substring(i, 1);

        }



    }
}
