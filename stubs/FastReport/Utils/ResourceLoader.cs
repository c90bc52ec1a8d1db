// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace FastReport.Utils
{
    /// <summary>
    /// The stand-in's own images. "buttons.png" is a sheet of 16x16 tiles, 16 to a row, counted left
    /// to right and top to bottom; the tiles the preview buttons use carry a small glyph.
    /// </summary>
    public static class ResourceLoader
    {
        private const int TileSize = 16;
        private const int TilesPerRow = 16;
        private const int Rows = 13;

        private static readonly Dictionary<int, string> Glyphs = new Dictionary<int, string>
        {
            { 2, "S" }, { 13, "Pg" }, { 51, "X" }, { 181, "?" }, { 185, "|<" }, { 186, "<" },
            { 187, ">" }, { 188, ">|" }, { 194, "W" }, { 195, "P" }, { 196, "\u2261" }, { 200, "@" }
        };

        public static Bitmap GetBitmap(string name)
        {
            if (name != "buttons.png")
            {
                throw new FileNotFoundException("No such resource.", name);
            }

            Bitmap sheet = new Bitmap(TileSize * TilesPerRow, TileSize * Rows);

            using (Graphics g = Graphics.FromImage(sheet))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.Clear(Color.Transparent);

                foreach (KeyValuePair<int, string> glyph in Glyphs)
                {
                    Rectangle tile = new Rectangle((glyph.Key % TilesPerRow) * TileSize, (glyph.Key / TilesPerRow) * TileSize, TileSize, TileSize);
                    g.DrawString(glyph.Value, font, Brushes.Black, tile, format);
                }
            }

            return sheet;
        }
    }
}
