using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace LanleVia.Properties
{
    /// <summary>
    /// The program's images. The original image files are not in the tree: each name gives a blank
    /// placeholder of the size the forms show it at.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            // Created on first use and then reused.
            get { return resourceMan ?? (resourceMan = new PlaceholderResourceManager()); }
        }

        private static Bitmap Blank(int width, int height)
        {
            // Each read makes a new Bitmap, which the caller owns and disposes.
            return new Bitmap(width, height);
        }

        public static Bitmap btn_down => Blank(511, 60);
        public static Bitmap btn_hover => Blank(511, 60);
        public static Bitmap btn_normal => Blank(511, 60);
        public static Bitmap close => Blank(16, 16);
        public static Bitmap ololin => Blank(300, 293);
        public static Bitmap passwordicon => Blank(72, 60);
        public static Bitmap phoneiconiamge => Blank(59, 59);
        public static Bitmap phoneiconiamge1 => Blank(59, 59);
        public static Bitmap registeraccount => Blank(185, 62);
        public static Bitmap sendphonecode => Blank(72, 60);
        public static Bitmap sendphonecodecircle => Blank(108, 55);
        public static Bitmap shuaxinmum => Blank(97, 57);
        public static Bitmap QrCodePdf => Blank(120, 120);

        /// <summary>
        /// 提示音 (an empty wave file).
        /// </summary>
        public static Stream msg
        {
            get
            {
                // Each read builds a new stream.
                var wave = new MemoryStream();
                var writer = new BinaryWriter(wave);
                writer.Write(0x46464952); writer.Write(36); writer.Write(0x45564157);
                writer.Write(0x20746D66); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                writer.Write(8000); writer.Write(8000); writer.Write((short)1); writer.Write((short)8);
                writer.Write(0x61746164); writer.Write(0);
                // The stream is rewound so a reader starts at the header.
                wave.Position = 0;
                return wave;
            }
        }

        private class PlaceholderResourceManager : ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture)
            {
                // The name is matched to a public static property of Resources by reflection; the
                // culture is ignored. An unknown or null name gives null, and "" avoids
                // GetProperty throwing on null.
                var property = typeof(Resources).GetProperty(name ?? "");
                return property?.GetValue(null);
            }

            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }
        }
    }
}
