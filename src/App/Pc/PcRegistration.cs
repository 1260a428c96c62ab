/*
 * Builds the PcRecord that describes this machine and decides its registration status.
 * CreatePcRecord reuses the record held in AppConfig when it already has a registration code and a
 * machine code. Otherwise it fills a new record from the local IP, host name, MAC and stored
 * activation values. In both cases it recomputes the machine code with BuildMachineCode and the
 * status with CheckRegistrationStatus, which returns 0 for invalid, 1 for trial or 2 for full. The
 * static members pass straight through to PcRepository.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using bw;
using AppCore;
using dn;
using App.Network;
using Domain;
using FileIO;
using ExamFiles;
using es;
using Validation;
namespace App.Pc
{
    public class PcRegistration
    {
        public PcRecord CreatePcRecord()
        {
            PcRecord jpA = new PcRecord();
            // The null check comes first; the cached record is reused only when both pcNumZcm and
            // pcJqm are non-empty.
            if (AppConfig.GetPcRecord() != null && AppConfig.GetPcRecord().pcNumZcm != "" && AppConfig.GetPcRecord().pcJqm != "")
            {
                jpA = AppConfig.GetPcRecord();
                jpA.pcJqm = BuildMachineCode();
                jpA.pcIsReg = CheckRegistrationStatus(jpA.pcJqm, jpA.pcNumZcm);
            }
            else
            {
                jpA.pcId = "temp";
                jpA.pcIP = StringHelper.fbx(new NetworkInfo().GetLocalIp(), 50);
                jpA.pcName = jpA.pcIP;
                // If GetHostName throws, pcName keeps the IP assigned just above.
                try
                {
                    jpA.pcName = StringHelper.fbx(System.Net.Dns.GetHostName(), 50);
                }
                catch
                {
                }
                jpA.pcMac = StringHelper.fbh(StringHelper.fbx(new NetworkInfo().GetMacAddress(), 50)).ToUpper();
                jpA.pcJqm = BuildMachineCode();
                jpA.pcMemo = StringHelper.fbx(jpA.pcMac, 10);
                // GeneratePcNo can write clipc.ini and always rewrites the AppConfig message text.
                jpA.pcNo = GeneratePcNo(jpA.pcIP, jpA.pcJqm);
                jpA.pcCode = "";
                jpA.pcState = 0;
                jpA.pcLogTime = new StringHelper().fcz();
                jpA.pcLast = jpA.pcLogTime;
                jpA.pcTest = StringHelper.fat(StringHelper.fbi(AppConfig.GetHelpText()), 4);
                jpA.pcStrZcm = new ActivationChecker().ReadPrimaryTime();
                jpA.pcNumZcm = new ActivationChecker().ReadActivationCode();//生成注册码
                jpA.pcIsReg = CheckRegistrationStatus(jpA.pcJqm, jpA.pcNumZcm);
            }
            return jpA;
        }
        private string GeneratePcNo(string pcNoDq, string pcJqmDq)
        {
            // A value of exactly 50 characters already stored between the PCNO markers in the
            // message text is returned at once, without touching the file or the message text.
            string pcNo = StringHelper.faz(AppConfig.GetMessageText(), "[PCNO]", "[ENDPCNO]");
            if (pcNo.Length == 50) { return pcNo; }
            string pcNoFileName = Application.StartupPath + "\\clipc.ini";
            pcNo = FileHelper.ReadFirstLine(pcNoFileName, "GB2312");
            string tempStr = StringHelper.fbh(pcNoDq + pcJqmDq);
            // The value in the file is reused only when three things hold: the file age is below
            // 12000 by FileHelper.GetFileAge, the value is exactly 50 long, and it contains the
            // digest of the current IP plus machine code. Otherwise a new value is made.
            if (new FileHelper().GetFileAge(pcNoFileName, 0) < 12000 && pcNo.Length == 50 && pcNo.IndexOf(tempStr) >= 0)
            {
                tempStr = pcNo;
            }
            else
            {
                // Prefixing the current minutes and seconds and appending StringHelper.fcf(32)
                // makes each new value differ from the last; Substring(0, 50) needs the fbh result
                // to be at least 50 long.
                tempStr = DateTime.Now.ToString("mm:ss") + tempStr + StringHelper.fcf(32);
                tempStr = StringHelper.fbh(tempStr).Substring(0, 50);
                FileHelper.WriteTextFile(pcNoFileName, tempStr, "GB2312");
            }
            // Only the "[PCNO]" markers are removed, and the chosen value is then appended between
            // new markers, so the next call finds it in the message text.
            AppConfig.SetMessageText(AppConfig.GetMessageText().Replace("[PCNO]", ""));
            AppConfig.SetMessageText(AppConfig.GetMessageText() + "[PCNO]" + tempStr + "[ENDPCNO]");
            return tempStr;
        }
        private string BuildMachineCode()
        {
            string abc = GetMachineSource();
            int jbdn = StringHelper.fcl(AppConfig.GetExamConfig().jbdn);
            // The year is the part of the product version chosen by fau and fas around ".", turned
            // into an int by fcl.
            int year = StringHelper.fcl(StringHelper.fas(StringHelper.fau(AppConfig.GetProductVersion(), "."), "."));
            string userReg = EncodeMachineCode(abc, jbdn, year);
            StringBuilder sb = new StringBuilder();
            // Regroups the 25 letters into five groups of five joined by dashes: 0-4; 5-9; 20-21
            // with 10-12; 13, 22 and 14-16; then 23, 17-19 and 24. The result is 29 characters
            // long.
            sb.Append(userReg.Substring(0, 5));
            sb.Append("-");
            sb.Append(userReg.Substring(5, 5));
            sb.Append("-");
            sb.Append(userReg.Substring(20, 2));
            sb.Append(userReg.Substring(10, 3));
            sb.Append("-");
            sb.Append(userReg.Substring(13, 1));
            sb.Append(userReg.Substring(22, 1));
            sb.Append(userReg.Substring(14, 3));
            sb.Append("-");
            sb.Append(userReg.Substring(23, 1));
            sb.Append(userReg.Substring(17, 3));
            sb.Append(userReg.Substring(24, 1));
            return sb.ToString();
        }
        private string GetMachineSource()
        {
            string abc = new ActivationChecker().CheckExpireDate();
            // If the activation value has two characters or fewer, the trimmed hardware id is used
            // as the source instead.
            if (abc.Length <= 2) { abc = new NetworkInfo().GetHardwareId(); abc = abc.Trim(); }
            return abc;
        }
        /// <summary>
        /// Always returns 25 letters from A to Z. The fixed suffix ensures at least 20 characters
        /// before the cut to 20. Each character i maps to (code + 4*(i+1)) % 26 + 65; for example
        /// '0' (48) at i=0 gives 52 % 26 = 0, so 'A'. Three more letters mix the sum with j, one
        /// comes from y, and the last is a checksum.
        /// </summary>
        private string EncodeMachineCode(string s, int j, int y)
        {
            StringBuilder sb = new StringBuilder();
            string s1 = StringHelper.fbh(s);
            s1 += "ZXRDHTS5X1F4WG9SABHUYOASKUDOI";
            s1 = s1.Substring(0, 20);
            int sums = 0;
            short chrs;
            int cha;
            for (int i = 0; i < 20; i++)
            {
                chrs = (short)s1[i];
                cha = (chrs + 4 * (i + 1)) % 26 + 65;
                sums += cha;
                sb.Append((char)cha);
            }
            cha = (sums + j) % 26 + 65;
            sb.Append((char)cha);
            cha = (sums * 2 + j * 3) % 26 + 65;
            sb.Append((char)cha);
            cha = (sums * 3 + j ) % 26 + 65;
            sb.Append((char)cha);
            cha = y % 26 + 65;
            sb.Append((char)cha);
            sums = 0;
            string sb1 = sb.ToString();
            // The final letter is the sum of all 24 character codes so far, mod 26, as a letter.
            for (int j1 = 0; j1 < 24; j1++)
            {
                chrs = (short)sb1[j1];
                sums += chrs;
            }
            cha = (sums) % 26 + 65;
            sb.Append((char)cha);
            return sb.ToString();
        }


        /// <summary>
        /// The order matters. Failed timestamp or digit-field checks give 0. A digit summary
        /// starting with the product code gives 1 before the install-tool file check. After that,
        /// the primary and then the secondary stored code are matched against the machine code, and
        /// the first match is graded by CheckLicenseLevel.
        /// </summary>
        public int CheckRegistrationStatus(string jqmStrDq, string pcZcmDq)
        {// 判断机器中的注册码是不是有效
            if (!new ActivationChecker().AreTimeStampsValid()) { return 0; }
            if (!ValidateRegistrationFields(pcZcmDq)) { return 0; }
            if (new ActivationChecker().BuildDigitSummary(pcZcmDq).IndexOf(AppConfig.GetProductCode())==0)
            { return 1; }
            //判断是不是设置安装工具
            if (FileHelper.ReadFirstLine((new ExamFilePaths().GetRar288899Path()), "GB2312") == "zxrdsoftsetup") { return 0; }
            //判断本机的版本是不是和计算机码匹配和版本日期是不是在有效期内
            string jbmSaveZcm = new ActivationChecker().ReadPrimaryTime();
            if (IsMachineCodeMatch(jbmSaveZcm, jqmStrDq))
            {
                return CheckLicenseLevel();
            }
            // The secondary code is tried only when the primary one does not match.
            string zcmKey2 = new ActivationChecker().ReadSecondaryTime();
            if (IsMachineCodeMatch(zcmKey2, jqmStrDq))
            {
                return CheckLicenseLevel();
            }
            return 0;
        }
        private int CheckLicenseLevel()
        {
            // This fixed reg2 value returns 2 at once and skips the expiry check.
            if (AppConfig.GetExamConfig().reg2 == "647954")
            {return 2;}
            int rtInt = 1;//返回正常2，返回试用1，//返回无效0
            string kszqTemp = new ActivationChecker().ReadExpireDate();
            // Only expiry text without "BBBB" is date-checked; if parsing throws, the error is
            // logged and the result stays 1.
            if(kszqTemp.IndexOf("BBBB")<0)//是年月日或是年月的过期日期注册码
            {
                try
                {
                    DateTime edt = StringHelper.fco(kszqTemp);
                    DateTime today = DateTime.Today;
                    int days = edt.Subtract(today).Days;
                    // Past 30 days, days/5 is at least 6, so the divisor is never zero; for
                    // example, at days=40 the divisor is 8, and remainders 3 to 7 give 2.
                    if (days > 30 && AppConfig.GetAppClass() == 2 && new Random().Next(10000, 100000000) % (days / 5) > 2)
                    {
                        rtInt = 2;//返回真正版本
                    }
                    // This check runs after the random upgrade; since days over 30 and days below
                    // zero never overlap, a past expiry date always gives 0.
                    if (days < 0) { rtInt = 0; }//已过期，无效
                }catch(Exception le)
                {
                    FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "IsCheckingTime", le.Message, AppConfig.GetPcRecord().pcNumZcm,AppConfig.GetSubjectCode());
                }
            }
            // Only a trial result can still become 2, when the school code validates with a
            // positive result; 0 is never raised.
            if (rtInt == 1) {
                string outZcmStr = new ActivationChecker().ReadSchoolCode();
                if (new CodeValidator().Validate(outZcmStr, "") > 0)
                {
                    rtInt = 2;
                }
            }
            return rtInt;
        }
        /// <summary>
        /// Checks the code against reg1, reg6 and reg13 from the loaded exam config, which
        /// LoadExamConfig defaults to "0123456789" when unset.
        /// </summary>
        public bool ValidateRegistrationFields(string outPcZcm) { //验证机器中的注册码
            string strRegCont = AppConfig.GetExamConfig().reg1;
            string strRegCont2 = AppConfig.GetExamConfig().reg6;
            string strRegCont3 = AppConfig.GetExamConfig().reg13;
            return new ActivationChecker().IsValidDigitCode(outPcZcm, strRegCont, strRegCont2, strRegCont3);
        
        }
        /// <summary>
        /// Both checks must pass, with the letter-code check first.
        /// </summary>
        private bool IsMachineCodeMatch(string jbmStr, string jqmStrDq)
        {
            if (!new ActivationChecker().IsValidLetterCode(jbmStr)){ return false; }//基本码验证
            if (!new ActivationChecker().IsValidCodePair(jqmStrDq, jbmStr)) { return false; }//计算机码和版本验证                
            return true;
        }
        /// <summary>
        /// 机器码操作函数
        /// </summary>
        public static PcRecord FindPcRecord(string outPcNo)
        {// 机器查询
            return PcRepository.GetPcByNo(outPcNo);
        }
        public static List<PcRecord> LoadAllPcRecords()
        {// 机器查询，全部列表
            return PcRepository.GetSysPcList();
        }
        public static void SavePcRecord(PcRecord outPcTemp)
        {// 机器记录保存
            // A null record is ignored and nothing is saved.
            if (outPcTemp == null) { return; }
            PcRepository.SavePc(outPcTemp);
        }
        public static List<PcRecord> ListPcRecords()
        {
            return PcRepository.GetTop5Pc();
        }
        public int CountPcRecords()
        {
            return new PcRepository().DeleteAllPcs();
        }
        public int RemovePcRecord(string idrow)
        {
            return new PcRepository().DeletePcsByNo(idrow);
        }
        public static string GetRecordTableName()
        {
            return PcRepository.CountDistinctPcIp();
        }
    }
}
