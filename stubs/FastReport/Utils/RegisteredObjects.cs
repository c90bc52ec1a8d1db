// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System;
using System.Collections.Generic;
using FastReport.Export.Text;

namespace FastReport.Utils
{
    /// <summary>
    /// The objects the stand-in offers: its exports.
    /// </summary>
    public static class RegisteredObjects
    {
        private static readonly ObjectInfo objects = CreateObjects();

        public static ObjectInfo Objects
        {
            get { return objects; }
        }

        private static ObjectInfo CreateObjects()
        {
            ObjectInfo root = new ObjectInfo(null, string.Empty, -1);
            root.Items.Add(new ObjectInfo(typeof(TextExport), "Text file", -1));

            return root;
        }
    }

    public class ObjectInfo
    {
        private readonly List<ObjectInfo> items = new List<ObjectInfo>();

        internal ObjectInfo(Type obj, string text, int imageIndex)
        {
            Object = obj;
            Text = text;
            ImageIndex = imageIndex;
        }

        public Type Object { get; private set; }

        /// <summary>
        /// Key of the display name (Res.TryGet).
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Tile of Res.GetImage, -1 for none.
        /// </summary>
        public int ImageIndex { get; private set; }

        internal List<ObjectInfo> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Adds every object below this one to the list.
        /// </summary>
        public void EnumItems(List<ObjectInfo> list)
        {
            foreach (ObjectInfo item in this.items)
            {
                list.Add(item);
                item.EnumItems(list);
            }
        }
    }
}
