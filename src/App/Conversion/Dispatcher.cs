namespace App.Conversion
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    
    
    public class Dispatcher
    {
        public  List<string> DispatchByExtension( string tIStype,string fC,string fC2,int dpivalue, string logos = "",
		string logoname = "")
        {
            List<string> result= new List<string>();
            
            new FileIO.FileHelper().KillOfficeProcesses();
            string tAI=dn.StringHelper.far(tIStype,1);
            App.Paths.PathResolver.BasePath = System.IO.Path.GetDirectoryName(fC);
            
            switch( tAI )
            {
            case "W":
                FileIO.FileHelper.KillProcessByName("WINWORD");
                FileIO.FileHelper.KillProcessByName("WPS");
                result = new WordDocs.DocxReader().ReadBatchFromText( fC,  fC2,  dpivalue);
                break;

            case "E":
                FileIO.FileHelper.KillProcessByName("EXCEL");
                FileIO.FileHelper.KillProcessByName("ET");
                result = new XlsxReader.WorkbookReader().ReadReferenceList(fC,fC2,dpivalue);
                break;

            case "P":
                FileIO.FileHelper.KillProcessByName("POWERPNT");
                FileIO.FileHelper.KillProcessByName("WPP");
                result = new PptxAnalysis.PptxReader().SplitAndQueryBatch(fC,fC2,dpivalue);
                break;

            case "H":
                FileIO.FileHelper.KillProcessByName("MSACCESS");
                result = new Gallaro.Access.AccessMetadataReader().ParseAndReadMetadata(fC,fC2,'◎');
                break;

            case "S":
                FileIO.FileHelper.KillProcessByName("PHOTOSHOP");
                result = new PsdLayers.PsdLayerReader().ResolveLayerValuesFromText(fC,fC2,dpivalue);
                break;

            case "G":
                result = new RangeLookup.TextRangeReader().ExtractResults(fC,fC2,dpivalue);
                break;

            case "F":
                FileIO.FileHelper.KillProcessByName("FRONTPG");
                result =  new XmlQuery.XmlValueExtractor().GetValues(fC,fC2,'◎');
                break;
            case "L":
            {
                FileIO.FileHelper.KillProcessByName("FLASH");
                string text4 = dn.StringHelper.far(tIStype, 2);
                if (text4 == "L5" || text4 == "L6" || text4 == "L7" || text4 == "L8" || text4 == "L9")
                {

                    result = new XflExport.XflExporter().ExportQueries( fC,  fC2, '◎',  "");
                    FileIO.FileHelper.KillProcessByName("FLASH");
                }
                else
                {
                    FileIO.FileHelper.KillProcessByName("FLASH");
                    result = new XflExport.XflExporter().ExportQueries( fC,  fC2, '◎',  logos);
                    Thread.Sleep(500);
                    FileIO.FileHelper.KillProcessByName("FLASH");
                }

                FileIO.FileHelper.KillProcessByName("FLASH");
                break;
            }
            default:
                result = new App.Files.FileQueryService().QueryItems(fC,  fC2, logos,  tIStype,  dpivalue);
                break;
            }

            return result;
        }
        
        
    }
}
