using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Spreadsheets;

namespace ce
{
    // xlsx 题库/名单的读写：读取交给 Spreadsheets.ExcelReader，写入用 NPOI
    public class DataGateway
    {
        // 第 sheetNo 张表的数据行（跳过表头），失败返回 null
        public DataTable LoadTable(string filePath, bool hasHeader, string sheetNo)
        {
            try
            {
                return new ExcelReader().ExcelFile2DataTable(filePath, sheetNo);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable eki(string filePath, bool hasHeader, string sheetNo)
        {
            return LoadTable(filePath, hasHeader, sheetNo);
        }

        public DataTable getDataTechQuestionTable(string filePath, bool hasHeader, string sheetNo)
        {
            return LoadTable(filePath, hasHeader, sheetNo);
        }

        // 每行一条逗号连接的文本，第 0 条是表头
        public List<string> ekh(string filePath, bool hasHeader, string sheetNo)
        {
            List<string> lines = new List<string>();
            List<string> head = ExcelReader.ReadRowValues(filePath, 0, sheetNo);
            if (head == null)
            {
                return lines;
            }
            lines.Add(string.Join(",", head));
            DataTable table = LoadTable(filePath, hasHeader, sheetNo);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    lines.Add(string.Join(",", row.ItemArray));
                }
            }
            return lines;
        }

        // 把逗号分隔的各行写成新的 xlsx 文件
        public bool ekg(List<string> lines, string filePath)
        {
            try
            {
                XSSFWorkbook book = new XSSFWorkbook();
                ISheet sheet = book.CreateSheet("Sheet1");
                for (int i = 0; i < lines.Count; i++)
                {
                    IRow row = sheet.CreateRow(i);
                    string[] cells = lines[i].Split(',');
                    for (int j = 0; j < cells.Length; j++)
                    {
                        row.CreateCell(j).SetCellValue(cells[j]);
                    }
                }
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    book.Write(fs);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
