// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace FastReport.Utils
{
    /// <summary>
    /// Texts and images of the stand-in's user interface. A locale file is XML: an element's
    /// "Text" attribute gives the text of the key made of the element names below the root,
    /// joined by commas. English is the key itself.
    /// </summary>
    public static class Res
    {
        private static readonly Dictionary<string, string> locale = new Dictionary<string, string>();

        public static void LoadEnglishLocale()
        {
            locale.Clear();
        }

        public static void LoadLocale(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            locale.Clear();
            ReadLocale(doc.DocumentElement, string.Empty);
        }

        /// <summary>
        /// The loaded text for the key, or the key itself.
        /// </summary>
        public static string TryGet(string id)
        {
            string text;

            return locale.TryGetValue(id, out text) ? text : id;
        }

        /// <summary>
        /// Tile number index of ResourceLoader's "buttons.png".
        /// </summary>
        public static Bitmap GetImage(int index)
        {
            using (Bitmap sheet = ResourceLoader.GetBitmap("buttons.png"))
            {
                Bitmap image = new Bitmap(16, 16);
                int tilesPerRow = sheet.Width / 16;

                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(sheet, 0, 0, new Rectangle((index % tilesPerRow) * 16, (index / tilesPerRow) * 16, 16, 16), GraphicsUnit.Pixel);
                }

                return image;
            }
        }

        private static void ReadLocale(XmlElement parent, string path)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null) continue;

                string key = path.Length == 0 ? element.Name : path + "," + element.Name;
                if (element.HasAttribute("Text")) locale[key] = element.GetAttribute("Text");
                ReadLocale(element, key);
            }
        }
    }
}
