// Shared by the stand-ins for gallaroPsd (Main2Xml) and Aspose.PSD: reads an Adobe PSD file
// (header, resolution, layer records with their tagged blocks, merged image data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace gallaroPsd
{
    class PsdLayer
    {
        public int Top, Left, Bottom, Right, Opacity, Flags, Id = -1;
        public string Blend, Name;
        public byte[] Lfx2, TySh;
    }

    class PsdReader
    {
        public byte[] Data;
        public int Pos;

        public PsdReader(byte[] data) { Data = data; }
        public int U16() { Pos += 2; return (Data[Pos - 2] << 8) | Data[Pos - 1]; }
        public int I32() { Pos += 4; return (Data[Pos - 4] << 24) | (Data[Pos - 3] << 16) | (Data[Pos - 2] << 8) | Data[Pos - 1]; }
        public long I64() { long hi = (uint)I32(); return (hi << 32) | (uint)I32(); }
        public double F64() { return BitConverter.Int64BitsToDouble(I64()); }
        public void Skip(int n) { Pos += n; }
        public string Ascii(int n) { Pos += n; return Encoding.ASCII.GetString(Data, Pos - n, n); }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode() { int n = I32(); Pos += n * 2; return Encoding.BigEndianUnicode.GetString(Data, Pos - n * 2, n * 2).TrimEnd('\0'); }
    }

    class PsdFile : PsdReader
    {
        public int Channels, Height, Width, Depth, Mode;
        public byte[] Palette;
        public double HRes = 72, VRes = 72;
        public List<PsdLayer> Layers = new List<PsdLayer>();
        public byte[][] Planes;

        public PsdFile(string path) : base(File.ReadAllBytes(path))
        {
            if (Ascii(4) != "8BPS" || U16() != 1) throw new InvalidDataException("not a PSD file");
            Pos += 6;
            Channels = U16(); Height = I32(); Width = I32(); Depth = U16(); Mode = U16();
            int len = I32();
            Palette = Bytes(len);
            int end = I32(); end += Pos;
            while (Pos + 12 <= end)
            {
                Skip(4);
                int id = U16();
                int nameLen = Data[Pos]; Pos += (nameLen + 2) & ~1;
                len = I32();
                int next = Pos + ((len + 1) & ~1);
                if (id == 1005) { HRes = I32() / 65536.0; Pos += 4; VRes = I32() / 65536.0; }
                Pos = next;
            }
            Pos = end;
            end = I32(); end += Pos;
            if (end > Pos)
            {
                len = I32();
                int infoEnd = Pos + len;
                if (len > 0) ReadLayers();
                Pos = infoEnd;
                Skip(I32());
                while (Pos + 12 <= end && Layers.Count == 0)
                {
                    Pos += 4;
                    string key = Ascii(4);
                    len = I32();
                    int next = Pos + len;
                    if (key == "Lr16" || key == "Lr32" || key == "Layr") ReadLayers();
                    Pos = next;
                }
            }
            Pos = end;
            ReadMerged();
        }

        void ReadLayers()
        {
            int count = Math.Abs((short)U16());
            for (int i = 0; i < count; i++)
            {
                PsdLayer l = new PsdLayer();
                l.Top = I32(); l.Left = I32(); l.Bottom = I32(); l.Right = I32();
                Skip(U16() * 6 + 4);
                l.Blend = Ascii(4);
                l.Opacity = Data[Pos]; l.Flags = Data[Pos + 2]; Pos += 4;
                int end = I32(); end += Pos;
                Skip(I32());
                Skip(I32());
                int nameLen = Data[Pos];
                l.Name = Encoding.GetEncoding(936).GetString(Data, Pos + 1, nameLen);
                Pos += (nameLen + 4) & ~3;
                while (Pos + 12 <= end)
                {
                    Pos += 4;
                    string key = Ascii(4);
                    int len = I32();
                    int next = Pos + len;
                    if (key == "luni") l.Name = Unicode();
                    else if (key == "lyid") l.Id = I32();
                    else if (key == "lfx2") l.Lfx2 = Bytes(len);
                    else if (key == "TySh") l.TySh = Bytes(len);
                    Pos = next;
                }
                Pos = end;
                Layers.Add(l);
            }
        }

        void ReadMerged()
        {
            int compression = U16();
            int rowBytes = (Width * Depth + 7) / 8;
            Planes = new byte[Channels][];
            int counts = Pos;
            if (compression == 1) Pos += Channels * Height * 2;
            for (int c = 0; c < Channels; c++)
            {
                Planes[c] = new byte[rowBytes * Height];
                for (int y = 0; y < Height; y++)
                {
                    if (compression == 0)
                    {
                        Array.Copy(Data, Pos, Planes[c], y * rowBytes, rowBytes);
                        Pos += rowBytes;
                        continue;
                    }
                    int rowEnd = Pos + ((Data[counts] << 8) | Data[counts + 1]);
                    counts += 2;
                    for (int x = y * rowBytes; Pos < rowEnd;)
                    {
                        int n = (sbyte)Data[Pos++];
                        if (n >= 0) { Array.Copy(Data, Pos, Planes[c], x, n + 1); Pos += n + 1; x += n + 1; }
                        else if (n > -128) { for (int k = 0; k < 1 - n; k++) Planes[c][x++] = Data[Pos]; Pos++; }
                    }
                }
            }
        }
    }
}
