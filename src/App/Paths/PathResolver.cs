namespace App.Paths
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Xml;


    public class PathResolver
    {
        public static string BasePath
        {
            get { return basePath; }
            set { basePath = value; }
        }

        private static string basePath = "";
        public string ResolvePath(string fij, string query)
        {
            
            string result="0";
            try
            {
            string cmi = fij.Substring(7);
            
            string path = BasePath;
            if(path == "")
            {
                path = FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\oFilePath.txt","GB2312");
            }
		    path = dn.StringHelper.fba(path,'\\');
		    path = dn.StringHelper.fba(path,'/');
		
		    if(fij.Substring(4,3) == "UPG")
            {
                if(path == "")
                {
                    return "0";
                }
                var cml = System.IO.Directory.GetParent(path);
		    
			    if(cml == null)
			    {
				    return "0";
			    }
		    
			    path = cml.FullName;
			    if(path == null)
				{
				    return "0";
				}
		    }
			if( cmi.IndexOf("|") > 0)
			{
			    path = path+"\\"+dn.StringHelper.fau(cmi,"|")+"\\"+dn.StringHelper.fas(cmi,"|");
			}else{
			    path = path+"\\"+cmi;
			}

        
           result = new App.Records.RecordItem().ResolveFileQuery(path,query);
 
           
           FileIO.FileHelper.WriteTextFile("123_path.txt",path,"GB2312");
           
            }
            catch
            {
            }
           
            
            return result;
        }
        
        public string RunQuery(string fij, string query)
        {
            
            string result="0"; 
            try
            {
             string option = "";
            string option2 = "";
            int optionIndex =  0;
            
            string path = BasePath;
            if(path == "")
            {
                path = FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\oFilePath.txt","GB2312");
            }
		    path = dn.StringHelper.fba(path,'\\');
		    path = dn.StringHelper.fba(path,'/');
		    
		    string fileKey = dn.StringHelper.fau(fij.ToUpper().Trim(),"PATH");
		   
            result = new App.Files.FileQueryService().QueryItem(fileKey,query,path,option,option2,optionIndex) ; 
            }
            catch
            {
            }
           
            
            return result;
        }
        
		public static string ReadXmlValue(
		XmlNode anode
		,string tQN
		,string tN
		,string tN2
		)
		{
			if(anode == null){return "NULL_Node1";}
			
			XmlNode node=anode;
			
			string tExN = tQN;
			if(tQN.IndexOf("|") > 0 )
			{
				tExN = dn.StringHelper.fav(tQN.Trim(),"|");
				string tQN2=   dn.StringHelper.fas(tQN.Trim(),"|");
				
				
				node = dp.XmlQuery2.feh(anode,tQN2,tN,tN2,"0","0","0","0","0","0");
			}
			
			string result ="";
			
			int num1 = tExN.IndexOf("[");
			int num2 = tExN.IndexOf("]");
			
			int num3 = tExN.IndexOf("-");
			int num6 = tExN.IndexOf("~");
			
			if(tExN.Trim() == "")
			{
				result = dp.XmlQuery2.fel(node);
			}else if(num1 >= 0 && num3 > num1 && num2 > num3)
			{
				 result = dp.XmlQuery2.fel(node);
				 
				 string tB=dn.StringHelper.faz(tExN,"[","-");
				 string tB2= dn.StringHelper.faz(tExN,"-","]");
				result =  dn.StringHelper.faz(result,tB,tB2);
			}else  if(num1 >= 0 && num6 > num1 && num2 > num6){
				 result = dp.XmlQuery2.fel(node);
				 
				 string tB=dn.StringHelper.faz(tExN,"[","~");
				 string tB2= dn.StringHelper.faz(tExN,"~","]");
				result =  dn.StringHelper.faz(result,tB,tB2).Replace("'","").Replace("\"","");
			}else{
				List<string> kpr = dn.StringHelper.fbm(tExN,0,';');
				string tN4 = "0"; 
				string tN5 = "0"; 
				string tQN6 = tExN; 
				if(kpr.Count>=3)
				{
					tQN6= kpr[0];
					tN4=kpr[1] ;
					tN5=kpr[2] ;
				}
				result = dp.XmlQuery2.fel(  dp.XmlQuery2.feh(node,tQN6,tN,tN2,tN4,tN5,"0","0","0","0") );
			}
			
		 return result;
		}
		
		public static string ApplyRange(string bcbResult,string tQN)
		{
			string result =bcbResult;
			
			int num1 = tQN.IndexOf("[");
			int num2 = tQN.IndexOf("]");
			
			int num3 = tQN.IndexOf("-");
			int num6 = tQN.IndexOf("~");
			
			if(num1 >= 0 && num3 > num1 && num2 > num3)
			{
			
				 string tB=dn.StringHelper.faz(tQN,"[","-");
				 string tB2= dn.StringHelper.faz(tQN,"-","]");
				result =  dn.StringHelper.faz(bcbResult,tB,tB2);
			}else  if(num1 >= 0 && num6 > num1 && num2 > num6){
			
				 string tB=dn.StringHelper.faz(tQN,"[","~");
				 string tB2= dn.StringHelper.faz(tQN,"~","]");
				result =  dn.StringHelper.faz(bcbResult,tB,tB2).Replace("'","").Replace("\"","");
			}
			
		 return result;
		}

		public static string ConvertAndApply(string tValue, string tQN, string tQ2)
		{
			string result = "";
            switch (tQ2)
            {
                case "NSPA":
               result =  dn.StringHelper.fbd(tValue);
               break;
                case "NCTR":
               result =  dn.StringHelper.fbe(tValue);
               break;
                case "NSPE":
               result =  dn.StringHelper.fbf(tValue);
               break;
                case "NENR":
               result =  dn.StringHelper.fbg(tValue);
               break;
                case "SIMP":
               result =  dn.StringHelper.fbh(tValue);
               break;
               
               case "NUMB":
               result =  dn.StringHelper.fbi(tValue);
               break;
                
                default:
                result = tValue;
               break;
        
            }
             
			string value = ApplyRange(result,tQN);
			
			return value;
		}
    }
}
