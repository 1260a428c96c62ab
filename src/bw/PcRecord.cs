namespace bw
{
    // 机器注册信息，对应服务器表 syspc
    public class PcRecord
    {
        public string pcId { get; set; } = "";
        public string pcName { get; set; } = "";
        public string pcNo { get; set; } = "";
        public string pcIP { get; set; } = "";
        public string pcMac { get; set; } = "";
        public string pcCode { get; set; } = "";
        public int pcState { get; set; }
        public string pcLogTime { get; set; } = "";
        public string pcLast { get; set; } = "";
        public string pcTest { get; set; } = "";
        public string pcJqm { get; set; } = "";
        public string pcStrZcm { get; set; } = "";
        public string pcNumZcm { get; set; } = "";
        public int pcIsReg { get; set; }
        public string pcMemo { get; set; } = "";
    }
}
