/*
 * Runs one command line through cmd.exe with all three standard streams redirected, and blocks
 * until the shell exits.
 */
using System.Diagnostics;

namespace App.Processes
{
    public class CommandRunner
    {
         /// <summary>
        /// 通过命令行执行命令
        /// </summary>
        public void RunElevatedCommand(string str)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = @"C:\Windows\System32\cmd.exe";
            p.StartInfo.Verb = "runas";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = false;
            p.Start();         
            // Sending exit and then closing stdin lets cmd terminate after the command. Stderr is
            // read asynchronously while stdout is read to the end, so neither pipe can fill up and
            // stall the child. The output text is discarded.
            p.StandardInput.WriteLine(str);
            p.StandardInput.WriteLine("exit");
            p.StandardInput.Close();
            var errorTask = p.StandardError.ReadToEndAsync();
            p.StandardOutput.ReadToEnd();
            errorTask.Wait();
            p.WaitForExit();
            p.Dispose();
        }
    }
}
