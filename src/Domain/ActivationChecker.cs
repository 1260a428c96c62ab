/*
 * Validates and stores the application's licence data. Two serial formats are checked. One is a
 * 23-digit code, tested by a digit sum and four near-equality relations. The other is a
 * 29-character letter code: its letters map to 0–25 through the keyboard-order table in
 * GetLetterIndex and must match four check letters, and IsValidCodePair also ties such a code to a
 * second string. Values live in numbered slots ("80"–"98"). setRegAll writes a slot to the
 * settings service, a current-user registry value and a per-slot text file. getKey1Jm reads a slot
 * back from the registry, then the file, then the settings, treating any "BBBB" run as missing.
 * The timestamp checks compare stored and server times with the clock, and when one is off by more
 * than 86400 seconds they clear pcIsReg and write a fixed marker through ReportLicenseMismatch.
 */
using System;
using System.Text;
using System.Windows.Forms;
using dn;
using cc;
using FileIO;
using AppCore;
using AppFiles;
using ExamFiles;
using App.Registry;
using App.Settings2;
using App.Exam3;
using App.Pc;

namespace Domain
{
	/// <summary>
	/// 全局函数 得到注册信息
    /// </summary>
	public class ActivationChecker
	{
        /// <summary>
        /// 得到注册信息
        /// 返回值类型 0： 未注册 1 数字注册码有效  2 字母注册码有效
        /// </summary>
        /// <param name="strNumZcm">序列号</param>
        /// <returns></returns>
        public int CheckActivationCode(string strNumZcm)
        {
            // Routing depends only on whether strTestNumInto accepts the input. Anything it
            // rejects is tried as a letter code, so 1 and 2 say which format matched and 0 means
            // neither did.
            if (CodeValidator.strTestNumInto(strNumZcm))
            {
                // The digit sets allowed at chosen positions come from the exam configuration
                // rather than the defaults.
                string key1 = AppConfig.GetExamConfig().reg1;
                string key6 = AppConfig.GetExamConfig().reg6;
                string key13 = AppConfig.GetExamConfig().reg13;

                if (IsValidDigitCode(strNumZcm, key1, key6, key13))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (IsValidLetterCode(strNumZcm))
                {
                    return 2;
                }
                else
                {
                    return 0;
                }
            }
        }
		/// <summary>
		/// 检测注册码是否有效
		/// 返回值类型 标识 false： 未注册 true 已注册
		/// </summary>
		public bool IsValidDigitCode(string strNumSn, string key1 = "0123456789", string key6 = "0123456789", string key13 = "0123456789")
		{
			string strNumSn2 = strNumSn.Trim();
			// Length is checked twice: once on the trimmed input, and again after regNumIntDo
			// strips non-digits. A 23-character string that contains dashes or letters therefore
			// fails the second test.
			if (strNumSn2.Length != 23)
			{
				return false;
			}
			strNumSn2 = regNumIntDo(strNumSn2);
			if (strNumSn2.Length != 23)
			{
				return false;
			}

			// Digit 0 must appear in key1 and digit 12 in key13. With the default sets, any digit
			// passes.
			if (key1.IndexOf(strNumSn2[0]) < 0)
			{
				return false;
			}

			if (key13.IndexOf(strNumSn2[12]) < 0)
			{
				return false;
			}

			int[] numList = new int[23];
			int numAdd = 0;
			for (int i = 0; i < 23; i++)
			{
				// Subtracting the code of '0' turns each character into its digit value, 0–9.
				numList[i] = (Convert.ToInt16(strNumSn2[i]) - Convert.ToInt16('0'));
				numAdd += numList[i];
			}
			// The sum of all 23 digits minus twice the last one equals the sum of the first 22
			// minus the last. That must be a multiple of 10. For example, if the first 22 digits
			// sum to 47, the last digit must be 7.
			if ((numAdd - (2 * numList[22])) % 10 != 0)
			{
				return false;
			}

			// Reads digits 7–8 as a = d7 + d8/10 and digits 9–10 as b = d9 + d10/10. This line
			// requires 9a + (d3 − d5)·b to be within 1.0 of 9·d3. The next line applies the
			// mirrored relation with d4, d6 and a and b swapped. Example: with d3 = d5 = 2 the
			// first test reduces to |9a − 18| ≤ 1, so a must lie within 1/9 of 2.0.
			if (Math.Abs(9.0 * (numList[7] + numList[8] * 0.1) + (numList[3] - numList[5]) * (numList[9] + numList[10] * 0.1) - 9.0 * numList[3]) > 1.0 )
			{
				return false;
			}
			if (Math.Abs(9.0 * (numList[9] + numList[10] * 0.1) + (numList[4] - numList[6]) * (numList[7] + numList[8] * 0.1) - 9.0 * numList[4]) > 1.0 )
			{
				return false;
			}

			// Applies the same pair of relations to the second half. Digits 15–16 and 17–18 form
			// the decimals, and d11/d13 and d12/d14 are the coefficients.
			if (Math.Abs(9.0 * (numList[15] + numList[16] * 0.1) + (numList[11] - numList[13]) * (numList[17] + numList[18] * 0.1) - 9.0 * numList[11]) > 1.0 )
			{
				return false;
			}
			if (Math.Abs(9.0 * (numList[17] + numList[18] * 0.1) + (numList[12] - numList[14]) * (numList[15] + numList[16] * 0.1) - 9.0 * numList[12]) > 1.0 )
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// 检测注册码是否有效
		/// 29位的校验方式
		/// </summary>
		public bool IsValidLetterCode(string strNumSn)
		{
			// Uppercasing first lets lowercase input pass. The 29 characters are five groups of
			// five, each of the first four followed by one check character.
			string strNumSn2 = strNumSn.Trim().ToUpper();
			if (strNumSn2.Length != 29)
			{
				return false;
			}

			strNumSn2 = StringHelper.strGetCharNum(strNumSn2);

			// The length must still be 29 after StringHelper.strGetCharNum, so any character it
			// drops makes the code fail.
			if (strNumSn2.Length != 29)
			{
				return false;
			}

			int[] numList = new int[29];
			// i + i/5 skips every sixth character. i = 0..4 reads positions 0..4, i = 5..9 reads
			// 6..10, and so on up to position 28. That leaves positions 5, 11, 17 and 23 for the
			// check letters.
			for (int i = 0; i < 25; i++)
			{
				int numAdd = i / 5;
				numList[i] = this.GetLetterIndex(strNumSn2[i + numAdd]);
			}
			// The first letters of the five groups are summed modulo 26 and must equal the letter
			// at position 5. Example: indices 1, 2, 3, 4, 5 sum to 15, so position 5 must be the
			// table letter with index 15.
			numList[25] = numList[0] + numList[5] + numList[10] + numList[15] + numList[20];
			if (numList[25] % 26 != this.GetLetterIndex(strNumSn2[5]))
			{
				return false;
			}
			// The other three checks weight the second letters by 3..7, a mix of third and fourth
			// letters, and the fifth letters by 2..6, then compare with positions 11, 17 and 23.
			// These are the formulas BuildLetterCode uses to produce those letters.
			numList[26] = numList[1] * 3 + numList[6] * 4 + numList[11] * 5 + numList[16] * 6 + numList[21] * 7;
			if (numList[26] % 26 != this.GetLetterIndex(strNumSn2[11]))
			{
				return false;
			}
			numList[27] = numList[2] * 3 + numList[7] * 4 + numList[12] + numList[17] + numList[22] + numList[3] * 5 + numList[8] * 6 + numList[18] * 7;
			if (numList[27] % 26 != this.GetLetterIndex(strNumSn2[17]))
			{
				return false;
			}
			numList[28] = numList[4] * 2 + numList[9] * 3 + numList[14] * 4 + numList[19] * 5 + numList[24] * 6;
			if (numList[28] % 26 != this.GetLetterIndex(strNumSn2[23]))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 按指定信息检测注册码是否有效
		/// </summary>
		public bool IsValidCodePair(string strBk, string strNumSn)
		{
			string strNumSn2 = strNumSn.Trim().ToUpper();		// 29位序列号
			// The serial must pass the standalone letter check before any of the pairing tests
			// run.
			if (!this.IsValidLetterCode(strNumSn2)) // 先检测序列号是否正确
			{
				return false;
			}

			// strBk is padded with 'A's before going to strAddChar2 with 29, so missing characters
			// read as 'A', which is index 10 in the table.
			string strBk2 = StringHelper.strAddChar2(strBk.Trim().ToUpper() + "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAA", 29);
			int[] numList = new int[25];
			int[] numBk = new int[25];
			for (int i = 0; i < 25; i++)
			{
				int numAdd = i / 5;
				numList[i] = this.GetLetterIndex(strNumSn2[i + numAdd]);
				numBk[i] = this.GetLetterIndex(strBk2[i + numAdd]);
			}

			// % 24 + 1 keeps numInfoOne in 1..24. For example, numBk[2] = 25 gives 2.
			int numInfoOne = numBk[2] % 24 + 1;
			int numInfoTwo = numBk[3];
			int numInfoThr = numBk[5];
			int numInfoFou = numBk[8];
			// Three serial letters are combined as a pseudo-decimal; indices 3, 4 and 5 give 3.45.
			// The two tests that follow require these values to satisfy two linear relations with
			// the info values, each within 0.65.
			double numOne = numList[0] * 1.0 + numList[1] * 0.1 + numList[8] * 0.01;
			double numTwo = numList[3] * 1.0 + numList[5] * 0.1 + numList[7] * 0.01;
			if (Math.Abs(25 * numOne + (numInfoOne - numInfoThr) * numTwo - 25 * numInfoOne) > 0.65)
			{
				return false;
			}
			if (Math.Abs(25 * numTwo + (numInfoTwo - numInfoFou) * numOne - 25 * numInfoTwo) > 0.65)
			{
				return false;
			}

			// Each of these checks ties one serial letter to a formula of info letters. In C#, %
			// keeps the sign of the left operand, but zero stays zero, so a difference of −26
			// passes and −3 fails.
			if ((numBk[0] * numBk[1] + 3 - numList[2]) % 26 != 0)
			{
				return false;
			}
			if ((2 * numBk[4] + 3 * numBk[6] - numList[4]) % 26 != 0)
			{
				return false;
			}
			if ((numBk[7] + 5 * numBk[9] + 4 - numList[6]) % 26 != 0)
			{
				return false;
			}
			if ((numList[7] + 4 * numList[8] - numList[9]) % 26 != 0)
			{
				return false;
			}

			// The second block repeats the same structure on serial letters 10–19, with different
			// info positions and weights.
			numInfoOne = numBk[15] % 24 + 1;
			numInfoTwo = numBk[13];
			numInfoThr = numBk[11];
			numInfoFou = numBk[18];
			numOne = numList[10] * 1.0 + numList[11] * 0.1 + numList[18] * 0.01;
			numTwo = numList[13] * 1.0 + numList[15] * 0.1 + numList[17] * 0.01;
			if (Math.Abs(25 * numOne + (numInfoOne - numInfoThr) * numTwo - 25 * numInfoOne) > 0.65)
			{
				return false;
			}
			if (Math.Abs(25 * numTwo + (numInfoTwo - numInfoFou) * numOne - 25 * numInfoTwo) > 0.65)
			{
				return false;
			}
			if ((numBk[10] * numBk[12] + 3 - numList[12]) % 26 != 0)
			{
				return false;
			}
			if ((3 * numBk[14] + 2 * numBk[16] - numList[14]) % 26 != 0)
			{
				return false;
			}
			if ((numBk[17] + 4 * numBk[19] + 4 - numList[16]) % 26 != 0)
			{
				return false;
			}
			if ((2 * numList[17] + 3 * numList[18] - numList[19]) % 26 != 0)
			{
				return false;
			}

			// The last five checks cover serial letters 20–24. Two depend only on info letters
			// 20–24, two on serial letters 17/18 and 7/8, and the last on info letters 0, 5, 10,
			// 15 and 20.
			if ((numBk[20] + numBk[21] + numBk[22] * 3 + numBk[23] + numBk[24] * 2 - numList[20]) % 26 != 0)
			{
				return false;
			}
			if ((numBk[20] * numBk[21] + numBk[22] * 4 + numBk[23] * 3 + numBk[24] * 2 - numList[21]) % 26 != 0)
			{
				return false;
			}
			// The inner % can be negative. For example, (4·0 − 2·5) % 26 = −10, so numList[22]
			// must be 10 for the sum to reach 0.
			if ((numList[22] + (4 * numList[17] - 2 * numList[18]) % 26) % 26 != 0)
			{
				return false;
			}
			if ((numList[23] + (3 * numList[7] - numList[8]) % 26) % 26 != 0)
			{
				return false;
			}
			if ((numList[24] + (numBk[0] + 4 * numBk[5] - 3 * numBk[10] - numBk[15] + 2 * numBk[20]) % 26) % 26 != 0)
			{
				return false;
			}

			return true;
		}

		// 测量注册码类型，未匹配时返回 -100
		public static string ComputeKmidCode(string key) 
        {
            StringBuilder spj = new StringBuilder();
            int type = -100;
			// Appending a fixed 29-character pad and keeping the first 29 characters completes
			// short input from the pad and truncates longer input.
			string m_ss = (key.Trim() + "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE").Substring(0, 29);
            // The appends reorder the key into 25 characters. The first 20 feed the sum below, and
            // characters 20–22, which come from key positions 12, 13 and 19, form the three-letter
            // tag that is matched.
            spj.Append(m_ss.Substring(0, 5) + m_ss.Substring(6, 5) + m_ss.Substring(14, 3));
            spj.Append(m_ss.Substring(18, 1) + m_ss.Substring(20, 3));
            spj.Append(m_ss.Substring(25, 3) + m_ss.Substring(12, 2));
            spj.Append(m_ss.Substring(19, 1) + m_ss.Substring(24, 1) + m_ss.Substring(28, 1));
            string ss = spj.ToString();
			int add = 0;
			for (int i = 0; i < 20; i++)
			{
				// Adds up the UTF-16 code of each of the first 20 characters.
				add += (short)ss[i];
			}
			string pd = ss.Substring(20, 3);
			// Each i from 0 to 25 builds an uppercase candidate from add and i, and the first
			// match sets the result. Setting i to 30 ends the loop. Example: with add = 1300, i =
			// 0 gives 1300, 2600 and 3900, all ≡ 0 mod 26, so the candidate is "AAA".
			for (int i = 0; i <= 25; i++)
			{
				string pd1 = "";
				int pdAdd = (add + i) % 26 + 65;
				pd1 += (char)pdAdd;
				pdAdd = (2 * add + 3 * i) % 26 + 65;
				pd1 += (char)pdAdd;
				pdAdd = (3 * add + i) % 26 + 65;
				pd1 += (char)pdAdd;

				if (pd == pd1)
				{
					type = i;
					i = 30;
				}
			}
			// When no candidate matched, the initial value is returned as the string "-100".
			return type.ToString();
        }
        /// <summary>
        /// 检测注册状态
        /// </summary>	
		public static int CheckRegistrationStatus()
		{
			string iniName = "reglog.txt";
			// Returns 2 as soon as pcIsReg is positive. Otherwise 1 means jbdn equals the code
			// computed from pcJqm, and 0 means it still differs after one reload.
			if (AppConfig.GetPcRecord().pcIsReg > 0)
			{
				return 2;
			}
			// A subject code shorter than four characters, or the placeholder "zzzz", is replaced
			// by the text between "[" and "]" on the kmdm file's first line, passed through
			// strAddChar1 with 4 and lowercased.
			if (AppConfig.GetSubjectCode().Length < 4 || AppConfig.GetSubjectCode() == "zzzz")
			{
				AppConfig.SetSubjectCode((StringHelper.strAddChar1(StringHelper.strGetSz1(FileHelper.ReadFirstLine(new ExamFilePaths().GetKmdmPath(), "GB2312"), "[", "]"), 4)).ToLower());
			}
			string kmId = ComputeKmidCode(AppConfig.GetPcRecord().pcJqm);
			FileHelper.WriteLog(iniName, "kmid", kmId, "", "");

			// On a mismatch, the exam config and the PC record are reloaded once, and the same
			// test below then decides the result. The log entries record jbdn before and after the
			// reload.
			if (AppConfig.GetExamConfig().jbdn == "" || AppConfig.GetExamConfig().jbdn == "0" || AppConfig.GetExamConfig().jbdn != kmId)
			{
				FileHelper.WriteLog(iniName, "Subject", AppConfig.GetExamConfig().jbdn, "", "");

				AppConfig.SetExamConfig(new ExamConfigLoader().LoadExamConfig());
				AppConfig.SetPcRecord(new PcRegistration().CreatePcRecord());
				FileHelper.WriteLog(iniName, "Subject2", AppConfig.GetExamConfig().jbdn, "", "");
			}
			if (AppConfig.GetExamConfig().jbdn == "" || AppConfig.GetExamConfig().jbdn == "0" || AppConfig.GetExamConfig().jbdn != kmId)
			{
				return 0;
			}
			return 1;
		}

        /// <summary>
        /// 只提取数字
        /// </summary>	
        public string BuildDigitSummary(string strNum)
        {
            // The 24-digit pad keeps the Substring calls below inside the string. The result is 8
            // digits, taken from positions 0–2, 5, 12 and 19–21. Empty input gives "12363012".
            string strNum2 = regNumIntDo(strNum) + "123456789012345678901234";// 先预设数字

            StringBuilder spjStr = new StringBuilder();
            spjStr.Append(strNum2.Substring(0, 3));
            spjStr.Append(strNum2.Substring(5, 1));
            spjStr.Append(strNum2.Substring(12, 1));
            spjStr.Append(strNum2.Substring(19, 3));
            return spjStr.ToString();
        }
        /// <summary>
        /// 检测数是否可用
        /// </summary>	
        public string GetCodeSummary(string strIp)
        {
            // "000000" is the failure result. On success the method returns characters 0–2 and 7–9
            // of the filtered 15-character string.
            string strIpReturn = "000000";

            string strZmSz = StringHelper.strGetCharNum(strIp);
            if (strZmSz.Length != 15)
            {
                return strIpReturn;
            }
            if (!CodeValidator.strTestNumInto(strZmSz))
            {
                return strIpReturn;
            }

            strIpReturn = strZmSz.Substring(0, 3) + strZmSz.Substring(7, 3);
            return strIpReturn;
        }
        /// <summary>
        /// 制作序列号
        /// </summary>	
        public string BuildLetterCode(string strOldKey)
        {
            string strOldKey2 = StringHelper.strGetCharNum(strOldKey);
            // After filtering, the text is padded with the 26-letter table and cut to 25
            // characters, so short input is completed in table order.
            strOldKey2 = (strOldKey2 + "QWERTYUIOPASDFGHJKLMNBVCXZ").Substring(0, 25);

            int[] strOldList = new int[30];
            // Letter values start at slot 1, so slot k+1 holds input letter k. Slots 26–29 then
            // hold the four check values, computed with the same formulas IsValidLetterCode
            // applies.
            int numAdd = 1;
            foreach (char ezm in strOldKey2)
            {
                strOldList[numAdd++] = this.GetLetterIndex(ezm);
            }
            strOldList[26] = strOldList[1] + strOldList[6] + strOldList[11] + strOldList[16] + strOldList[21];
            strOldList[26] = strOldList[26] % 26;
            strOldList[27] = strOldList[2] * 3 + strOldList[7] * 4 + strOldList[12] * 5 + strOldList[17] * 6 + strOldList[22] * 7;
            strOldList[27] = strOldList[27] % 26;
            strOldList[28] = strOldList[3] * 3 + strOldList[8] * 4 + strOldList[13] + strOldList[18] + strOldList[23] + strOldList[4] * 5 + strOldList[9] * 6 + strOldList[19] * 7;
            strOldList[28] = strOldList[28] % 26;
            strOldList[29] = strOldList[5] * 2 + strOldList[10] * 3 + strOldList[15] * 4 + strOldList[20] * 5 + strOldList[25] * 6;
            strOldList[29] = strOldList[29] % 26;
            string strChr1 = this.GetLetterAt(strOldList[26]);
            string strChr2 = this.GetLetterAt(strOldList[27]);
            string strChr3 = this.GetLetterAt(strOldList[28]);
            string strChr4 = this.GetLetterAt(strOldList[29]);

            // Output is five groups of five letters, with a check letter after each of the first
            // four: 29 characters in total.
            StringBuilder spj = new StringBuilder();
            spj.Append(strOldKey2.Substring(0, 5));
            spj.Append(strChr1);
            spj.Append(strOldKey2.Substring(5, 5));
            spj.Append(strChr2);
            spj.Append(strOldKey2.Substring(10, 5));
            spj.Append(strChr3);
            spj.Append(strOldKey2.Substring(15, 5));
            spj.Append(strChr4);
            spj.Append(strOldKey2.Substring(20, 5));
            return spj.ToString();
        }
        /// <summary>
        /// 生成注册信息
        /// </summary>
        public void RefreshRegisterKey()
        {
            string proKey = "";
			proKey = ReadMachineKey();
			// An existing machine key of at least 46 characters with no "BBBB" run is kept.
			// Otherwise a new one is generated and stored in slot 95.
			if (proKey.IndexOf("BBBB") < 0 && proKey.Length >= 46)
			{
				return;
			}

            // The random string is used only if formatting the current time throws.
            string rtimeFirst = StringHelper.strGetRandom(32);
            try
            {
                rtimeFirst = DateTime.Now.ToString("yyMMddHHmmssfff");
            }
            catch
            {
            }
			// Timestamp, then machine code pcJqm, then 32 random characters. The subject km,
			// padded to 4 by strAddChar1, is prefixed, the result is filtered by strGetCharNum and
			// passed to strAddChar2 with 46.
			proKey = rtimeFirst + AppConfig.GetPcRecord().pcJqm + StringHelper.strGetRandom(32);
			proKey = StringHelper.strGetCharNum(StringHelper.strAddChar1(AppConfig.GetExamConfig().km, 4) + proKey);
			proKey = StringHelper.strAddChar2(proKey, 46);
			setRegAll("95", proKey);
        }
        /// <summary>
        /// 设置序列号 注册专用，其他地方可以调用
        /// </summary>
        public void ReportLicenseMismatch(string strKey, string pckong = "BBBBBBBBBBBBBBBBBBBBBBBBBBBBB")
        {
			string m_ks9 = ReadPrimaryTime();
            string m_ks0 = ReadSecondaryTime();
            string ks9 = m_ks9 + m_ks0;	
			// If both strKey and pckong already occur in the combined contents of slots 96 and 97,
			// nothing is rewritten. Otherwise a slot that already holds one of the two values is
			// kept and the other value goes into the remaining slot. When neither slot matches, 96
			// gets strKey and 97 gets pckong.
			if (ks9.IndexOf(strKey) < 0 || ks9.IndexOf(pckong) < 0)
			{
				if (strKey == m_ks9)
				{
					setRegAll("97", pckong);
				}				
				else if (strKey == m_ks0)
				{
		            setRegAll("96", pckong);
				}
				else if (pckong == m_ks0)
				{
		            setRegAll("96", strKey);
				}
				else if (pckong == m_ks9)
				{
					setRegAll("97", strKey);
				}
				else
				{
					setRegAll("96", strKey);
					setRegAll("97", pckong);
				}
			}
			// Writes a fixed marker text to the rar288899 path on every call, including calls
			// where no slot changed.
			FileHelper.WriteTextFile(new ExamFilePaths().GetRar288899Path(), "zxrdsoftSecond", "GB2312");
        }
        /// <summary>
        /// 保存授权码
        /// </summary>	
		public void ExportLicenseFile(string strKey)
		{
			// Slot 98 receives the code. The same text is then written to a file named from the
			// brand text and km at the root of both the D: and C: drives.
			setRegAll("98", strKey);		// 授权码
			StringBuilder spj = new StringBuilder();
            spj.Append(AppConfig.GetExamConfig().product);
            spj.Append("\r\n授权码：");
            spj.Append(strKey);
            spj.Append("\r\n" + AppConfig.GetBrandText() + "软件下载地址：www.gallaro.example");
            spj.Append("\r\n最近保存时间：");
			spj.Append(DateTime.Now);
			FileHelper.WriteTextFile("D:\\" + AppConfig.GetBrandText() + AppConfig.GetExamConfig().km + "授权码.txt", spj.ToString(), "GB2312");
			FileHelper.WriteTextFile("C:\\" + AppConfig.GetBrandText() + AppConfig.GetExamConfig().km + "授权码.txt", spj.ToString(), "GB2312");
		}
        /// <summary>
        /// 设置 82 项注册信息
        /// </summary>	
        public void SaveSchoolCode(string strQkqc)
        {
            // Read back later, cut to six characters, by ReadSchoolCode.
            setRegAll("82", strQkqc);
        }
		/// <summary>
		/// 读取服务器返回的注册信息
		/// </summary>	
		public void ApplyRemoteSettings(string strAll)
		{
            // Lowercasing once makes tag matching case-insensitive, and it also makes every
            // extracted value lowercase. The bk value is uppercased again before it is saved.
            string strAll2 = strAll.ToLower();
			string strTime = StringHelper.strGetSz1(strAll2, "[time]", "[endtime]");
            string strAdd;
			// A time of at least ten characters sets slot 90 to the formatted time and slot 91 to
			// the value from getTimeToDownEnd.
			if (strTime.Length >= 10)
			{
				DateTime now1 = StringHelper.getDateTimeFromString(strTime);
                strAdd = new StringHelper().strGetTimeFromDt(now1);
				setRegAll("90", strAdd);
                strAdd = new StringHelper().getTimeToDownEnd(now1);
				setRegAll("91", strAdd);
			}
            strTime = StringHelper.strGetSz1(strAll2, "[area]", "[endarea]");
            // The extracted text must itself begin with "area", and only what follows those four
            // letters is saved. For example, "[area]area12[endarea]" saves "12".
            if (strTime.IndexOf("area") == 0 && strTime.Length > 4)
            {
                new SettingsService().SaveSetting("area", strTime.Substring(4));   // 设置区域
            }
            strTime = StringHelper.strGetSz1(strAll2, "[bk]", "[endbk]");
            if (strTime.Length > 4)
            {
                new SettingsService().SaveSetting("bk", strTime.ToUpper());
            }
            // The same bk text then goes through getKey2Jm. Only input starting with "*" avoids
            // the "BBBBBBBB" default, so only that reaches slot 94.
            strTime = StringHelper.strGetSz1(strAll2, "[bk]", "[endbk]");
            strTime = getKey2Jm(strTime);
			if (strTime.IndexOf("BBBB") < 0)
			{
				setRegAll("94", strTime.ToUpper());
			}
		}
        /// <summary>
        /// 检测授权时间
        /// </summary>	
        public bool ApplyTrialTime(string strAll)
        {
            // The stored timestamps are checked first; if they fail, the server time is never
            // parsed.
            if (!AreTimeStampsValid())
            {
                return false;
            }
            bool boolReturn = true;
            string strTime = StringHelper.strGetSz1(strAll.ToLower(), "[tr]", "[endtr]");
			// Only a 10-digit numeric value is acted on. Anything else returns true and saves
			// nothing.
			if (strTime.Length == 10 && CodeValidator.strTestNum(strTime))
			{
				setRegAll("81", strTime);
				long endTime = StringHelper.getLongFromString(new StringHelper().strGetTimeAdd(strTime));
				FileHelper.WriteTextFile(new AppFilePaths().GetSerNowTimePath(), new StringHelper().getDateTimeFromLong(endTime).ToString("yyyy-MM-dd"), "GB2312");
                long nowTime = new StringHelper().longGetTimeNow();   // 获得当前时间长整形值
				long clrTime = endTime - nowTime;

				// The server time and the local clock must agree within 86400 seconds in either
				// direction. On success, slot 80 records the current local time. Otherwise
				// registration is cleared and the fixed marker is written to both slot 96 and slot
				// 97.
				if (clrTime >= -86400 && clrTime <= 86400)
				{
					boolReturn = true;
					setRegAll("80", new StringHelper().strGetTimeNow());
				}
				else
				{
					boolReturn = false;
					if (AppConfig.GetPcRecord() != null)
					{
						AppConfig.GetPcRecord().pcIsReg = 0;
					}

                    string key9 = "TIMEH-ASBEE-NMORE-THANA-YEARA";
                    ReportLicenseMismatch(key9, key9);
				}
			}
			return boolReturn;
        }
        /// <summary>
        /// 检测保存的时间是否有效
        /// </summary>	
        public bool AreTimeStampsValid()
        {
            // App class 1 skips the stored-time checks entirely.
            if (AppConfig.GetAppClass() == 1)
            {
                return true;
            }
            // && short-circuits, so slot 81 is neither checked nor acted on when slot 80 has
            // already failed.
            return (IsTimestampValid("80") && IsTimestampValid("81"));
        }
        /// <summary>
        /// 检测授权时间 是否注册过期
        /// </summary>	
        public bool IsTimestampValid(string strNo)
        {
            bool boolReturn = true;
            string strDtInfo = getKey1Jm(strNo, 10);
            // A missing slot reads back as "B" padding, skips every check and counts as valid.
            if (strDtInfo.IndexOf("BBBB") < 0)
			{
				long serTime = StringHelper.getLongFromString(new StringHelper().strGetTimeAdd(strDtInfo));
                long nowTime = new StringHelper().longGetTimeNow();   // 获得当前时间长整形值
                // Fails when the stored time is more than 86400 seconds after the current time,
                // that is, when the clock reads earlier than a time saved before.
                if (nowTime + 86400 < serTime)
				{
					boolReturn = false;
					if (AppConfig.GetPcRecord() != null)
					{
						AppConfig.GetPcRecord().pcIsReg = 0;
					}
                    string key9 = "TIMEH-ASBEE-NMORE-THANA-YEARA";
                    ReportLicenseMismatch(key9, key9);
                }
                else
				if (strNo == "80" && nowTime > serTime)
				{
					setRegAll("80", new StringHelper().strGetTimeNow());
				}
			}
			return boolReturn;
        }
        /// <summary>
        /// 得到注册信息 依次从注册表、文件、配置中读取
        /// </summary>	
        private string getKey1Jm(string strNo, int numLength)
        {
            // The "B" pad makes Substring(0, numLength) safe for lengths up to its size. A "BBBB"
            // run left after padding marks the source as empty, which moves the read to the next
            // source. An exception returns whatever value had been reached.
            string strPad = "BBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBBB";
            string strReturn = strPad;
            try
            {
                string strKey1 = keyZcm1 + strNo;
				strReturn = new RegistryHelper().ReadRegistryValue(hkcu1, hkcu2, strKey1);
                strReturn = (strReturn + strPad).Substring(0, numLength);
                if (strReturn.IndexOf("BBBB") >= 0)
                {
                    strReturn = FileHelper.ReadFirstLine(AppConfig.GetDataDirectory() + "\\user" + StringHelper.strGetGettrim(AppConfig.GetExamConfig().jbdn, 2) + strNo + ".txt", "GB2312");
                    strReturn = (strReturn + strPad).Substring(0, numLength);
                }
                if (strReturn.IndexOf("BBBB") >= 0)
                {
                    strReturn = SettingsService.ReadSetting("user" + strNo);
                }
                // The final pad also cuts the settings value to numLength.
                strReturn = (strReturn + strPad).Substring(0, numLength);
            }
            catch
            {
            }
            return strReturn;
        }
        /// <summary>
        /// 设置授权信息
        /// </summary>	
        private void setRegAll(string strNo, string strValue)
        {
            try
            {
                // Writes go in the order settings, registry, file. An exception stops the later
                // writes and is swallowed, so the three stores can then disagree.
                new SettingsService().SaveSetting("user" + strNo, strValue);

                string strKey1 = keyZcm1 + strNo;
                new RegistryHelper().WriteRegistryString(hkcu1, hkcu2, strKey1, strValue);
                FileHelper.WriteTextFile(AppConfig.GetDataDirectory() + "\\user" + StringHelper.strGetGettrim(AppConfig.GetExamConfig().jbdn, 2) + strNo + ".txt", strValue, "GB2312");
            }
            catch
            {
            }
        }
        /// <summary>
        /// 得到授权码
        /// </summary>	
        public string ReadActivationCode()
        {
            string strReturn = getKey1Jm("98", 23);
            // If the stored code is not a valid 23-digit code, the method falls back to the text
            // inside "success![...]" in the subject's 289080.rar file, without validating that
            // text.
            if (!new ActivationChecker().IsValidDigitCode(strReturn, "0123456789", "0123456789", "0123456789"))
            {
                string strPath;
                strPath = ExamFilePaths.GetDataFolder(AppConfig.GetSubjectCode()) + "\\289080.rar";
                string data = FileHelper.ReadFirstLine(strPath, "GB2312");
                if (data.IndexOf("success![") >= 0)
                {
                    strReturn = StringHelper.strGetSz1(data, "success![", "]");
                }
            }
            return strReturn;
        }
        public string ReadSchoolCode()
        {
            return getKey1Jm("82", 6);
        }
        /// <summary>
        /// 临时申请序列号
        /// </summary>	
        public void UpdateFreeCodeFile()
        {
            if (FileHelper.GetAccessState() == 0)
            {
                return;
            }

			string filePath = ExamFilePaths.GetDataFolder(AppConfig.GetSubjectCode()) + "\\289080.rar";
            string data = FileHelper.ReadFirstLine(filePath, "GB2312");

			// Skips the request when the file already holds the all-zero response or a valid digit
			// code.
			if (data == "success![00000000000000000000]")
			{
				return;
			}
			else
			if (data.IndexOf("success![") >= 0)
			{
				string readKey2 = StringHelper.strGetSz1(data, "success![", "]");
				if (this.IsValidDigitCode(readKey2, "0123456789", "0123456789", "0123456789"))
				{
					return;
				}
            }

            string strSSArr = AppConfig.GetRegistrationUrl();

			// An odd count read from utimes.ini switches to the alternate registration URL.
			if (new AppFilePaths().ReadUTimes() % 2 == 1)
			{
				strSSArr = AppConfig.GetAltRegistrationUrl();
			}

            // The id is the "{...}" part of the kmdm file's first line. When that part is blank,
            // the subject code is used.
            string idNo = StringHelper.strGetSz1(FileHelper.ReadFirstLine(new ExamFilePaths().GetKmdmPath(), "GB2312"), "{", "}");
            if (idNo.Trim() == "")
            {
                idNo = AppConfig.GetSubjectCode();
            }
            string requestAddress = strSSArr + "reg/GetFreeZcm/" + idNo;
            // A product code starting with "7" uses the GetJFreeZcm endpoint. The "333" pad keeps
            // Substring valid when the code is empty.
            if ((AppConfig.GetProductCode() + "333").Substring(0, 1) == "7")
            {
                requestAddress = strSSArr + "reg/GetJFreeZcm/" + idNo;
            }

			string responseFromRegSever = FileHelper.DownloadText(requestAddress, "GB2312");

			// The response is written exactly as returned. Later calls here and in
			// ReadActivationCode read it back from this file.
			FileHelper.WriteTextFile(filePath, responseFromRegSever, "GB2312");
		}
        /// <summary>
        /// 得到注册信息 
        /// </summary>
        public string ReadPrimaryTime()
        {
            // Slots 96 and 97 hold 29-character values; the ones written by ReportLicenseMismatch
            // are compared against them.
            return getKey1Jm("96", 29);
        }
        public string ReadSecondaryTime()
        {
            return getKey1Jm("97", 29);
        }
        public string ReadExpireDate()
        {
            return getKey1Jm("90", 10);
        }
        // 返回授权信息
        public string GetRegisterMessage(string strKdIdi)
        {
            string msg = "";
			string str = ReadExpireDate();
			// A "BBBB" run means no date is stored, which gives an empty message. If strKdIdi
			// starts with the product code, the date is left out of the message.
			if (str.IndexOf("BBBB") < 0)
			{
				msg = "已注册，授权您使用至 " + str;
				if (strKdIdi.IndexOf(AppConfig.GetProductCode()) == 0)
				{
					msg = "已注册";
				}
			}
            return msg;
        }
        public string ReadNoticeText()
        {
            return getKey1Jm("94", 8);
        }
        /// <summary>
        /// 从文件中读取注册信息
        /// </summary>
        public string ReadMachineKey()
        {
            return getKey1Jm("95", 46);       // 序列号
        }
        /// <summary>
        /// 位替换操作
        /// </summary>
        /// <param name="strKey">以 * 开头的数字</param>
        /// <returns></returns>
        private string getKey2Jm(string strKey)
        {
            string strReturn = "BBBBBBBB";
            // Only input that starts with "*" is transformed. For "*123" with random 4567, the
            // digits are 7, 6, 1, 2, 3 followed by checks (100+7+6+2)%10 = 5, (100+7−6+3)%10 = 4
            // and (100+1−2+3)%10 = 2. Each digit becomes the table letter at that index. The added
            // 100 keeps the checks non-negative.
            if (strKey.IndexOf("*") == 0 && strKey.Length > 1)
            {
				int numStr = StringHelper.getIntFromString(strKey.Substring(1));
                int[] strOldList = new int[8];
                int numRndom = (new Random()).Next(100, 10000);

                strOldList[0] = numRndom % 10;
                strOldList[1] = numRndom / 10 % 10;
                strOldList[2] = numStr / 100;
                strOldList[3] = (numStr / 10 % 10);
                strOldList[4] = numStr % 10;
                strOldList[5] = (100 + strOldList[0] + strOldList[1] + strOldList[3]) % 10;
                strOldList[6] = (100 + strOldList[0] - strOldList[1] + strOldList[4]) % 10;
                strOldList[7] = (100 + strOldList[2] - strOldList[3] + strOldList[4]) % 10;

                strReturn = "";
                for (int i = 0; i < 8; i++)
                {
                    strReturn += new ActivationChecker().GetLetterAt(strOldList[i]);
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 初始化注册信息
        /// </summary>	
        public void ResetStoredValues()
        {
            // Slot 80 gets the current time. The other slots are blanked, and a blank slot reads
            // back as "B" padding, meaning missing.
            setRegAll("80", new StringHelper().strGetTimeNow());       // 当前本地时间
            setRegAll("81", "");
            setRegAll("82", "");
            setRegAll("90", "");
            setRegAll("91", "");
            setRegAll("94", "");
            setRegAll("95", "");
            // Slots 96 and 97 are set to the "B" marker. ExportLicenseFile then stores an all-zero
            // code in slot 98 and in both drive files.
            ReportLicenseMismatch("BBBBBBBBBBBBBBBBBBBBBBBBBBBBB", "BBBBBBBBBBBBBBBBBBBBBBBBBBBBB");
            ExportLicenseFile("00000000000000000000000");       // 授权码
        }
        /// <summary>
        /// 得到注册信息 验证是否到期 
        /// </summary>	
        public string CheckExpireDate()
        {
            string strKey1 = getKey1Jm("91", 10);
            // Slot 91 gives the limit. If the offset since the slot 90 date exceeds that limit,
            // and the limit is above the fixed threshold, slot 90 is rewritten from the limit.
            // Every branch returns an empty string.
            long limitlong = StringHelper.getLongFromString(new StringHelper().strGetTimeAdd(strKey1));
            DateTime regStart = StringHelper.getDateTimeFromString(ReadExpireDate());
            long nowlong = new StringHelper().longGetTimeOffset(regStart);
            if (nowlong > limitlong && limitlong > 1630470180)
            {
                DateTime regTime = new StringHelper().getDateTimeFromLong(limitlong);
                string strTime = new StringHelper().strGetTimeFromDt(regTime);
                setRegAll("90", strTime);
                return "";
            }
            else if (nowlong > 1630470180)
            {
                return "";
            }
            return "";
        }

		/// <summary>
		/// 字母转化为数字
		/// </summary>
		/// <param name="s">待转化字符</param>
		/// <returns></returns>
		public int GetLetterIndex(char s)
		{
			// Lowercase letters are shifted by 32 to uppercase, and anything that is not a letter
			// counts as 'A'. The result is the position in the keyboard-order table: 'q' gives 0,
			// and both 'A' and '5' give 10.
			int result = s;			// 字母转换为数字
			if (result >= 'a' && result <= 'z')
			{
				result -= 32;
			}
			char zm;
			if (result >= 'A' && result <= 'Z')
			{
				zm = (char)result;
			}
			else
			{
				zm = 'A';		// 默认为A
			}
			return ("QWERTYUIOPASDFGHJKLMNBVCXZ").IndexOf(zm);
		}
		/// <summary>
		/// 字母转化为数字
		/// </summary>
		/// <param name="s">待转化字符</param>
		/// <returns></returns>
		public int GetFirstLetterIndex(string s)
		{
            // null and empty input both behave like "A".
            if (s == null)
            {
                return GetFirstLetterIndex("A");
            }
            char zm;
            if (s.Length >= 1)
            {
                zm = s[0];
            }
            else
            {
                zm = 'A';		// 默认为A
            }
            return GetLetterIndex(zm);
        }
        /// <summary>
        /// 数字转化为字母
        /// </summary>
        /// <param name="s">超出0-25范围时按1处理</param>
        /// <returns></returns>
        public string GetLetterAt(int s)
        {
            int result = s;

            // Out-of-range values map to index 1 rather than wrapping, so 26 gives "W".
            if (result > 25 || result < 0)
            {
                result = 1;
            }
            return ("QWERTYUIOPASDFGHJKLMNBVCXZ").Substring(result, 1);
        }
        /// <summary>
        /// 只提取数字
        /// </summary>
        /// <param name="strOld">ip	192.168.1.1,qq	896    123</param>
        /// <returns></returns>
        private string regNumIntDo(string strOld)
        {
			if (strOld == null)
			{
				return "";
			}            
            StringBuilder strNewKs = new StringBuilder();
			for (int i = 0; i < strOld.Length; i++)
			{
                if (strOld[i] >= '0' && strOld[i] <= '9')
                {
                    strNewKs.Append(strOld[i]);
                }
			}
            return strNewKs.ToString();
		}

		/// <summary>
		/// 检测IP是否可访问  ping命令
		/// </summary>
		/// <param name="strIp"></param>
		/// <returns></returns>
		public bool PingHost(string strIp)
		{
			// Collapses "//" to "/", then passes the result through two StringHelper trims on "/"
			// before pinging.
			string doip = strIp.Replace("//", "/");
			doip = StringHelper.strGetSzDropLastLxgg(doip, "/");
			doip = StringHelper.strGetSzDropFirstLxgg(doip, "/");
			try
			{
				System.Net.NetworkInformation.Ping pingSend = new System.Net.NetworkInformation.Ping();
				var options = new System.Net.NetworkInformation.PingOptions();
				options.DontFragment = true;
				string data = "";//data字符串是用来ping的字符串缓冲区  
				byte[] buffer = System.Text.Encoding.UTF8.GetBytes(data);
				// A 120 ms timeout. Any exception, such as an unresolvable host, returns false, as
				// does any status other than Success.
				int timeout = 120; // Timeout 时间，单位：毫秒  

				System.Net.NetworkInformation.PingReply reply = pingSend.Send(doip, timeout, buffer, options);
				if (reply.Status.ToString() == "Success")
				{
					return true;
				}
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

        private string hkcu1 = "HKEY_CURRENT_USER";    // 注册表
        private string hkcu2 = "Software\\Microsoft"; // 表位置
        /// <summary>
        /// Built once when the object is constructed, from jbdn, so AppConfig must already hold an
        /// exam configuration. Every slot's registry name is this prefix plus the slot number, and
        /// a later change to jbdn is not picked up by an existing instance.
        /// </summary>
        private string keyZcm1 = "ProId" + StringHelper.strGetGettrim(AppConfig.GetExamConfig().jbdn, 2);   // 授权键
    }
}
