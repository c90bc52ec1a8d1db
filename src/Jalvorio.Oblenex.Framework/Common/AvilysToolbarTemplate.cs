using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// A custom toolbar layout (ToolbarTemplate.xml in the module folder). Each item names the
    /// button a module declares (OriginalButtonName) and the placement it gets instead:
    /// <code>
    /// &lt;ToolbarTemplate&gt;
    ///   &lt;ButtonPlacementItem&gt;
    ///     &lt;OriginalButtonName&gt;btnLogReader&lt;/OriginalButtonName&gt;
    ///     &lt;ButtonName/&gt; &lt;ButtonText/&gt; &lt;ButtonToolTip/&gt; &lt;ButtonIndex/&gt; &lt;ButtonWidth/&gt; &lt;ButtonHeight/&gt;
    ///     &lt;ButtonImage&gt;(Base64 image)&lt;/ButtonImage&gt; &lt;ButtonParentButtonName/&gt; &lt;ButtonType&gt;BigButton&lt;/ButtonType&gt;
    ///     &lt;ContainerPlacement&gt;
    ///       &lt;ContainerName/&gt; &lt;ContainerIndex/&gt; &lt;ContainerLayoutOrientation/&gt;
    ///       &lt;BarPlacement&gt;
    ///         &lt;BarName/&gt; &lt;BarText/&gt; &lt;BarIndex/&gt; &lt;BarMaxWidth/&gt; &lt;BarMaxHeight/&gt;
    ///         &lt;TabPlacement&gt;&lt;TabName/&gt; &lt;TabText/&gt; &lt;TabIndex/&gt;&lt;/TabPlacement&gt;
    ///       &lt;/BarPlacement&gt;
    ///     &lt;/ContainerPlacement&gt;
    ///   &lt;/ButtonPlacementItem&gt;
    /// &lt;/ToolbarTemplate&gt;
    /// </code>
    /// A missing element leaves the empty value (text "", number 0).
    /// </summary>
    public class AvilysToolbarTemplate
    {
        private List<ButtonPlacementItem> buttonPlacementItemList;

        /// <summary>
        /// Starts with the given items, or with none when null.
        /// </summary>
        public AvilysToolbarTemplate(List<ButtonPlacementItem> buttonPlacementItemList)
        {
            this.buttonPlacementItemList = buttonPlacementItemList ?? new List<ButtonPlacementItem>();
        }

        public List<ButtonPlacementItem> ButtonPlacementItemList
        {
            get { return buttonPlacementItemList; }
        }

        /// <summary>
        /// Replaces the items with those of the file.
        /// </summary>
        public void LoadFromXmlFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            buttonPlacementItemList.Clear();
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("ButtonPlacementItem"))
            {
                ButtonPlacementItem item = new ButtonPlacementItem();
                item.OriginalButtonName = GetText(node, "OriginalButtonName");
                item.ButtonName = GetText(node, "ButtonName");
                item.ButtonText = GetText(node, "ButtonText");
                item.ButtonToolTip = GetText(node, "ButtonToolTip");
                item.ButtonIndex = GetInt(node, "ButtonIndex");
                item.ButtonWidth = GetInt(node, "ButtonWidth");
                item.ButtonHeight = GetInt(node, "ButtonHeight");
                item.ButtonImage = GetText(node, "ButtonImage");
                item.ButtonParentButtonName = GetText(node, "ButtonParentButtonName");
                item.ButtonType = GetEnum<ButtonItemType>(node, "ButtonType");

                XmlNode container = node.SelectSingleNode("ContainerPlacement");
                if (container != null)
                {
                    item.ContainerPlacement.ContainerName = GetText(container, "ContainerName");
                    item.ContainerPlacement.ContainerIndex = GetInt(container, "ContainerIndex");
                    item.ContainerPlacement.ContainerLayoutOrientation = GetEnum<myLayoutOrientation>(container, "ContainerLayoutOrientation");

                    XmlNode bar = container.SelectSingleNode("BarPlacement");
                    if (bar != null)
                    {
                        IBarPlacement barPlacement = item.ContainerPlacement.BarPlacement;
                        barPlacement.BarName = GetText(bar, "BarName");
                        barPlacement.BarText = GetText(bar, "BarText");
                        barPlacement.BarIndex = GetInt(bar, "BarIndex");
                        barPlacement.BarMaxWidth = GetInt(bar, "BarMaxWidth");
                        barPlacement.BarMaxHeight = GetInt(bar, "BarMaxHeight");

                        XmlNode tab = bar.SelectSingleNode("TabPlacement");
                        if (tab != null)
                        {
                            barPlacement.TabPlacement.TabName = GetText(tab, "TabName");
                            barPlacement.TabPlacement.TabText = GetText(tab, "TabText");
                            barPlacement.TabPlacement.TabIndex = GetInt(tab, "TabIndex");
                        }
                    }
                }
                buttonPlacementItemList.Add(item);
            }
        }

        private static string GetText(XmlNode parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            return node == null ? "" : node.InnerText;
        }

        private static int GetInt(XmlNode parent, string name)
        {
            string text = GetText(parent, name).Trim();
            return text == "" ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static T GetEnum<T>(XmlNode parent, string name) where T : struct
        {
            string text = GetText(parent, name).Trim();
            return text == "" ? default(T) : (T)Enum.Parse(typeof(T), text, true);
        }
    }

    /// <summary>
    /// One entry of the toolbar template: the placement that replaces the one of the module
    /// whose button is named OriginalButtonName. ButtonImage holds the image as Base64 text.
    /// </summary>
    public class ButtonPlacementItem
    {
        public ButtonPlacementItem()
        {
            ContainerPlacement = new ContainerPlacement();
        }

        public string OriginalButtonName { get; set; }
        public string ButtonName { get; set; }
        public string ButtonText { get; set; }
        public string ButtonToolTip { get; set; }
        public int ButtonIndex { get; set; }
        public int ButtonWidth { get; set; }
        public int ButtonHeight { get; set; }
        public string ButtonImage { get; set; }
        public string ButtonParentButtonName { get; set; }
        public ButtonItemType ButtonType { get; set; }
        public IContainerPlacement ContainerPlacement { get; set; }
    }
}
