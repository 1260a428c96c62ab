/*
 * Sends a single ping to the given address and returns a multi-line report, in Chinese, that
 * always starts with the local IP address and the target address. A successful reply adds its
 * details and a firewall hint; a timeout and every other failure each get their own hint about
 * checking the network and cabling. An exception from Send leaves the reply null, which produces
 * the generic failure text.
 */
namespace NetDiagnostics  {

  public class PingDiagnostic {
    public string PingHost ( string ip ) {
      System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
      System.Net.NetworkInformation.PingReply reply = null;
      try {
        // Exceptions from Send are swallowed, leaving reply null.
        reply = ping.Send(ip);
      } catch ( System.Exception ) {
      }
      System.Text.StringBuilder result = new System.Text.StringBuilder();
      if ( reply != null && reply.Status == System.Net.NetworkInformation.IPStatus.Success ) {
        result.AppendLine("本机IP:"+new App.Network.NetworkInfo().GetLocalIp());
        result.AppendLine("ping "+ip);
        result.AppendLine(string.Format("Address: {0} ",reply.Address.ToString()));
        result.AppendLine(string.Format("RoundTrip time: {0} ",reply.RoundtripTime));
        result.AppendLine(string.Format("Time to live: {0} ",reply.Options.Ttl));
        result.AppendLine(string.Format("Don't fragment: {0} ",reply.Options.DontFragment));
        result.AppendLine(string.Format("Buffer size: {0} ",reply.Buffer.Length));
        result.AppendLine("");
        result.AppendLine(string.Format("可以ping通，上面是详情。",reply.Buffer.Length));

        result.AppendLine("若不能连接到教师机，请检查教师机防火墙是否关闭。");
      } else {
        // The null check matters because an exception leaves no reply; that case falls through to
        // the generic failure message.
        if ( reply != null && reply.Status == System.Net.NetworkInformation.IPStatus.TimedOut ) {
          result.AppendLine("本机IP:"+new App.Network.NetworkInfo().GetLocalIp());
          result.AppendLine("ping "+ip);
          result.AppendLine("请求超时，请仔细检查局域网、教师机IP、网线、水晶头等是否正常。");
        } else {
          result.AppendLine("本机IP:"+new App.Network.NetworkInfo().GetLocalIp());
          result.AppendLine("ping "+ip);
          result.AppendLine("请求失败，请仔细检查局域网、教师机IP、网线、水晶头等是否正常。");
        }
      }
      return result.ToString();
    }
  }
}
