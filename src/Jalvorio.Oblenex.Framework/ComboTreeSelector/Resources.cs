using System.Drawing;

namespace Jalvorio.ComboTreeSelector.Properties
{
    /// <summary>
    /// The selector's button images. The original art is not part of the source: both are blank
    /// placeholders of the button size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap _9_14
        {
            get { return new Bitmap(9, 14); }
        }

        internal static Bitmap Delete
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
