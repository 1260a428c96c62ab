namespace bz
{
    // 考生信息，对应服务器表 sysuser
    public class StudentRecord
    {
        public string userNo { get; set; } = "";
        public string userPwd { get; set; } = "";
        public string userName { get; set; } = "";
        public string userClass { get; set; } = "";
        public string userSex { get; set; } = "";
        public int userAge { get; set; }
        public int userStats { get; set; }
        public string userCreditID { get; set; } = "";
        public string userCardNo { get; set; } = "";
        public string userPhoneNumber { get; set; } = "";
        public string userMemo { get; set; } = "";
    }
}
