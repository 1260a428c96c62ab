using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using App.Exam.Config;
using AppCore;
using ClassConfig;
using Grading;
using Ionic.Zip;
using Xunit;

namespace ZalneVik.Tests
{
    // Operation questions graded as ScoreReportForm grades them: the student's saved file, an answer key
    // in the real format ("key,level,op,source,target,remark,expected" lines joined by ◎), ScoreGrader.
    public class GradingTests
    {
        const string WNs = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        static readonly string Dir = Path.Combine(Application.StartupPath, "gradework");

        public GradingTests()
        {
            ProgramFolderTest.FreshStart();
            Environment.CurrentDirectory = Application.StartupPath;
            Directory.CreateDirectory(Dir);
            List<ClassSettings> classes = new List<ClassSettings>();
            foreach (string c in new[] { "W1", "E1", "P1", "L5", "F1", "X1", "H1", "S1", "G1" }) classes.Add(new ClassSettings { qClass = c });
            AppConfig.SetQuestionClasses(classes);
            AppConfig.SetPageIndex(0);
        }

        static ExamSettings Grade(string cls, string file, string key, float scale)
        {
            ExamSettings q = new ExamSettings { qClass = cls, qStAnswer = key, oMainFileName = file };
            q.SetFullScore(scale);
            q.SetDirectory(Dir + "\\");
            AppConfig.SetQuestionIndex(0);
            return new ScoreGrader().ScoreQuestion(q);
        }

        static void Zip(string file, params string[] partsAndXml)
        {
            using (ZipFile zip = new ZipFile(Encoding.UTF8))
            {
                for (int i = 0; i < partsAndXml.Length; i += 2) zip.AddEntry(partsAndXml[i], partsAndXml[i + 1], Encoding.UTF8);
                zip.Save(Path.Combine(Dir, file));
            }
        }

        static void Docx(string file, string body)
        {
            Zip(file, "word/document.xml", "<w:document xmlns:w=\"" + WNs + "\"><w:body>" + body + "</w:body></w:document>");
        }

        static string Para(string text, string pPr = "", string rPr = "")
        {
            return "<w:p><w:pPr>" + pPr + "</w:pPr><w:r><w:rPr>" + rPr + "</w:rPr><w:t>" + text + "</w:t></w:r></w:p>";
        }

        static void WordFile(string file, string font, string align)
        {
            string cell = "<w:tc><w:p><w:r><w:t>{0}</w:t></w:r></w:p></w:tc>";
            Docx(file, Para("成绩统计", "<w:jc w:val=\"" + align + "\"/>", "<w:rFonts w:eastAsia=\"" + font + "\"/>")
                + "<w:tbl><w:tr>" + string.Format(cell, "姓名") + string.Format(cell, "成绩") + "</w:tr><w:tr>"
                + string.Format(cell, "张三") + string.Format(cell, "90") + "</w:tr></w:tbl><w:sectPr/>");
        }

        const string WordKey = "1,2,==,PATX001,FTFN,标题字体,黑体◎2,2,==,PATX001,PFAL,标题对齐,center"
            + "◎3,1,==,TABL10101,ROCT,表格行数,2◎3,1,==,CELL10102,TEXT,表头内容,成绩";

        [Fact]
        public void WordDocumentDoneRightScoresFullPoints()
        {
            WordFile("w.docx", "黑体", "center");
            ExamSettings q = Grade("W1", "w.docx", WordKey, 6);
            Assert.Equal(6f, q.GetScore());
            Assert.DoesNotContain("×", q.GetReport());
            Assert.Contains("√第3小题 表格行数-操作正确。", q.GetReport());
            // an unregistered copy grades only the free papers (number a multiple of 100)
            AppConfig.SetPageIndex(7);
            float unregistered = Grade("W1", "w.docx", WordKey, 6).GetScore();
            AppConfig.SetPageIndex(0);
            Assert.Equal(0f, unregistered);
            Assert.False(Directory.GetDirectories(Dir, "DOCX*").Length > 0, "the reader's work folder is left behind");
        }

        [Fact]
        public void WordDocumentWithWrongAlignmentLosesThoseAndSaysWhich()
        {
            WordFile("w2.docx", "黑体", "left");
            ExamSettings q = Grade("W1", "w2.docx", WordKey, 6);
            Assert.Equal(4f, q.GetScore());
            Assert.Contains("×第2小题 标题对齐-操作错误。", q.GetReport());
            Assert.Contains("√第1小题 标题字体-操作正确。", q.GetReport());
        }

        // the same key line feeds RecordItem (the readers) and ScoreEntry (the scores): a blank line, an
        // expected value holding commas, a group of alternatives (negative level) and a level-0 item must
        // leave both lists paired
        [Fact]
        public void AnswerKeyLinesPairWithReaderValues()
        {
            Docx("k.docx", Para("Hello, world", "<w:jc w:val=\"center\"/>") + "<w:sectPr/>");
            string key = "◎1,2,==,PATX001,TEXT,段落文字,Hello, world,,◎ ◎2,-1,==,PATX001,PFAL,对齐,right"
                + "◎2,-1,==,PATX001,PFAL,对齐,center◎3,0,==,PATX001,FTFB,加粗,1";
            ExamSettings q = Grade("W1", "k.docx", key, 3);
            Assert.Equal(2f, q.GetScore());
            Assert.Contains("√第1小题 段落文字-操作正确。", q.GetReport());
            Assert.Contains("√第2小题 对齐-操作正确。", q.GetReport());
            Assert.Contains("×第3小题 加粗-操作错误。", q.GetReport());
        }

        // a paragraph's "//w:sectPr" lookup must stay inside that paragraph, or every paragraph
        // ends a section and the second section starts at the wrong paragraph
        [Fact]
        public void SecondSectionOfNestedSectionsReadsItsOwnPageSettings()
        {
            Docx("s.docx", Para("第一节") + Para("第一节末", "<w:sectPr><w:pgSz w:w=\"11906\" w:h=\"16838\"/></w:sectPr>")
                + Para("第二节") + Para("完")
                + "<w:sectPr><w:pgSz w:w=\"16838\" w:h=\"11906\" w:orient=\"landscape\"/></w:sectPr>");
            string key = "1,1,==,PAGE001,PSPW,第一节纸宽,11906◎2,1,==,PAGE002,PSPW,第二节纸宽,16838"
                + "◎2,1,==,PAGE002,PSPO,第二节方向,landscape◎3,1,==,PAGE002,PSCF,第二节首段,3";
            ExamSettings q = Grade("W1", "s.docx", key, 4);
            Assert.True(q.GetScore() == 4f, q.GetReport());
        }

        [Fact]
        public void ExcelFormulaAndCellFormatScoreFullPoints()
        {
            string ns = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
            Zip("e.xlsx",
                "xl/workbook.xml", "<workbook " + ns + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"成绩\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                "xl/styles.xml", "<styleSheet " + ns + "><numFmts count=\"1\"><numFmt numFmtId=\"164\" formatCode=\"0.00\"/></numFmts><fonts><font><sz val=\"11\"/><name val=\"宋体\"/></font><font><b/><sz val=\"11\"/><name val=\"宋体\"/></font></fonts>"
                    + "<cellXfs><xf numFmtId=\"0\" fontId=\"0\"/><xf numFmtId=\"164\" fontId=\"1\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>",
                "xl/worksheets/sheet1.xml", "<worksheet " + ns + "><sheetData><row r=\"1\"><c r=\"A1\"><v>2</v></c><c r=\"B1\"><v>3</v></c><c r=\"C1\" s=\"1\"><f>A1*B1</f><v>6</v></c></row>"
                    + "<row r=\"2\"><c r=\"C2\"><f t=\"shared\" ref=\"C2:C3\" si=\"0\">ROUND(A2*1.5,2)</f></c></row><row r=\"3\"><c r=\"C3\"><f t=\"shared\" si=\"0\"/></c></row></sheetData></worksheet>");
            string key = "1,2,==,CELL1C1,FUNC,乘积公式,A1*B1◎1,1,N=,CELL1C1,CEDC,乘积,6"
                + "◎2,1,==,CELL[成绩]C1,CEDT,数字格式,0.00◎2,1,==,CELL1C1,CEFB,加粗,1◎3,1,==,CELL1C3,FUNC,填充的公式,ROUND(A3*1.5,2)";
            ExamSettings q = Grade("E1", "e.xlsx", key, 6);
            Assert.True(q.GetScore() == 6f, q.GetReport());
        }

        [Fact]
        public void PowerPointSlideScoresFullPoints()
        {
            string p = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
            string rels = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">{0}</Relationships>";
            string rel = "<Relationship Id=\"{0}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/{1}\" Target=\"{2}\"/>";
            Zip("p.pptx",
                "ppt/presentation.xml", "<p:presentation " + p + "><p:sldIdLst><p:sldId id=\"256\" r:id=\"rId2\"/></p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/></p:presentation>",
                "ppt/_rels/presentation.xml.rels", string.Format(rels, string.Format(rel, "rId1", "theme", "theme/theme1.xml") + string.Format(rel, "rId2", "slide", "slides/slide1.xml")),
                "ppt/theme/theme1.xml", "<a:theme " + p + " name=\"Office 主题\"/>",
                "ppt/slides/slide1.xml", "<p:sld " + p + "><p:cSld><p:spTree><p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"标题 1\"/></p:nvSpPr><p:txBody><a:p><a:pPr algn=\"ctr\"/>"
                    + "<a:r><a:rPr sz=\"4400\" b=\"1\"><a:ea typeface=\"黑体\"/></a:rPr><a:t>欢迎</a:t></a:r></a:p></p:txBody></p:sp></p:spTree></p:cSld><p:transition><p:fade/></p:transition></p:sld>");
            string key = "1,1,==,PPTX,SLCT,幻灯片数,1◎1,1,==,PPTX,THME,主题,Office 主题◎2,1,==,SHAP001|标题 1,TEXT,标题文字,欢迎"
                + "◎2,1,==,SHAP001|标题 1,FTFN,标题字体,黑体◎2,1,==,SHAP001|标题 1,PFAL,标题对齐,ctr◎3,1,==,SLID001,TRAN,切换效果,fade";
            ExamSettings q = Grade("P1", "p.pptx", key, 6);
            Assert.True(q.GetScore() == 6f, q.GetReport());
        }

        [Fact]
        public void FlashXflDocumentScoresFullPoints()
        {
            string layer = "<DOMLayer name=\"{0}\"><frames><DOMFrame index=\"0\" duration=\"{1}\"/></frames></DOMLayer>";
            Zip("a.fla", "DOMDocument.xml", "<DOMDocument xmlns=\"http://ns.adobe.com/xfl/2008/\" width=\"800\" height=\"600\"><timelines><DOMTimeline name=\"场景 1\"><layers>"
                + string.Format(layer, "背景", 1) + string.Format(layer, "动画", 20) + "</layers></DOMTimeline></timelines></DOMDocument>");
            string key = "1,1,==,HEAD,WITH,舞台宽度,800◎2,1,==,LAYR01,NAME,图层名称,动画◎2,1,==,LAYR01,FRCT,动画帧数,20◎3,1,==,SYMB,01,舞台高度,600";
            ExamSettings q = Grade("L5", "a.fla", key, 4);
            Assert.True(q.GetScore() == 4f, q.GetReport());
        }

        [Fact]
        public void WebPageScoresFullPoints()
        {
            File.WriteAllText(Path.Combine(Dir, "index.html"), "<HTML><head><title>我的主页</title></head><body><h1 align=center>欢迎</h1>"
                + "<table border=1><tr><td>甲<td>乙</table></body></HTML>", Encoding.GetEncoding("GB2312"));
            string key = "1,1,==,INER,head/title,网页标题,我的主页◎2,1,->,ATTR,body/h1,标题居中,center◎3,1,==,LIST,body/table/tr/td,单元格数,2";
            ExamSettings q = Grade("F1", "index.html", key, 3);
            Assert.True(q.GetScore() == 3f, q.GetReport());
        }

        [Fact]
        public void PictureFilePropertiesScoreFullPoints()
        {
            using (Bitmap bmp = new Bitmap(40, 30))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                byte[] jpg = ms.ToArray();
                Assert.Equal("JFIF", Encoding.ASCII.GetString(jpg, 6, 4));
                jpg[13] = 1;
                jpg[14] = jpg[16] = 300 >> 8;
                jpg[15] = jpg[17] = 300 & 255;
                File.WriteAllBytes(Path.Combine(Dir, "logo.jpg"), jpg);
            }
            string key = "1,1,==,logo.jpg,PROPWIDTH,图片宽度,40 像素◎2,1,==,logo.jpg,PROPDPI,图片分辨率,300 dpi";
            ExamSettings q = Grade("X1", "logo.jpg", key, 2);
            Assert.True(q.GetScore() == 2f, q.GetReport());
        }

        [Fact]
        public void PhotoshopLayersScoreFullPoints()
        {
            MemoryStream f = new MemoryStream(), layer = new MemoryStream();
            Action<Stream, long, int> n = (s, v, len) => { for (int i = len - 1; i >= 0; i--) s.WriteByte((byte)(v >> (8 * i))); };
            Action<Stream, string> a = (s, t) => { byte[] b = Encoding.ASCII.GetBytes(t); s.Write(b, 0, b.Length); };
            a(f, "8BPS"); n(f, 1, 2); n(f, 0, 6); n(f, 3, 2); n(f, 2, 4); n(f, 4, 4); n(f, 8, 2); n(f, 3, 2); n(f, 0, 4);
            n(f, 28, 4); a(f, "8BIM"); n(f, 1005, 2); n(f, 0, 2); n(f, 16, 4);
            for (int i = 0; i < 2; i++) { n(f, 300 << 16, 4); n(f, 1, 2); n(f, 1, 2); }
            // one layer "标题" (rows 0-2, columns 1-3), no channel data
            n(layer, 1, 2); n(layer, 0, 4); n(layer, 1, 4); n(layer, 2, 4); n(layer, 3, 4); n(layer, 0, 2); a(layer, "8BIMnorm");
            n(layer, 0xFF000000, 4); n(layer, 8 + 8 + 12 + 16, 4); n(layer, 0, 8); n(layer, 5, 1); a(layer, "title\0\0");
            a(layer, "8BIMlyid"); n(layer, 4, 4); n(layer, 7, 4);
            a(layer, "8BIMluni"); n(layer, 8, 4); n(layer, 2, 4); layer.Write(Encoding.BigEndianUnicode.GetBytes("标题"), 0, 4);
            n(f, layer.Length + 8, 4); n(f, layer.Length, 4); layer.WriteTo(f); n(f, 0, 4);
            n(f, 0, 2); f.Write(new byte[3 * 2 * 4], 0, 24);
            File.WriteAllBytes(Path.Combine(Dir, "p.psd"), f.ToArray());
            string key = "1,1,==,HEAD001,WITH,画布宽度,4◎1,1,N=,HEAD001,HDPI,分辨率,300◎2,1,==,LAYRA标题,LEFT,图层位置,1◎2,1,==,LAYRA标题,VISB,图层可见,True";
            ExamSettings q = Grade("S1", "p.psd", key, 4);
            Assert.True(q.GetScore() == 4f, q.GetReport());
        }

        // a Python program is run by python3 and what it prints is checked
        [Fact]
        public void PythonProgramSavedRightScoresFullPointsAndWrongLess()
        {
            string key = "1,2,==,TEXT,NSPA,乘积,12";
            File.WriteAllText(Path.Combine(Dir, "calc.py"), "a = 3\r\nb = 4\r\nprint(a * b)\r\n");
            ExamSettings q = Grade("G1", "calc.py", key, 2);
            Assert.True(q.GetScore() == 2f, q.GetReport());
            File.WriteAllText(Path.Combine(Dir, "calc.py"), "a = 3\r\nb = 4\r\nprint(a + b)\r\n");
            Assert.True(Grade("G1", "calc.py", key, 2).GetScore() < 2f);
        }

        // through the GallaroCtrlAcc stand-in (mdbtools); .ci/test puts the sample database in testdata/
        [Fact]
        public void AccessDatabaseScoresFullPoints()
        {
            File.Copy(Path.Combine(Application.StartupPath, "testdata", "fruit.mdb"), Path.Combine(Dir, "fruit.mdb"), true);
            string key = "1,1,==,BASE,TCUT,表的数量,5◎2,1,==,TABLFruit,FKEY,主键,Fruit◎2,1,==,TABLFruit|Fruit,FLEN,字段长度,50"
                + "◎3,1,==,TABLFruit|Fruit,DATAFiber|9,查询记录,Blackberry";
            ExamSettings q = Grade("H1", "fruit.mdb", key, 4);
            Assert.True(q.GetScore() == 4f, q.GetReport());
        }

        [Theory]
        [InlineData("==", "黑体", "黑体", true), InlineData("==", "黑体", "宋体", false), InlineData("", " a ", "a", true)]
        [InlineData("->", "ABCdef", "cde", true), InlineData("->", "abc", "x", false), InlineData("!>", "abc", "x", true), InlineData("!>", "abc", "b", false)]
        [InlineData("L>", "abc", "ab", true), InlineData("L>", "abc", "bc", false), InlineData("R>", "abc", "bc", true), InlineData("R>", "abc", "ab", false)]
        [InlineData("<-", "bc", "abcd", true), InlineData("<-", "x", "abcd", false), InlineData("<!", "x", "abcd", true), InlineData("<!", "bc", "abcd", false)]
        [InlineData("<L", "ab", "abcd", true), InlineData("<L", "bc", "abcd", false), InlineData("<R", "cd", "abcd", true), InlineData("<R", "bc", "abcd", false)]
        [InlineData("!=", "a", "b", true), InlineData("!=", "A", "a", false)]
        [InlineData("#=", "¥ 12", "￥12", true), InlineData("~=", "ABC", "abc", true), InlineData("#=", "ab", "abc", false)]
        [InlineData("=2", "B", "a::b", true), InlineData("=2", "c", "a::b", false)]
        [InlineData("N=", "100.5", "100", true), InlineData("N=", "102", "100", false), InlineData("D=", "abc", "abc", false), InlineData("M=", "104", "100", true), InlineData("N=", "-5", "-10", false)]
        [InlineData("N1", "20", "10~20", true), InlineData("D1", "30", "10~20", false), InlineData("M1", "10.3", "5~10", true), InlineData("T=", "1", "1", false)]
        [InlineData("<>", "5", "1::9", true), InlineData("<>", "10", "1::9", false), InlineData("<>", "11", "10##2", true)]
        [InlineData(">=", "5", "5", true), InlineData(">>", "5", "5", false), InlineData("<=", "5", "5", true), InlineData("<<", "4", "5", true), InlineData("<<", "x", "5", false)]
        [InlineData("FE", "=sum(a1:a3)[x]", "=sum(a1:a3)$", true), InlineData("FE", "=sum(a1)", "=sum(a2)", false)]
        [InlineData("IN", "b", "a~b~c", true), InlineData("IN", "B", "a~b", false), InlineData("IE", "B", "a~b", true)]
        [InlineData("IG", "a b", "ab~c", true), InlineData("IF", "A B", "ab~c", true), InlineData("IH", "a-b", "ab~c", true), InlineData("IG", "x", "ab~c", false)]
        [InlineData("E2", "red green blue", "red~blue~pink", true), InlineData("E3", "red green blue", "red~blue~pink", false)]
        [InlineData("F1", "Red Car", "dc", true), InlineData("G1", "a b", "ab", true), InlineData("H1", "a-b-c", "b,c", true)]
        [InlineData("J1", "xbcy", "[x-y]a~z", false), InlineData("J1", "xaby", "[x-y]a~z", true), InlineData("K2", "xa by", "[x-y]a~b", true)]
        [InlineData("JU", "xaby", "[x-y]a##b", false), InlineData("KU", "xay", "[x-y]a", true)]
        [InlineData("U>", "abc", "x~y", true), InlineData("U>", "abc", "x~b", false)]
        [InlineData("EU", "abc", "a~x##z", true), InlineData("EU", "abc", "a##c", false), InlineData("FU", "abc", "a~x##z", false)]
        [InlineData("A1", "abc", "abd", true), InlineData("B2", "abc", "abd", false), InlineData("C1", "abc", "abd", true), InlineData("C1", "abc", "xyz", false)]
        [InlineData("CR", "ff0000", "f00a05", true), InlineData("CR", "ff0000", "e00000", false), InlineData("CS", "ff0000", "fd0102", true), InlineData("CM", "00ff00", "ff0000~01fe00", true)]
        [InlineData("CC", "0#ff0000_1#ff0000_2#00ff00_3#0000ff_4#000000", "0#f00000_1#ff0000_2#00f000_3#0000ff_4#ffffff", true)]
        [InlineData("CD", "0#ff0000_1#ff0000_2#00ff00_3#0000ff_4#000000", "0#f00000_1#ff0000_2#00f000_3#0000ff_4#000000", false)]
        [InlineData("CE", "0#111111=0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", true)]
        [InlineData("CG", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000=0#00ff00", false)]
        [InlineData("CF", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0001", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", true)]
        [InlineData("CH", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", "0#ff0000_1#ff0000_2#ff0000_3#ff0000_4#ff0000", true)]
        [InlineData("==", "Gallaro_Nofile_c:\\a.docx*", "Gallaro_Nofile_c:\\a.docx*", false)]
        public void RuleMatcherOperators(string op, string value, string expected, bool match)
        {
            Assert.Equal(match, Rules.RuleMatcher.MatchRule(op, value, expected));
        }
    }
}
