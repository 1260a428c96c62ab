namespace RtfExport  {
  public class RtfFormatter {
    // 显示题目
    public static  string ConvertToRtf ( string txt ) {
      // Null or empty input returns an empty string instead of an empty document.
      if ( txt == null ) {
        return "";
      }
      if ( txt == null || (string.Compare(txt,"")==0) ) {
        return "";
      }
      string revStr = "\\par ";

      System.Text.StringBuilder strVal = new System.Text.StringBuilder();
      strVal.Append(BuildRtfHeader("22","288"));
      string [] arrStr = dn.StringHelper.Split(txt,0,'◎').ToArray();
      string val;
      foreach ( string tmpVa in arrStr ) {
        // Appending a space before taking the first character keeps empty segments from throwing.
        // A leading √ colours the segment green (cf2), × colours it red (cf1), and anything else
        // uses the default colour.
        val = (tmpVa.Trim() + " ").Substring(0,1);
        //distribute the color: red,green
        if ( val=="√" ) {
          strVal.Append("\\cf2 ");
        } else {
          if ( val=="×" ) {
            strVal.Append("\\cf1 ");
          } else {
            strVal.Append("\\cf0 ");
          }
        }
        strVal.Append(tmpVa + revStr);
      }
      string strValue = strVal.ToString();
      if ( strValue.Contains("¤") ) {
        strValue = ReplacePictureMarkers(strValue, "");
      }
      if ( strValue.Contains("〓[") ) {
        strValue = FormatLinkMarker(strValue);
      }
      return EscapeUnicode(strValue+"\\cf0"+"\\par}");
    }
    // 显示题目,careStr,分析
    public static string BuildQuestionRtf ( App.Exam.Config.ExamSettings curQues, bool showCare, bool showAnalysis ) {
      // A "NOTITLE" title outputs only the analysis in blue. Otherwise the title is numbered
      // unless display mode is 0 or the index is negative, and classes starting with A or B get
      // four lettered options. Classes starting with C get true/false options. The score report
      // and analysis are appended when requested.
      string revStr = "\\par ";
      System.Text.StringBuilder returnStr = new System.Text.StringBuilder();
      returnStr.Append(BuildRtfHeader("22","288"));
      string vtitle = curQues.qTitle.Replace("\\\\","\\");
      vtitle = vtitle.Replace("\\\\","\\");
      if ( string.Compare(vtitle,"NOTITLE") != 0 ) {
        //add quesIndex
        if ( AppCore.AppConfig.GetDisplayMode() == 0 || curQues.GetIndex() < 0 ) {
          returnStr.Append(ApplyColorTags(vtitle) + revStr);
        } else {
          returnStr.Append((curQues.GetIndex() + 1) + "." + ApplyColorTags(vtitle) + revStr);
        }

        //if it's an readingQuestion
        if ( "AB".IndexOf(curQues.qClass.Substring(0,1)) >= 0 ) {
          returnStr.Append("[A]." );
          returnStr.Append(EscapeRtf(curQues.GetPrefix()) + revStr);

          returnStr.Append("[B]." );
          returnStr.Append(EscapeRtf(curQues.GetSuffix()) + revStr);

          returnStr.Append("[C]." );
          returnStr.Append(EscapeRtf(curQues.GetSeparator()) + revStr);

          returnStr.Append("[D]." );
          returnStr.Append(EscapeRtf(curQues.GetDefaultName()) + revStr);
        }
        if ( curQues.qClass.Substring(0,1) == "C" ) {
          returnStr.Append("[A].正确" + revStr);
          returnStr.Append("[B].错误" + revStr);
        }
        //if it's an urged Question
        if ( showCare == true ) {
          string score = curQues.GetScore().ToString();
          string urgeValue = EscapeRtf(curQues.GetReport());
          urgeValue = urgeValue.Replace("\\","\\\\");
          // In the score report × switches to red and √ to green, and the report is introduced
          // with a dark-red heading (cf3).
          urgeValue = urgeValue.Replace("×","\\cf1 ");
          urgeValue = urgeValue.Replace("√","\\cf2 ");

          urgeValue = EscapeRtfBraces(urgeValue);
          returnStr.Append("\\cf3 "+revStr);
          returnStr.Append("【评分详情】" + revStr);
          returnStr.Append("第" + (curQues.GetIndex() + 1) + "题得分：" + score + revStr + urgeValue + revStr);
        }
        //if there excited au analysis
        if ( showAnalysis == true ) {
          returnStr.Append("\\cf2 " + revStr + "[试题解析]"+"\\cf4 " + revStr);
          returnStr.Append(EscapeRtf(curQues.qAnalysis));
        }
      } else {
        returnStr.Append("\\cf4 ");
        returnStr.Append(EscapeRtf(curQues.qAnalysis));
      }

      string strValue = returnStr.ToString();
      if ( strValue.Contains("¤") ) {
        strValue = ReplacePictureMarkers(strValue, curQues.qClass);
      }
      if ( strValue.Contains("〓[") ) {
        strValue = FormatLinkMarker(strValue);
      }
      return EscapeUnicode(strValue+"\\cf0"+"\\par}");
    }
    public string TextToRtf ( string txt, string fonthei = "18", string spacy = "288" ) {
      if ( txt == null ) {
        return "";
      }
      System.Text.StringBuilder strVal = new System.Text.StringBuilder();
      strVal.Append(BuildRtfHeader(fonthei,spacy));

      // The font size defaults to "18", which keeps the given size; only "22" triggers the
      // configured font size in BuildRtfHeader.
      string orgStr = ApplyColorTags(txt);
      strVal.Append(orgStr);

      strVal.Append("\\cf0"+"\\par}");
      return EscapeUnicode(strVal.ToString());
    }

    //颜色标记：[red]...[/red] 等
    private static string ApplyColorTags ( string ifilebytes ) {
      // The colour names map to the header's colour table order: red cf1, green cf2, dark red cf3,
      // blue cf4, gray cf5. Each closing tag returns to cf0.
      string tmpStr = EscapeRtf(ifilebytes).Replace("[red]","\\cf1 ").Replace("[green]","\\cf2 ").Replace("[dred]","\\cf3 ").Replace("[blue]","\\cf4 ").Replace("[gray]","\\cf5 ");
      string tmpRtnStr = tmpStr.Replace("[/red]","\\cf0 ").Replace("[/green]","\\cf0 ").Replace("[/dred]","\\cf0 ").Replace("[/blue]","\\cf0 ").Replace("[/gray]","\\cf0 ");
      tmpRtnStr = tmpRtnStr.Replace("\\\\","\\");
      // The second EscapeRtf pass doubles every backslash again. The final Replace turns the
      // doubled ones before "cf" back into single control words so the colour switches stay
      // active.
      string rtnStr = EscapeRtf(tmpRtnStr).Replace("\\\\cf","\\cf");
      return rtnStr;
    }
    //按控件宽度自动换行绘制文本
    public void DrawWrappedText ( System.Windows.Forms.Control txt, System.Windows.Forms.PaintEventArgs e, int count = 6 ) {
      //获取绘图句柄graphics
      System.Drawing.Graphics MG = e.Graphics;
      //清除控件原有的绘图
      MG.Clear(txt.BackColor);
      //读取需显示的字符串
      string str3 = txt.Text;
      //获取要显示的字符的字体
      System.Drawing.Font FF = txt.Font;
      System.Drawing.SolidBrush BB = new System.Drawing.SolidBrush(txt.ForeColor);
      //获取文本的大小
      System.Drawing.SizeF SS = MG.MeasureString(txt.Text,txt.Font);
      // Height estimate: text 450 px wide in a 200 px control gives 2.25, which rounds to 2, plus
      // 2 makes 4 lines. With a 15 px line height and count 6 that is 21 × 4 = 84 px.
      int ichars = System.Convert.ToInt16(SS.Width/txt.Width) + 2;
      txt.Height = (int)System.Convert.ToInt16((SS.Height + count)*ichars);
      txt.AutoSize = false;
      //初始横坐标为0
      float XX = 0f;
      float YY = 0f;

      //文本格式，使其内容可以向下换行显示
      System.Drawing.StringFormat SF = new System.Drawing.StringFormat();
      int i = 1;
      ichars = str3.Length;
      // Each pass finds the longest prefix that fits the width while one more character does not,
      // and draws it on row count_short. When no such break is found, the remainder is drawn and
      // the method returns.
      for ( int count_short = 0 ; count_short < ichars ; count_short ++ ) {
        int j = 0;
        for ( ; j < str3.Length ; j++ ) {
          string tempStr = str3.Substring(0,j);
          string tempStr_Next = str3.Substring(0,j+1);
          if ( MG.MeasureString(tempStr,txt.Font).Width <= txt.Width ) {
            if ( MG.MeasureString(tempStr_Next,txt.Font).Width > txt.Width ) {
              i = j;
              break;
              //不断增加字符的个数直到超出限制的宽度，得到本次绘字符数
            }
          }
        }
        if ( j == str3.Length ) {
          string str4=str3;
          // Row y is line height times row index plus count pixels of spacing per row.
          YY = System.Convert.ToInt16(SS.Height * count_short) + count_short * count;
          e.Graphics.DrawString(str4,FF,BB,XX,YY,SF);
          return;
        }
        //截取分次需要输出的文本
        string str5 = str3.Substring(0,i);
        str3 = str3.Substring(i);
        //设置初始纵坐标
        YY = System.Convert.ToInt16(SS.Height * count_short) + count_short * count;
        //画出分次获取的文本
        e.Graphics.DrawString(str5,FF,BB,XX,YY,SF);
      }
    }
    //解析内容，展示图片
    private static string LoadPictureRtf ( string ifilebytes , string levelid = "") {
      if ( ifilebytes == null ) {
        return "";
      }
      try {
        // Picture RTF is produced by placing the bitmap on the clipboard and pasting it into a new
        // RichTextBox, which overwrites whatever the clipboard held. Clipboard errors are ignored.
        System.Windows.Forms.Clipboard.Clear();
      } catch {}
      string mclass = levelid;
      // With no class given, the current question's class is used, so the question list and
      // question index must already be set.
      if ( mclass == "" ) {
        mclass = AppCore.AppConfig.GetQuestions()[AppCore.AppConfig.GetQuestionIndex()].qClass;
      }
      string mList = Study.Paths.PathHelper.EnsureLocalFile(ifilebytes,mclass,0);
      System.Drawing.Bitmap strStr = AppCore.AppConfig.GetPic(ifilebytes,mList,".rar");
      try {
        System.Windows.Forms.Clipboard.SetDataObject(strStr,false);
      } catch {}
      System.Windows.Forms.RichTextBox RTF = new System.Windows.Forms.RichTextBox();
      //使用剪贴板内容填充RichTextBox
      RTF.Paste();
      // Returns only the text between "{\pict\" and "\par}". Callers add the "{\pict\" prefix back
      // themselves.
      return dn.StringHelper.Between(dn.StringHelper.Normalize(RTF.Rtf),"{\\pict\\","\\par}");
    }
    //显示图片
    private static string ReplacePictureMarkers ( string ifilebytes , string levelid = "") {
      if ( ifilebytes == null ) {
        return "";
      }
      System.Text.StringBuilder ReturnStr = new System.Text.StringBuilder();
      string left_Vs , right_Vi;
      string vsen = ifilebytes;
      // Each marker is "¤", a letter and a six-character picture id, so seven characters must
      // follow the "¤". For example, "ab¤L123456cd" becomes "ab", a paragraph break, the picture,
      // another break, then "cd". "N" places the picture inline without breaks.
      int n = FindPictureMarker(vsen);
      while ( n >= 0 ) {
        left_Vs = vsen.Substring(0,n);
        ReturnStr.Append(left_Vs);
        left_Vs = vsen.Substring(n+1);
        right_Vi = left_Vs.Substring(1,6);
        //append the image
        if ( left_Vs.Substring(0,1) == "N" ) {
          ReturnStr.Append("{\\pict\\");
          ReturnStr.Append(LoadPictureRtf(right_Vi,levelid));
        } else {
          ReturnStr.Append("\\par {\\pict\\");
          ReturnStr.Append(LoadPictureRtf(right_Vi,levelid));
          ReturnStr.Append("\\par");
        }
        vsen = left_Vs.Substring((6 + 1));
        n = FindPictureMarker(vsen);
      }
      ReturnStr.Append(vsen);
      ReturnStr.Append("\\pard\\lang2052");
      return ReturnStr.ToString();
    }
    //带下划线显示〓[...]标记的内容
    private static string FormatLinkMarker ( string ifilebytes ) {
      if ( ifilebytes == null ) {
        return "";
      }
      System.Text.StringBuilder ReturnStr = new System.Text.StringBuilder();
      // Handles only the first marker. The text between "〓[" and "]<" is underlined in blue, the
      // text after "■" follows, and anything between "]<" and "■" is dropped.
      string matekey = dn.StringHelper.Before(ifilebytes,"〓[");
      string decryptstr = dn.StringHelper.Between(ifilebytes,"〓[","]<");
      string sourString = dn.StringHelper.After(ifilebytes,"■");
      ReturnStr.Append(matekey);
      ReturnStr.Append("\\cf4\\ul ");
      ReturnStr.Append( decryptstr);
      ReturnStr.Append("\\cf0\\ulnone ");
      ReturnStr.Append(sourString);
      ReturnStr.Append("\\pard\\lang2052");
      return ReturnStr.ToString();
    }
    //flag string="¤L","¤N","¤M"
    private static int FindPictureMarker ( string ifilebytes ) {
      int n;
      if ( ifilebytes == null ) {
        return -1;
      }
      // Returns the earliest position of the three picture markers, or -1 when none occurs.
      int i = ifilebytes.IndexOf("¤L",0);
      int j = ifilebytes.IndexOf("¤N",0);
      int k = ifilebytes.IndexOf("¤M",0);
      n = -1;
      if ( i >= 0 ) {
        n = i;
      }
      if ( j >= 0 ) {
        if ( (j < n) || (n == -1) ) {
          n = j;
        }
      }
      if ( k >= 0 ) {
        if ( (k<n) || (n == -1) ) {
          n = k;
        }
      }
      return n;
    }
    //转换特殊字符的rtf
    private static string EscapeRtf ( string ifilebytes ) {
      if ( ifilebytes == null ) {
        return "";
      }
      // Backslashes are doubled before braces are escaped, so the backslashes added in front of
      // braces are not doubled again.
      return EscapeRtfBraces(ifilebytes.Replace("\\","\\\\"));
    }
    //返回特殊字符的rtf
    private static  string EscapeRtfBraces ( string infivevalue ) {
      if ( infivevalue == null ) {
        return "";
      }
      // "◎" becomes a paragraph break; the last Replace collapses a doubled backslash before "par"
      // so the break stays a control word.
      return infivevalue.Replace("{","\\{").Replace("}","\\}").Replace("◎","\\par ").Replace("\\\\par ","\\par ");
    }

    //非ASCII字符写成\uN?，RTF读取器不按代码页解释
    private static string EscapeUnicode ( string rtf ) {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(rtf.Length);
      foreach ( char c in rtf ) {
        if ( c > 127 ) { sb.Append("\\u" + (short)c + "?"); } else { sb.Append(c); }
      }
      return sb.ToString();
    }
    private static string BuildRtfHeader ( string fonthei = "22" , string spacy = "288") {
      // "22" acts as a sentinel for the configured size. \fs is in half-points, so font size 10
      // gives 2 × 10 + 2 = 22.
      if ( string.Compare(fonthei,"22") == 0 ) {
        fonthei = (2*AppCore.AppConfig.GetFontSize()+2).ToString();
      }
      System.Text.StringBuilder ReturnStr = new System.Text.StringBuilder();
      // Charset 134 is GB2312 in RTF. With \slmult1, \sl288 gives line spacing of 288/240 = 1.2
      // lines.
      ReturnStr.Append( "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil\\fprq2\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}");
      ReturnStr.Append( "{\\colortbl ;\\red255\\green0\\blue0;\\red0\\green128\\blue0;\\red196\\green41\\blue57;\\red0\\green140\\blue210;\\red20\\green20\\blue20;}" );
      ReturnStr.Append( "\\viewkind4\\uc1\\pard\\sl" + spacy + "\\slmult1\\lang2052\\f0\\fs" + fonthei + " ");
      return ReturnStr.ToString();
    }
  }
}
