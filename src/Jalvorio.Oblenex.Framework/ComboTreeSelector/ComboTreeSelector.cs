/*
 * A text box that lets the user pick a row from a hierarchical dropdown tree and then shows the
 * pick as "Name (Code)". Pressing the show-tree button, or Enter while the popup is closed, raises
 * OnGetControlTree with the typed text; a handler can fill TreeDataSource, which is read right
 * after the call and bound into a hidden ComboTree. Closing the popup copies the selected node's
 * first two cells into bindingName and bindingCode, rebuilds the text through SetControlText,
 * underlines the font, sets Modified and raises OnItemSelected. User edits clear the selection and
 * the cached data, while text written by SetControlText is marked by isInternalTextChange so the
 * selection is kept.
 */
using DevComponents.AdvTree;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data;

namespace Jalvorio.ComboTreeSelector
{
    /// <summary>
    /// Signature of OnGetControlTree; the string it gets is the box text, cut down to the part
    /// inside the first parentheses when it has them.
    /// </summary>
    public delegate void GetControlTree(string searchText);
    public class ComboTreeSelector : DevComponents.DotNetBar.Controls.TextBoxX
    {
        #region | Fields |

        // Acitve dropdown ComboTree
        public DevComponents.DotNetBar.Controls.ComboTree cbtree;

        // Properties
        string treeDisplayMembers;
        string treeGroupingMembers;
        string treeParentFieldNames;
        string treeSelectedDisplayMember;
        string treeValueMember;
        /// <summary>
        /// Set to null on every TextChanged and by SelectIfThereIsOnlyOne, so a lookup after any
        /// edit asks OnGetControlTree for fresh data.
        /// </summary>
        object treeDataSource;
        /// <summary>
        /// Comma separated integer percentages, one per tree column; SetColumnWidths fills it with
        /// an even split when it is null.
        /// </summary>
        string treeColumnWidths;

        // Binding values
        string bindingName;
        string bindingCode;
        /// <summary>
        /// The two binding field names only act as switches in cbtree_PopupClose: the code cell is
        /// taken only when BindingToCodeField is set, and the name cell is kept beside it only when
        /// BindingToNameField is set too.
        /// </summary>
        string bindingToName;
        string bindingToCode;

        // Is dropdowned at the moment
        bool isTreeDroppedDown = false;

        // Internal changes by control code
        bool isInternalTextChange = false;

        // No dropdown tree
        bool silentSelect;

        // For click buttons
        int minTicksToClear = 100;
        /// <summary>
        /// Environment.TickCount at the moment focus arrived; a clear click within minTicksToClear
        /// (100) milliseconds of it is ignored.
        /// </summary>
        int enteredAtTicks;
        #endregion

        #region | Properties |

        [Category("Tree properties")]
        [Description("Display members, comma delimited")]
        public string TreeDisplayMembers
        {
            get { return treeDisplayMembers; }
            set { treeDisplayMembers = value; }
        }

        [Category("Tree properties")]
        [Description("Grouping members")]
        public string TreeGroupingMembers
        {
            get { return treeGroupingMembers; }
            set { treeGroupingMembers = value; }
        }

        [Category("Tree properties")]
        [Description("Parent fields, comma delimited")]
        public string TreeParentFieldNames
        {
            get { return treeParentFieldNames; }
            set { treeParentFieldNames = value; }
        }

        [Category("Tree properties")]
        [Description("Selected display member")]
        public string TreeSelectedDisplayMember
        {
            get { return treeSelectedDisplayMember; }
            set { treeSelectedDisplayMember = value; }
        }

        [Category("Tree properties")]
        [Description("Display members, comma delimited")]
        public string TreeValueMember
        {
            get { return treeValueMember; }
            set { treeValueMember = value; }
        }

        [Category("Tree properties")]
        [Description("Tree datasource")]
        public object TreeDataSource
        {
            get { return treeDataSource; }
            set { treeDataSource = value; }
        }

        [Category("Tree properties")]
        [Description("Tree column widths")]
        public string TreeColumnWidths
        {
            get { return treeColumnWidths; }
            set { treeColumnWidths = value; }
        }

        [Category("Tree properties")]
        [Description("Tree selectedvalue")]
        public object TreeSelectedValue
        {
            get
            {
                // Null when the tree has no selection.
                if (cbtree == null) return null;
                if (cbtree.SelectedValue == null) return null;
                return cbtree.SelectedValue;
            }
        }

        [Browsable(false)]
        [Description("Name value, from data binding")]
        [Category("Tree properties")]
        public string BindingName
        {
            get { return bindingName; }
            set
            {
                // While Modified is true, values pushed in are dropped, so a binding update does
                // not overwrite a pick or an edit; adding or removing a binding sets Modified back
                // to false.
                if (this.Modified) return;
                bindingName = value;
                SetControlText();
            }
        }

        [Browsable(false)]
        [Description("Code value, from data binding")]
        [Category("Tree properties")]
        public string BindingCode
        {
            get { return bindingCode; }
            set
            {
                if (this.Modified) return;
                bindingCode = value;
                SetControlText();
            }
        }

        [Description("Field for binding for Name")]
        [Category("Tree properties")]
        public string BindingToNameField
        {
            get { return bindingToName; }
            set { bindingToName = value; }
        }

        [Description("Field for binding for Code")]
        [Category("Tree properties")]
        public string BindingToCodeField
        {
            get { return bindingToCode; }
            set { bindingToCode = value; }
        }

        #endregion

        /// <summary>
        /// Has the same signature as the base Clear without overriding it, so it runs only when
        /// called through this type. The binding setters take the empty values only while Modified
        /// is false.
        /// </summary>
        public void Clear()
        {
            base.Clear();

            this.BindingCode = string.Empty;
            this.BindingName = string.Empty;
            this.TreeDataSource = null;
            this.treeValueMember = string.Empty;
        }

        /// <summary>
        /// C-Tor
        /// </summary>
        public ComboTreeSelector()
        {
            InitializeComponent();

            // Lets Enter inside the open tree close the popup.
            cbtree.AdvTree.KeyDown += AdvTree_KeyDown;
            this.DataBindings.CollectionChanged += DataBindings_CollectionChanged;
            ShowClearButton(false);
        }

        private void DataBindings_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            this.Modified = false;
        }

        /// <summary>
        /// The ComboTree is added hidden and without a tab stop, so only its popup is seen;
        /// ButtonCustom opens the tree and ButtonCustom2 clears the text.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbtree = new DevComponents.DotNetBar.Controls.ComboTree();

            this.SuspendLayout();

            // 
            // 
            // 
            this.cbtree.BackColor = System.Drawing.SystemColors.Window;
            this.cbtree.BackgroundStyle.Class = "TextBoxBorder";
            this.cbtree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbtree.ButtonDropDown.Visible = true;
            this.cbtree.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.cbtree.Location = new System.Drawing.Point(0, 0);
            this.cbtree.Name = "cbtree";
            this.cbtree.Size = new System.Drawing.Size(100, 20);
            this.cbtree.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbtree.TabIndex = 0;
            this.cbtree.TabStop = false;
            this.cbtree.Visible = false;
            this.cbtree.PopupClose += new System.EventHandler(this.cbtree_PopupClose);


            this.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ButtonCustom.Image = global::Jalvorio.ComboTreeSelector.Properties.Resources._9_14;
            this.ButtonCustom.Visible = true;
            this.ButtonCustom2.Image = global::Jalvorio.ComboTreeSelector.Properties.Resources.Delete;
            this.Controls.Add(this.cbtree);

            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Size = new System.Drawing.Size(0, 20);

            this.ButtonCustomClick += new System.EventHandler(this.ComboTreeSelector_ButtonShowTreeClick);
            this.ButtonCustom2Click += new System.EventHandler(this.ComboTreeSelector_ButtonClearClick);
            this.SizeChanged += new System.EventHandler(this.ComboTreeSelector_SizeChanged);
            this.TextChanged += new System.EventHandler(this.ComboTreeSelector_TextChanged);
            this.Enter += new System.EventHandler(this.ComboTreeSelector_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboTreeSelector_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboTreeSelector_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboTreeSelector_KeyUp);
            this.Leave += new System.EventHandler(this.ComboTreeSelector_Leave);
            this.ResumeLayout(false);

        }

        #region | Private methods |

        /// <summary>
        /// Column widths are set before showing. isTreeDroppedDown routes arrow keys in
        /// ComboTreeSelector_KeyDown, and focus moves to the tree so Enter reaches AdvTree_KeyDown.
        /// </summary>
        private void ShowDropDown()
        {
            SetColumnWidths();
            this.BringToFront();
            this.isTreeDroppedDown = true;
            cbtree.AdvTree.ExpandAll();
            cbtree.ShowDropDown();
            cbtree.AdvTree.Focus();
        }

        private void GetTree(string searchText)
        {
            // With no subscriber nothing is requested, and treeDataSource stays null after the
            // text change that cleared it.
            if (OnGetControlTree != null)
            {

                #region | Remove data in parens and give it to OnGetControlTree |

                string pSearchText = searchText;

                // A search text such as "Name (Code)", the form SetControlText builds, is cut down
                // to the part between the first '(' and the first ')' after it, so the handler
                // receives only the code. "Bolt (B-12)" gives "B-12". Text with no ')' after its
                // first '(' is passed whole.
                if (pSearchText.Contains('(') && pSearchText.IndexOf(')', pSearchText.IndexOf('(')) >= 0)
                {

                    // Once the first '(' and everything before it are gone, the first ')' left is
                    // the one that followed it, so the next line keeps only the enclosed part.
                    pSearchText = pSearchText.Remove(0, pSearchText.IndexOf('(') + 1);
                    pSearchText = pSearchText.Remove(pSearchText.IndexOf(')'), pSearchText.Length - pSearchText.IndexOf(')'));
                }

                OnGetControlTree(pSearchText);
                #endregion
            }
        }

        void ComboTreeSelector_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Also called directly for a one-row result. With name cell "Bolt", code cell "B-12" and
        /// both field names set, both values are kept; with only BindingToCodeField set, only the
        /// code is kept; otherwise only the first cell becomes the name. OnItemSelected is raised
        /// in the finally block, even when nothing is selected.
        /// </summary>
        void cbtree_PopupClose(object sender, EventArgs e)
        {
            try
            {
                isTreeDroppedDown = false;
                if (cbtree.SelectedValue != null)
                {
                    if (cbtree.AdvTree.SelectedNode.Cells.Count > 1 && !string.IsNullOrWhiteSpace(cbtree.AdvTree.SelectedNode.Cells[1].Text) && !string.IsNullOrWhiteSpace(BindingToCodeField) && !string.IsNullOrWhiteSpace(cbtree.AdvTree.SelectedNode.Cells[0].Text) && !string.IsNullOrWhiteSpace(BindingToNameField))
                    {
                        bindingName = cbtree.AdvTree.SelectedNode.Cells[0].Text;
                        bindingCode = cbtree.AdvTree.SelectedNode.Cells[1].Text;
                    }
                    else if (cbtree.AdvTree.SelectedNode.Cells.Count > 1 && !string.IsNullOrWhiteSpace(cbtree.AdvTree.SelectedNode.Cells[1].Text) && !string.IsNullOrWhiteSpace(BindingToCodeField))
                    {
                        bindingCode = cbtree.AdvTree.SelectedNode.Cells[1].Text;
                        bindingName = string.Empty;
                    }
                    else
                    {
                        bindingName = cbtree.AdvTree.SelectedNode.Cells[0].Text;
                        bindingCode = string.Empty;
                    }

                    SetControlText();
                    // Underline is applied after SetControlText because the TextChanged it
                    // triggers sets the font back to regular; the underline marks the text as a
                    // pick.
                    this.Font = new Font(this.Font, FontStyle.Underline);
                    // The tree font is derived from this.Font, so it is set back to regular to
                    // keep the popup text plain.
                    cbtree.Font = new Font(this.Font, FontStyle.Regular); ;
                    // Blocks the BindingName and BindingCode setters until a binding change clears
                    // it again.
                    this.Modified = true;
                }

                cbtree.SendToBack();
            }
            finally
            {
                if (OnItemSelected != null)
                {
                    OnItemSelected(this, new EventArgs());
                }
            }
        }

        private void ComboTreeSelector_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key except Enter (char 13) drops the underline; Enter is left alone because it
            // opens or closes the tree.
            if (e.KeyChar != 13)
            {
                this.Font = new Font(this.Font, FontStyle.Regular);
            }
        }
        private void ComboTreeSelector_SizeChanged(object sender, EventArgs e)
        {
            cbtree.Size = this.Size;

            // The popup is twice the box width, capped at 500 and never narrower than the box:
            // width 150 gives 300, and width 600 gives min(1200, 500) = 500, then max(500, 600) =
            // 600.
            int cbtreeDropDownWidth = Math.Min(this.Width * 2, 500);
            cbtreeDropDownWidth = Math.Max(cbtreeDropDownWidth, this.Width);

            cbtree.DropDownWidth = cbtreeDropDownWidth;
        }

        private void ComboTreeSelector_KeyDown(object sender, KeyEventArgs e)
        {
            if (isTreeDroppedDown)
            {
                if (cbtree.AdvTree.SelectedNode != null)
                {
                    // Keys.Next and Keys.Prior are Page Down and Page Up; here they move by one
                    // visible node, like the arrow keys.
                    if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Next)
                    {
                        cbtree.AdvTree.SelectedNode = cbtree.AdvTree.SelectedNode.NextVisibleNode;
                    }
                    else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Prior)
                    {
                        cbtree.AdvTree.SelectedNode = cbtree.AdvTree.SelectedNode.PrevVisibleNode;
                    }
                    else if (e.KeyCode == Keys.Enter)
                    {
                        cbtree.CloseDropDown();
                    }


                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // With the popup closed, Enter works like the show-tree button.
                ComboTreeSelector_ButtonShowTreeClick(sender, e);
            }
        }

        /// <summary>
        /// Tree precces enter &  show text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cbtree.CloseDropDown();
            }
        }

        /// <summary>
        /// Официйно предоставленная возможность программно
        /// показать окно со значением. Под ответственность
        /// тех, кто пожелает использовать. Без комментариев
        /// </summary>
        /// <returns>Have one element?</returns>
        public bool SelectIfThereIsOnlyOne(bool silent = false)
        {
            // The flag stops the popup from opening, and it also lets the lookup run while the
            // tree is disabled. It is reset in the finally block of the show-tree handler.
            silentSelect = silent;

            // Clearing the cache forces a new request instead of reopening old data.
            treeDataSource = null;
            ComboTreeSelector_ButtonShowTreeClick(null, null);

            // True only when a value is selected and no popup is open, as happens after a one-row
            // DataTable is picked at once.
            return cbtree.SelectedValue != null && !isTreeDroppedDown;
        }


        /// <summary>
        /// Select with specifying Text value to edit
        /// </summary>
        public bool SelectIfThereIsOnlyOne(string myText, bool silent = false)
        {
            // Setting Text is not marked as internal, so TextChanged clears the previous selection
            // before the lookup.
            this.Text = myText;
            return SelectIfThereIsOnlyOne(silent);
        }

        /// <summary>
        /// A handler must set TreeDataSource before it returns, since the data is read right after
        /// the call.
        /// </summary>
        public event GetControlTree OnGetControlTree;
        /// <summary>
        /// Raised when the popup closes and whenever the selection is cleared.
        /// </summary>
        public event EventHandler OnItemSelected;

        private void ComboTreeSelector_TextChanged(object sender, EventArgs e)
        {
            // The clear button shows only for non-blank text while the box, the combo or its tree
            // has focus.
            ShowClearButton(!string.IsNullOrWhiteSpace(this.Text) && ((this.Focused || cbtree.Focused) || cbtree.AdvTree.Focused));

            treeDataSource = null;
            this.Font = new Font(this.Font, FontStyle.Regular);
            cbtree.Font = new Font(this.Font, FontStyle.Regular);

            // User edits, and any blank text, drop the selection; text written by SetControlText
            // keeps it unless it is blank.
            if (string.IsNullOrWhiteSpace(this.Text) || isInternalTextChange == false)
                ClearSelection();
        }

        private void ComboTreeSelector_ButtonShowTreeClick(object sender, EventArgs e)
        {
            try
            {

                // By operator precedence this returns when there is no tree, or when the tree is
                // disabled and the call is not silent.
                if (cbtree == null || !cbtree.Enabled && silentSelect == false) { return; }

                // Every TextChanged nulls treeDataSource, so this reopen without a new request
                // needs data set since the last text change.
                if (this.Font.Underline && treeDataSource != null)
                {
                    if (silentSelect == false)
                        ShowDropDown();

                    return;
                }

                // Filling data...
                GetTree(this.Text);

                if (treeDataSource != null)
                {
                    cbtree.DataSource = treeDataSource;
                    cbtree.DisplayMembers = treeDisplayMembers;
                    cbtree.GroupingMembers = treeGroupingMembers;
                    cbtree.ParentFieldNames = treeParentFieldNames;
                    cbtree.SelectedDisplayMember = treeSelectedDisplayMember;
                    cbtree.ValueMember = treeValueMember;

                    // A little hack there...
                    if (treeDataSource != null && treeDataSource is DataTable && (treeDataSource as DataTable).Rows.Count == 1)
                    {
                        cbtree.SelectedIndex = 0;
                        cbtree_PopupClose(sender, e);
                        return;
                    }

                    if (silentSelect == false)
                        ShowDropDown();
                }
            }
            finally
            {
                // Reset on every exit, the early returns included, so silence lasts for one call.
                silentSelect = false;
            }
        }

        private void ClearSelection()
        {
            // An index of -1 deselects in the tree.
            cbtree.SelectedIndex = -1;
            // The fields are cleared directly: the setters ignore values while Modified is set,
            // which a pick and any typing do.
            if (!String.IsNullOrEmpty(this.BindingCode))
            {
                bindingCode = string.Empty;
            }

            if (!String.IsNullOrEmpty(BindingName))
            {
                bindingName = string.Empty;
            }

            // Listeners are notified with both bindings already emptied.
            if (OnItemSelected != null)
            {
                OnItemSelected(this, new EventArgs());
            }



        }

        private void ComboTreeSelector_Enter(object sender, EventArgs e)
        {
            // Focus alone shows the clear button only when there is text to clear.
            ShowClearButton(!string.IsNullOrWhiteSpace(this.Text));
            enteredAtTicks = Environment.TickCount;
        }

        private void ComboTreeSelector_Leave(object sender, EventArgs e)
        {
            ShowClearButton(false);
        }

        private void ComboTreeSelector_ButtonClearClick(object sender, EventArgs e)
        {
            // Entered at tick 5000: a click at 5050 gives 50, which is not over 100, so it is
            // ignored; a click at 5200 clears. The empty text then clears the selection through
            // TextChanged.
            if (Environment.TickCount - enteredAtTicks > minTicksToClear)
            {
                this.Text = string.Empty;
            }
        }

        private void ShowClearButton(bool value)
        {
            // When shown, the show-tree button comes first and the clear button second; when
            // hidden, only visibility changes.
            if (value)
            {
                this.ButtonCustom.DisplayPosition = 0;
                this.ButtonCustom2.DisplayPosition = 1;
            }

            this.ButtonCustom2.Visible = value;
        }

        private void SetColumnWidths()
        {

            if (this.cbtree.Columns.Count == 0)
                return; // Widths get from controls data :(


            #region | Calculate columns widths |

            // With 3 columns each gets 100 / 3 = 33, giving "33,33,33" (total 99). The string is
            // stored, so later calls reuse it even if the column count changes.
            if (treeColumnWidths == null)
            {
                string pcolwidth = string.Empty;
                int cols = this.cbtree.Columns.Count;
                int colWidth = 100 / cols;

                for (int i = 0; i < cols; i++)
                {
                    if (!string.IsNullOrWhiteSpace(pcolwidth))
                        pcolwidth += ",";

                    pcolwidth += colWidth.ToString();
                }
                treeColumnWidths = pcolwidth;
            }

            string[] colWidths = treeColumnWidths.Split(',');

            // Conpare
            int totalPercentage = 0;
            foreach (string s in colWidths)
            {
                try
                {
                    // Entries that do not parse add nothing to the total.
                    totalPercentage += Convert.ToInt32(s);
                }
                catch { }
            }

            // A total of 0 or over 100 leaves every column width as it was.
            if (totalPercentage == 0 || totalPercentage > 100)
                return;

            int count = 0;
            totalPercentage = 0;
            foreach (DevComponents.AdvTree.ColumnHeader c in this.cbtree.Columns)
            {
                int hasRelativeWidth = 0;
                try
                {
                    if (colWidths.Length > count)
                    {
                        hasRelativeWidth = Convert.ToInt32(colWidths[count]);
                        totalPercentage += hasRelativeWidth;
                    }
                    else
                    {
                        // Columns past the end of the list share what is left: "50" with 3 columns
                        // gives 50, then (100 - 50) / (3 - 1) = 25 for each of the other two.
                        hasRelativeWidth = ((100 - totalPercentage) / (this.cbtree.Columns.Count - colWidths.Length));
                    }
                }
                catch { }

                // A width of 0, from a bad or zero entry, leaves that column unchanged.
                if (hasRelativeWidth != 0)
                {
                    this.cbtree.Columns[count].Width.Relative = hasRelativeWidth;
                }

                count++;
            }
            #endregion
        }

        /// <summary>
        /// Gives "Bolt (B-12)" for name and code, "Bolt" for a name alone, and otherwise the code
        /// alone, which may be empty. The flag is cleared in finally, even when setting Text
        /// throws.
        /// </summary>
        private void SetControlText()
        {
            isInternalTextChange = true;
            try
            {
                if (!string.IsNullOrWhiteSpace(this.bindingName))
                {
                    if (!string.IsNullOrWhiteSpace(this.bindingCode))
                    {
                        this.Text = this.bindingName + " (" + bindingCode + ")";
                    }
                    else
                    {
                        this.Text = this.bindingName;
                    }
                }
                else
                {
                    this.Text = this.bindingCode;
                }
            }
            finally
            {
                isInternalTextChange = false;
            }
        }
        #endregion

    }

}
