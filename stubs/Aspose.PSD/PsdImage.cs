// Stand-in for Aspose.PSD (paid, not served), as used by App.Imaging.PsdConverter: loads a PSD and
// saves its merged image as a JPEG whose JFIF header carries the PSD's resolution.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using gallaroPsd;

namespace Aspose.PSD
{
    public class Image : IDisposable
    {
        PsdFile psd;

        internal Image(PsdFile psd) { this.psd = psd; }

        public static Image Load(string path)
        {
            return new FileFormats.Psd.PsdImage(new PsdFile(path));
        }

        public void Save(string path, ImageOptions.JpegOptions options)
        {
            int w = psd.Width, h = psd.Height, step = psd.Depth == 16 ? 2 : 1;
            using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[bd.Stride];
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        int i = (y * w + x) * step, r, g, b;
                        byte[][] p = psd.Planes;
                        switch (psd.Mode)
                        {
                            case 0:
                                r = g = b = (p[0][y * ((w + 7) / 8) + x / 8] >> (7 - x % 8) & 1) == 1 ? 0 : 255;
                                break;
                            case 2:
                                r = psd.Palette[p[0][i]]; g = psd.Palette[256 + p[0][i]]; b = psd.Palette[512 + p[0][i]];
                                break;
                            case 3:
                                r = p[0][i]; g = p[1][i]; b = p[2][i];
                                break;
                            case 4:
                                int k = p[3][i];
                                r = p[0][i] * k / 255; g = p[1][i] * k / 255; b = p[2][i] * k / 255;
                                break;
                            default:
                                r = g = b = p[0][i];
                                break;
                        }
                        row[x * 3] = (byte)b; row[x * 3 + 1] = (byte)g; row[x * 3 + 2] = (byte)r;
                    }
                    Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, row.Length);
                }
                bmp.UnlockBits(bd);
                ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)options.Quality);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, jpeg, ep);
                byte[] jpg = ms.ToArray();
                int at = 2;
                if (!(jpg[2] == 0xFF && jpg[3] == 0xE0 && jpg[6] == 'J' && jpg[7] == 'F'))
                {
                    byte[] app0 = { 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 };
                    byte[] all = new byte[jpg.Length + app0.Length];
                    Array.Copy(jpg, all, 2);
                    app0.CopyTo(all, 2);
                    Array.Copy(jpg, 2, all, 2 + app0.Length, jpg.Length - 2);
                    jpg = all;
                }
                int hd = (int)Math.Round(psd.HRes), vd = (int)Math.Round(psd.VRes);
                jpg[at + 11] = 1;
                jpg[at + 12] = (byte)(hd >> 8); jpg[at + 13] = (byte)hd;
                jpg[at + 14] = (byte)(vd >> 8); jpg[at + 15] = (byte)vd;
                File.WriteAllBytes(path, jpg);
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace Aspose.PSD.FileFormats.Psd
{
    public class PsdImage : Image
    {
        internal PsdImage(gallaroPsd.PsdFile psd) : base(psd) { }
    }
}

namespace Aspose.PSD.ImageOptions
{
    public class JpegOptions
    {
        public int Quality { get; set; }
        public int JpegLsAllowedLossyError { get; set; }
    }
}
