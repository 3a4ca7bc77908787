// Stand-ins for Unity's textures (Texture, Texture2D, TextureFormat, RenderTexture and the blank
// web camera: WebCamTexture, WebCamDevice). A Texture2D keeps real pixels
// (row 0 at the bottom, coordinates wrap round as with Unity's default repeat mode) so callers
// that paint and count pixels work; EncodeToPNG / LoadImage write and read 8-bit RGBA PNGs.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    // Abstract, so that a blank Texture asked of Resources is a Texture2D (the first kind below).
    public abstract class Texture : Object
    {
        internal int mWidth = 256;
        internal int mHeight = 256;

        public int width { get { return mWidth; } }
        public int height { get { return mHeight; } }
    }

    public class Texture2D : Texture
    {
        private static uint[] sCrcTable;
        private Color[] mPixels;

        // A blank asset (what Resources.Load gives): 256 x 256 opaque white.
        public Texture2D()
            : this(256, 256)
        {
        }

        public Texture2D(int width, int height)
        {
            Resize(width, height);
        }

        /// <summary>
        /// format and mipmap are ignored, so the texture is the same as one made from width and
        /// height alone, with its pixels kept as Color values.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
            : this(width, height)
        {
        }

        private void Resize(int w, int h)
        {
            mWidth = w;
            mHeight = h;
            mPixels = new Color[w * h];
            for (int i = 0; i < mPixels.Length; i++)
            {
                mPixels[i] = Color.white;
            }
        }

        private int Index(int x, int y)
        {
            x = ((x % mWidth) + mWidth) % mWidth;
            y = ((y % mHeight) + mHeight) % mHeight;
            return y * mWidth + x;
        }

        public Color GetPixel(int x, int y)
        {
            return mPixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            mPixels[Index(x, y)] = color;
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            int stride = mWidth * 4 + 1;
            byte[] raw = new byte[stride * mHeight];
            for (int row = 0; row < mHeight; row++)
            {
                for (int x = 0; x < mWidth; x++)
                {
                    Color c = mPixels[(mHeight - 1 - row) * mWidth + x];
                    int o = row * stride + 1 + x * 4;
                    raw[o] = ToByte(c.r);
                    raw[o + 1] = ToByte(c.g);
                    raw[o + 2] = ToByte(c.b);
                    raw[o + 3] = ToByte(c.a);
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true))
            {
                zs.Write(raw, 0, raw.Length);
            }
            byte[] header = new byte[13];
            WriteInt(header, 0, mWidth);
            WriteInt(header, 4, mHeight);
            header[8] = 8;
            header[9] = 6;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Reads a non-interlaced 8-bit RGBA PNG; anything else leaves the texture as it is.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 8)
            {
                return false;
            }
            int w = 0, h = 0, pos = 8;
            MemoryStream idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = ReadInt(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IHDR")
                {
                    w = ReadInt(data, pos + 8);
                    h = ReadInt(data, pos + 12);
                    // Unity's LoadImage also decodes JPG and other kinds of PNG, but here any bit
                    // depth other than 8, any colour type other than 6 (RGBA) or any interlacing
                    // makes it return false.
                    if (data[pos + 16] != 8 || data[pos + 17] != 6 || data[pos + 20] != 0)
                    {
                        return false;
                    }
                }
                else if (type == "IDAT")
                {
                    idat.Write(data, pos + 8, len);
                }
                pos += 12 + len;
            }
            if (w <= 0 || h <= 0)
            {
                return false;
            }
            int stride = w * 4;
            byte[] raw = new byte[(stride + 1) * h];
            idat.Position = 0;
            using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < raw.Length && (n = zs.Read(raw, read, raw.Length - read)) > 0)
                {
                    read += n;
                }
            }
            byte[] prev = new byte[stride];
            byte[] cur = new byte[stride];
            Resize(w, h);
            for (int row = 0; row < h; row++)
            {
                int filter = raw[row * (stride + 1)];
                Array.Copy(raw, row * (stride + 1) + 1, cur, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= 4 ? cur[i - 4] : 0, b = prev[i], c = i >= 4 ? prev[i - 4] : 0;
                    int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
                    cur[i] = (byte)(cur[i] + add);
                }
                for (int x = 0; x < w; x++)
                {
                    mPixels[(h - 1 - row) * w + x] = new Color(cur[x * 4] / 255f, cur[x * 4 + 1] / 255f,
                        cur[x * 4 + 2] / 255f, cur[x * 4 + 3] / 255f);
                }
                byte[] t = prev;
                prev = cur;
                cur = t;
            }
            return true;
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : (pb <= pc ? b : c);
        }

        private static byte ToByte(float f)
        {
            return (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        }

        private static int ReadInt(byte[] b, int o)
        {
            return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];
        }

        private static void WriteInt(byte[] b, int o, int v)
        {
            b[o] = (byte)(v >> 24);
            b[o + 1] = (byte)(v >> 16);
            b[o + 2] = (byte)(v >> 8);
            b[o + 3] = (byte)v;
        }

        private static void WriteChunk(Stream s, string type, byte[] body)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = 0xffffffff;
            for (int i = 4; i < 8 + body.Length; i++)
            {
                byte v = i < 8 ? head[i] : body[i - 8];
                crc = Crc()[(crc ^ v) & 0xff] ^ (crc >> 8);
            }
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }

        private static uint[] Crc()
        {
            if (sCrcTable == null)
            {
                sCrcTable = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1;
                    }
                    sCrcTable[n] = c;
                }
            }
            return sCrcTable;
        }
    }

    public class RenderTexture : Texture
    {
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        /// <summary>
        /// Always lists the same two made-up devices, front then back, rather than the cameras on
        /// the machine as Unity does, and a WebCamTexture never receives frames.
        /// </summary>
        public static WebCamDevice[] devices
        {
            get
            {
                return new WebCamDevice[] { new WebCamDevice { name = "Front Camera", isFrontFacing = true },
                    new WebCamDevice { name = "Back Camera", isFrontFacing = false } };
            }
        }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            name = deviceName;
            mWidth = requestedWidth;
            mHeight = requestedHeight;
        }

        public bool isPlaying { get; private set; }
        /// <summary>
        /// Always 0, whereas Unity reports how far the camera image is rotated.
        /// </summary>
        public int videoRotationAngle { get { return 0; } }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
