/*
 * Positions WinForms controls inside a parent, draws a colored border on chosen sides of a panel,
 * and renders QR code bitmaps with ZXing. The layout methods are static and only set Left and Top
 * from the parent's size. Border drawing and QR creation are instance methods. CreateQrCode is a
 * black-on-white shortcut into CreateColoredQrCode, which builds and configures a fresh
 * BarcodeWriter on each call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
 #region//↓----------↓ZXING↓-----------↓
 using ZXing.Common;
 using ZXing;
 using ZXing.QrCode.Internal;
 using ZXing.Rendering;
 #endregion//↑----------↑ZXING↑-----------↑


namespace App.Barcodes
{
    public class BarcodeHelper
    {
        /// <summary>
        /// 控制两个控件居中
        /// </summary>
        /// <param name="control">待居中的控件</param>
        /// <param name="parent">父控件</param>
        /// <param name="mode">居中方式:空或"A":水平垂直都居中,"H":水平居中,"V":垂直居中</param>
        public static void CenterControl(Control control, Control parent, String mode = "A")
        {
            // Any mode other than "H" or "V", including null, centers on both axes. Example: a
            // parent width of 300 and a control width of 100 give Left = 100; integer division
            // drops an odd remainder.
            if (mode == "H") { control.Left = (parent.Width - control.Width) / 2; return; }
            else if (mode == "V") { control.Top = (parent.Height - control.Height) / 2; return; }
            else
            {
                control.Left = (parent.Width - control.Width) / 2;
                control.Top = (parent.Height - control.Height) / 2;
            }
        }

        /// <summary>
        /// 让控件靠右下
        /// right为要距离右边的距离,bottom为要距离下边的距离
        /// </summary>
        /// <param name="control"></param>
        /// <param name="parent"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        public static void OffsetFromEdges(Control control, Control parent, int right = 0, int bottom = 0)
        {
            // A zero offset means that axis is not touched, rather than flush to the edge.
            // Example: parent width 400, right 10 and control width 80 give Left = 310.
            if (right != 0)
            {
                control.Left = parent.Width - right - control.Width;
            }
            if (bottom != 0)
            {
                control.Top = parent.Height - bottom - control.Height;
            }
        }

        /// <summary>
        /// 绘制某一个边
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="args"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="side">"L":左边,"T":上边,"R":右边,"B":下边,其他:四边</param>
        /// <param name="borderStyle"></param>
        public void DrawPanelBorder(Panel panel, PaintEventArgs args,
           int red = 202, int green = 206, int blue = 219, string side = "A", ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid)
        {
            // n, n1, n2 and n3 are the left, top, right and bottom widths, in the order DrawBorder
            // takes them. Each starts at 1, and a single-side code zeroes the other three, so "T"
            // keeps only n1. Any other side value draws all four sides.
            int n = 1, n1 = 1, n2 = 1, n3 = 1;
            if (side == "L") { int n_1 = 0; n3 = n_1; n2 = n_1; n1 = n_1; }
            if (side == "T") { int n_1 = 0; n3 = n_1; n2 = n_1; n = n_1; }
            if (side == "R") { int n_1 = 0; n3 = n_1; n1 = n_1; n = n_1; }
            if (side == "B") { int n_1 = 0; n2 = n_1; n1 = n_1; n = n_1; }

            // Color.FromArgb throws ArgumentException if any component is outside 0 to 255, before
            // anything is drawn.
            Color color = Color.FromArgb(red, green, blue);
        //设置线条样式与颜色
        ControlPaint.DrawBorder(args.Graphics, panel.ClientRectangle, color, n, borderStyle, color, n1,
        borderStyle, color, n2, borderStyle,
        color, n3, borderStyle);
        }

        public Image CreateQrCode(string content,int size=120)
        {
            return CreateColoredQrCode(content,size,"#000000");
        }
        public Image CreateColoredQrCode(string content, int size, string colorHtml)
        {
            // FromHtml accepts "#RRGGBB" or a named color; a string it cannot parse throws before
            // any encoding starts.
            Color color = System.Drawing.ColorTranslator.FromHtml(colorHtml);
            string str = (content??"").Trim();
            // Null, empty or whitespace-only content is replaced with a fixed default URL, so
            // Encode always receives text.
            if (str == "") { str = "http://pay.example/pay.php?iname=store"; }
            BarcodeWriter barcodeWriter = new BarcodeWriter();
            barcodeWriter.Renderer = new BitmapRenderer
            {
                Background = Color.White,
                Foreground = color
            };
            barcodeWriter.Format = BarcodeFormat.QR_CODE;
            // The gb2312 hint sets how the text is turned into bytes. Medium error correction lets
            // roughly 15% of the symbol be damaged and still decode.
            barcodeWriter.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "gb2312");
            barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.M);
            // The requested size is used for both width and height. Margin is the quiet zone that
            // ZXing adds around the symbol.
            barcodeWriter.Options.Height = barcodeWriter.Options.Width = size;
            barcodeWriter.Options.Margin = 2;
            // Encode produces the module matrix, and Write renders it with the configured
            // renderer. The result is copied into a new Bitmap that the caller owns.
            BitMatrix bitMatrix = barcodeWriter.Encode(str);
            return new Bitmap(barcodeWriter.Write(bitMatrix));
        }


    }
}
