/*
 * Checks whether a path holds a recognised data file; the result is 1 or 0. Mode 1 accepts a file
 * by its leading bytes. Every other mode reads the file as GB2312 text and looks for an XML
 * declaration plus one of five closing root tags.
 */
using System;
using System.IO;

using FileIO;

namespace FileValidation
{
    public class FileChecker
    {
        public static int IsValidDataFile(string path, int mode = 0)
        {
            if (!File.Exists(path))
            {
                return 0;
            }

            if (mode == 1)
            {
                // "504B0304" is the ZIP local-file-header signature. The header must start with
                // it, or with "SHORT", to count.
                string header = FileHelper.ReadFileHeaderHex(path);
                if (header.IndexOf("504B0304") == 0 || header.IndexOf("SHORT") == 0)
                {
                    return 1;
                }
                return 0;
            }

            // Reads a copy named path+"bak", overwriting any existing one, and deletes it after
            // reading, so the original is only copied.
            string bakPath = path + "bak";
            FileHelper.CopyFile(path, bakPath, true);
            string content = FileHelper.ReadAllText(bakPath, "GB2312", "");
            FileHelper.DeletePath(bakPath);
            if (content.IndexOf("<?xml version") < 0)
            {
                return 0;
            }
            // The XML declaration is required first. Any one of the listed closing tags found
            // after position 0 is then enough for 1.
            if (content.IndexOf("</Files>") > 0)
            {
                return 1;
            }
            if (content.IndexOf("</QuesClasss>") > 0)
            {
                return 1;
            }
            if (content.IndexOf("</UnitInfos>") > 0)
            {
                return 1;
            }
            if (content.IndexOf("</Examinations>") > 0)
            {
                return 1;
            }
            if (content.IndexOf("</SysCtrlFaces>") > 0)
            {
                return 1;
            }
            return 0;
        }
    }
}
