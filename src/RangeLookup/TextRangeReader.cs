using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using App.Paths;
using App.Records;
using FileIO;

namespace RangeLookup
{
    public class TextRangeReader
    {
        public List<string> ExtractResults(string filePath, string text, int mode)
        {
            string content = ReadContent(filePath);
            List<string> values = new List<string>();
            foreach (RecordItem item in RecordItem.ParseList(text, '◎'))
            {
                string code = item.Target.Trim().ToUpper();
                string kind = dn.StringHelper.far(item.Source.Trim().ToUpper(), 4);
                if (kind == "FILE")
                {
                    values.Add(new PathResolver().ResolvePath(item.Source, code));
                }
                else if (kind == "PATH")
                {
                    values.Add(new PathResolver().RunQuery(item.Source, code));
                }
                else
                {
                    values.Add(PathResolver.ConvertAndApply(content, item.Source, code));
                }
            }
            return values;
        }

        private string ReadContent(string filePath)
        {
            if (!filePath.ToLower().EndsWith(".py"))
            {
                return FileHelper.ReadAllText(filePath, "GB2312", "");
            }
            filePath = Path.GetFullPath(filePath.Replace('\\', '/'));
            string runFile = filePath + "run.py";
            string resultFile = filePath + ".txt";
            FileHelper.DeletePath(resultFile);
            App.Scripting.ScriptWriter writer = new App.Scripting.ScriptWriter();
            writer.WritePythonScript(FileHelper.ReadAllNonEmptyLines(filePath, "GB2312"), runFile, resultFile);
            ProcessStartInfo info = new ProcessStartInfo(writer.FindPythonPath(), "\"" + runFile + "\"");
            info.WorkingDirectory = Path.GetDirectoryName(filePath);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardInput = true;
            try
            {
                using (Process process = Process.Start(info))
                {
                    process.StandardInput.Close();
                    if (!process.WaitForExit(10000))
                    {
                        process.Kill();
                    }
                }
            }
            catch
            {
            }
            string content = FileHelper.ReadAllText(resultFile, "GB2312", "");
            FileHelper.DeletePath(runFile);
            FileHelper.DeletePath(resultFile);
            return content;
        }
    }
}
