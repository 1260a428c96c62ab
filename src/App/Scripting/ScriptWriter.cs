namespace App.Scripting
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;

    public class ScriptWriter
    {
        public void WriteVbsScript(string exePath, string filePath,List<string> commandls, string takePath)
        {
            try
            {
                 StringBuilder xypbxx2 = new StringBuilder();
                
                 xypbxx2.Append("set wshell=createobject(\"wscript.shell\")");
                 xypbxx2.Append("\r\n");
                 xypbxx2.Append("wshell.run \"\"\"");
                 xypbxx2.Append(exePath);
                 xypbxx2.Append("\"\" \"\"");
                 xypbxx2.Append(filePath);
                 xypbxx2.Append("\"\"\",1");
                 xypbxx2.Append("\r\n");
                 xypbxx2.Append("wscript.sleep 400");
                 xypbxx2.Append("\r\n");
                 xypbxx2.Append("wshell.sendkeys ");
                for (int fii = 0; fii < commandls.Count; fii++)
                {
                     xypbxx2.Append("\"");
                     xypbxx2.Append(commandls[fii].Replace("\"", "\"\""));
                     xypbxx2.Append("\"");
                     xypbxx2.Append("&chr(13)&chr(10)&");
                }
                
                string fi100 = dn.StringHelper.fba(xypbxx2.ToString(), '&');
                 
                FileIO.FileHelper.WriteTextFile(takePath,fi100, "GB2312");
            }
            catch
            {
            }
        }
    
     public void WritePythonScript(  List<string> commandls ,string exefilePath, string takePath)
        {
            try
            {
                
                StringBuilder xypbxx2 = new StringBuilder();
                
                 xypbxx2.Append("fzxrd=open(r\"");
                 xypbxx2.Append(takePath.Replace(@"\", "/"));
                 xypbxx2.Append("\",\"a\")");
                 xypbxx2.Append("\r\n");
                 
                
                for (int fii = 0; fii < commandls.Count; fii++)
                {
                    string fiI = commandls[fii];
                    xypbxx2.Append(fiI);
                    xypbxx2.Append("\r\n");
                    
                    if(fiI.IndexOf("print") >= 0)
                    {
                      string fij =  dn.StringHelper.fas(fiI,"#");
                      fij = fij.Replace("end=","");
                      fij = fij.Replace("end =","");
                        fij = fij.Replace("end  =","");
                      fij = fij.Replace("end   =","");
                      
                        xypbxx2.Append(fij.Replace("print","fzxrd.write(str("));
                        xypbxx2.Append("))\r\n");
                    }
                }
              
               
                xypbxx2.Append("fzxrd.close()");
                xypbxx2.Append("\r\n");
                
                FileIO.FileHelper.WriteTextFile(exefilePath,xypbxx2.ToString(), "UTF-8");
            }
            catch
            {
            }
        
        }
    
    public string FindPythonPath()
    {
        string gex = FindExecutablePath("G");
            gex = gex.ToLower().Replace("lib\\idlelib\\idle.bat","python.exe");
            if (!File.Exists(gex))
            {
                gex = "C:\\Python34\\python.exe";
                if (!File.Exists(gex)) gex = "python3";
            }
            return gex;
    }
      private  string FindExecutablePath(string prefix)
    { 
        DirectoryInfo hDir = new DirectoryInfo(Application.StartupPath);
                string cxf = "";
                foreach (FileInfo FNC in hDir.GetFiles())
                {
                    
                    string gxf = FileIO.FileHelper.ReadFirstLine(FNC.FullName,"GB2312");
                    if (FNC.Name.IndexOf(prefix) == 0 && FNC.Name.IndexOf("exepath.txt") > 0 &&File.Exists(gxf))
                    {

                        return gxf;

                    }
                    else if(  FNC.Name.IndexOf("exe"+prefix) == 0 &&FNC.Name.IndexOf(".txt") > 0 &&File.Exists(gxf))
                    {
                        return gxf;
                    }
                    

                }

               return cxf;
        
    }
}
}
