namespace App.Records
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using System.Windows.Forms;

    public class RecordItem  
    {
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string title = "";
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        private int order;
        public string Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private string mode = "";
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        private string source = "";
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        private string target = "";
        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        private string format = "";
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        private string note = "";

        public static List<RecordItem> ParseList(string filestr, char split='◎')
        {
            List<RecordItem> ls = new List<RecordItem>();
            List<string> ql = dn.StringHelper.fbm(filestr, 0, split);
            foreach (string fij in ql)
            {
                if(fij.Trim().Length > 1)
                    ls.Add(ParseRecord(fij));
            }
            
            return ls;
        } 
        
          private static RecordItem ParseRecord(string fij)
          {
              RecordItem fii = new RecordItem();

            int cRN;
			int num3 = 0;
			
			string cW8=fij+",,,,,,"; 
			
			num3 =  0;  
		  	cRN = cW8.IndexOf(",", num3);
			fii.Title = cW8.Substring(num3, cRN - num3);
			num3 = cRN + 1;
		
			cRN = cW8.IndexOf(",", num3);
			 
			fii.Order = dn.StringHelper.fcl(cW8.Substring(num3, cRN - num3));
			 
			num3 = cRN + 1;
			
			cRN = cW8.IndexOf(",", num3);
			fii.Mode = cW8.Substring(num3, cRN - num3);
			
			num3 = cRN + 1;
			
			cRN = cW8.IndexOf(",", num3);
			fii.Source = cW8.Substring(num3, cRN - num3);
			
			num3 = cRN + 1;
		
			cRN = cW8.IndexOf(",", num3);
			fii.Target = cW8.Substring(num3, cRN - num3);
			
			num3 = cRN + 1;
		
			cRN = cW8.IndexOf(",", num3);
			fii.Format = cW8.Substring(num3, cRN - num3);
			
			num3 = cRN + 1;
			
			
			fii.Note = dn.StringHelper.fba( cW8.Substring(num3),',');
			
			return fii;
          }
        
        public string ResolveFileQuery(string path,string query)
        {
        
            path=path.Trim();
   
            string result = "NOFILE"+path;
            string key = query.Trim().ToUpper();
            
            if (key == "FOLD")
            {
                if (Directory.Exists(path))
                {
                    
                    return "1";
                }
                return "0";
            }
            
            string command;
            if (! File.Exists(path))
            {
                return result;
            }
             
            if (key.Length > 3)
            {
                if (key.IndexOf("TXT")==0)
                {
                     command = key.Substring(3);
                     if( cc.CodeValidator.ejv(command))
                     {
                          
                         int cmn = dn.StringHelper.fcl(command);
                         List<string> readlist = FileIO.FileHelper.ReadAllNonEmptyLines(path,"GB2312");
                         
                         
                            if(cmn <= readlist.Count && cmn > 0)
                            {
                                return readlist[cmn-1];
                            }else{
                                return "nofileline"+cmn;
                            }
                     }
                }
            }
            
            if( key.IndexOf("LINE[") >= 0 && key.IndexOf("]") > 0)
            {
               string cmd = dn.StringHelper.faz(key,"[","]");
                result = FileIO.FileHelper.GetConfigValue(path,cmd);
                return result;
            }
            
            switch (key)
            {
                case "EXIT":
                    result = "1";
                    break;
                case "TXT":
                case "TEXT":
                case "TXTA":
                    result = FileIO.FileHelper.ReadAllText(path, "GB2312", "");
                    break;
                case "TXTL":
                    result = FileIO.FileHelper.ReadAllText(path, "GB2312", "|");
                    break;
                case "TXT1":
                case "TXT2":
                case "TXT3":
                case "TXT4":
                case "TXT5":
                case "TXT6":
                case "TXT7":
                case "TXT8":
                case "TXT9":
                case "TXT10":
                case "TXT11":
                case "TXT12":
                {
                    string cLA = FileIO.FileHelper.ReadAllText(path, "GB2312", "┐");
                    int cLW = dn.StringHelper.fcl(key.Substring(3));
                    result = dn.StringHelper.fbm(cLA, cLW, '┐')[cLW - 1];
                    break;
                }
                case "PIC":
                case "PICA":
                    result = new FileIO.FileHelper().GetImageSizeInfo(path);
                    break;
                case "PICR":
                {
                    string cLX = new FileIO.FileHelper().GetImageSizeInfo(path);
                    int cLY = dn.StringHelper.fcl(dn.StringHelper.faz(cLX, "W", "H"));
                    int cLZ = dn.StringHelper.fcl(dn.StringHelper.faz(cLX, "H", "S"));
                    result = ((cLZ <= 0) ? "NoPic" : dn.StringHelper.fcn((1.0 * cLY) / cLZ));
                    break;
                }
                case "IMG":
                case "IMGA":
                    result = new FileIO.FileHelper().GetImageCornerColors(path);
                    break;
                case "RAR":
                case "RARA":
                case "SIZE":
                    result = new FileIO.FileHelper().GetFileSizeText(path);
                    break;
                case "HDPI":
                case "DPI":
                    result = new FileIO.FileHelper().GetImageDpi(path).ToString();
                    break;
                case "TYPE":
                    result = FileIO.FileHelper.ReadFileHeaderHex(path);
                    break;
                case "DOCX":
                    result = this.ReadDocxText(path);
                    break;
                default:
                    result = FileIO.FileHelper.ReadFirstLine(path, "GB2312");
                    break;
            }
 
            return result;
        }
        
        private string ReadDocxText(string filepath)
        {
            
            
            if (!File.Exists(filepath))
            {
                return "";
            }
           
            string excTempPath = filepath + ".tmp";
            FileIO.FileHelper.CopyFile(filepath, excTempPath, true);
             
            string takepwd = System.IO.Path.GetDirectoryName(excTempPath);
		
	
		takepwd = takepwd.Replace("\\","/")+"/DOCX"+DateTime.Now.ToString("mmss")+ dn.StringHelper.fcf(15)+"/";
		new FileIO.FileHelper().ExtractZip(excTempPath,takepwd);
		
		
		
		string resultstr =dp.XmlQuery2.feq( dp.XmlQuery2.fec( takepwd+"word/document.xml"),"" ); 
		
		
		FileIO.FileHelper.DeletePath(excTempPath);
		FileIO.FileHelper.DeletePath(takepwd);
		return resultstr;
            
        }
    }
}
