namespace bx
{
    // 科目参数（289023.rar 及服务器设置），由 ExamConfigLoader.LoadExamConfig 填写
    public class CacheService
    {
        public string grade = "";
        public string area = "";
        public string km = "";
        public string product = "";
        public string subject = "";
        public string verQues = "";
        public string jbdn = "";
        public string reg1 = "";
        public string reg13 = "";
        public string reg6 = "";
        public string reg2 = "";
        public string mainhome = "";
        public string sQQQun = "";
        public string sJQQQun = "";
        public string sQQQunValue = "";
        public string sWeiXin1 = "";
        public string sWeiXin1Qdr = "";
        public string sWeiXin1gzh = "";
        public string verOff = "";
        public string wxpay = "";
        public string tbpay = "";
        public string notice = "";
        public string specialPar = "";
        public string yuanping = "";
        public string mainQQ = "";
        private string openstyle = "";

        // openstyle：第一位为打开方式，第二位见 ExamMainForm
        public string ehf()
        {
            return openstyle;
        }

        public void ehg(string value)
        {
            openstyle = value;
        }
    }
}
