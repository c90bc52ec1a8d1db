// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll), written from its callers in this tree.
// This file: the items (BaseItem, ButtonItem, TextBoxItem) shown through System.Windows.Forms.ToolStrip
// items, the Bar toolbar (a ToolStrip) and ButtonX (a Button).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Something that shows a list of items: a Bar, a ButtonItem with sub items, a tab strip.
    /// </summary>
    internal interface IItemContainer
    {
        void ItemsChanged();
    }

    /// <summary>
    /// The items of a bar, a button's drop-down or a tab strip.
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly IItemContainer owner;
        private readonly BaseItem parentItem;

        internal SubItemsCollection(IItemContainer owner, BaseItem parentItem)
        {
            this.owner = owner;
            this.parentItem = parentItem;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Items.Add(item);
                item.Parent = parentItem;
                item.Container = owner;
            }
            Changed();
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Parent = parentItem;
            item.Container = owner;
            Changed();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            item.Parent = parentItem;
            item.Container = owner;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            item.Container = null;
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                item.Parent = null;
                item.Container = null;
            }
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (owner != null) owner.ItemsChanged();
        }
    }

    /// <summary>
    /// The base of all items. An item shown in a Bar or in a drop-down is shown through its ToolStripItem.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component, IItemContainer
    {
        private string name = string.Empty;
        private string text = string.Empty;
        private bool visible = true;
        private bool enabled = true;
        private bool beginGroup;
        private readonly SubItemsCollection subItems;

        public event EventHandler Click;

        public BaseItem()
        {
            subItems = new SubItemsCollection(this, this);
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; if (ToolStripItem != null) ToolStripItem.Name = name; }
        }

        public virtual string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                if (ToolStripItem != null) ToolStripItem.Text = text;
                OnTextChanged();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (ToolStripItem != null) ToolStripItem.Visible = value; OnVisibleChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (ToolStripItem != null) ToolStripItem.Enabled = value; }
        }

        public object Tag { get; set; }

        /// <summary>A separator is shown before the item.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; if (Container != null) Container.ItemsChanged(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SubItemsCollection SubItems
        {
            get { return subItems; }
        }

        /// <summary>The item this one is a sub item of.</summary>
        internal BaseItem Parent { get; set; }

        /// <summary>The bar, drop-down or strip that shows this item.</summary>
        internal IItemContainer Container { get; set; }

        /// <summary>The WinForms item that shows this item, or null where the item has none.</summary>
        internal virtual ToolStripItem ToolStripItem
        {
            get { return null; }
        }

        internal void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        internal virtual void OnTextChanged()
        {
        }

        internal virtual void OnVisibleChanged()
        {
        }

        void IItemContainer.ItemsChanged()
        {
            OnSubItemsChanged();
        }

        internal virtual void OnSubItemsChanged()
        {
        }

        /// <summary>Puts the ToolStripItems of the items into the collection, with group separators.</summary>
        internal static void FillToolStripItems(ToolStripItemCollection target, SubItemsCollection items)
        {
            target.Clear();
            bool first = true;
            foreach (BaseItem item in items)
            {
                ToolStripItem tsi = item.ToolStripItem;
                if (tsi == null) continue;
                if (item.BeginGroup && !first) target.Add(new ToolStripSeparator());
                target.Add(tsi);
                first = false;
            }
        }
    }

    /// <summary>
    /// A button in a bar or in a drop-down; with sub items it opens them as a menu.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        private readonly ToolStripMenuItem menuItem = new ToolStripMenuItem();
        private eItemAlignment itemAlignment = eItemAlignment.Near;
        private eButtonStyle buttonStyle = eButtonStyle.Default;
        private bool autoExpandOnClick;

        public ButtonItem()
        {
            menuItem.Click += delegate
            {
                // With AutoExpandOnClick the click only opens the sub items.
                if (autoExpandOnClick && SubItems.Count > 0) return;
                RaiseClick();
            };
        }

        internal override ToolStripItem ToolStripItem
        {
            get { return menuItem; }
        }

        public Image Image
        {
            get { return menuItem.Image; }
            set { menuItem.Image = value; UpdateDisplayStyle(); }
        }

        public bool Checked
        {
            get { return menuItem.Checked; }
            set { menuItem.Checked = value; }
        }

        public bool AutoCheckOnClick
        {
            get { return menuItem.CheckOnClick; }
            set { menuItem.CheckOnClick = value; }
        }

        public bool AutoExpandOnClick
        {
            get { return autoExpandOnClick; }
            set { autoExpandOnClick = value; }
        }

        public eItemAlignment ItemAlignment
        {
            get { return itemAlignment; }
            set
            {
                itemAlignment = value;
                menuItem.Alignment = value == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            }
        }

        public eButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; UpdateDisplayStyle(); }
        }

        /// <summary>
        /// In a bar, the default style shows only the image when there is one; ImageAndText and items in
        /// a drop-down show both.
        /// </summary>
        private void UpdateDisplayStyle()
        {
            bool inBar = Parent == null;
            if (inBar && buttonStyle == eButtonStyle.Default && menuItem.Image != null)
                menuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else
                menuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }

        internal override void OnTextChanged()
        {
            UpdateDisplayStyle();
        }

        internal override void OnSubItemsChanged()
        {
            FillToolStripItems(menuItem.DropDownItems, SubItems);
            foreach (BaseItem item in SubItems)
            {
                ButtonItem button = item as ButtonItem;
                if (button != null) button.UpdateDisplayStyle();
            }
        }
    }

    /// <summary>
    /// A text box in a bar.
    /// </summary>
    public class TextBoxItem : BaseItem
    {
        private readonly ToolStripTextBox textBox = new ToolStripTextBox();

        public event KeyEventHandler KeyDown;

        public TextBoxItem()
        {
            textBox.KeyDown += delegate (object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); };
            textBox.TextChanged += delegate { SyncText(); };
        }

        internal override ToolStripItem ToolStripItem
        {
            get { return textBox; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        public Color WatermarkColor { get; set; }

        private void SyncText()
        {
            // Keeps BaseItem's copy in step with what the user typed.
            if (base.Text != textBox.Text) base.Text = textBox.Text;
        }
    }

    /// <summary>
    /// A toolbar holding items.
    /// </summary>
    public class Bar : ToolStrip, IItemContainer, ISupportInitialize
    {
        private readonly SubItemsCollection items;

        public Bar()
        {
            items = new SubItemsCollection(this, null);
            GripStyle = ToolStripGripStyle.Hidden;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new SubItemsCollection Items
        {
            get { return items; }
        }

        public eDotNetBarStyle Style { get; set; }

        public bool AntiAlias { get; set; }

        void IItemContainer.ItemsChanged()
        {
            BaseItem.FillToolStripItems(base.Items, items);
        }

        void ISupportInitialize.BeginInit()
        {
            SuspendLayout();
        }

        void ISupportInitialize.EndInit()
        {
            ResumeLayout();
        }
    }

    /// <summary>
    /// A push button.
    /// </summary>
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }
    }
}
