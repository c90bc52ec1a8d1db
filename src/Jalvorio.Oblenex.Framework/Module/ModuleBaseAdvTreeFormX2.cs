/*
 * Puts the module's data list in the AdvTree declared in the designer part and answers the base
 * form's list hooks from that tree. Selection changes feed the base selection handler, a
 * double-click starts an edit when allowed, and each language change reattaches the translated
 * tree tooltip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using FastReport.Utils;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Defines a form derived from ModuleBaseDataX2Form
    /// with basic functionalities like listing, adding, editing or deleting data.
    /// Uses AdvTree control.
    /// </summary>
    public partial class ModuleBaseAdvTreeFormX2 : ModuleBaseDataX2Form
    {
        [Translatable]
        public string Hint_tree = "Click on any row to select an item. Right click on it to access some custom menus.";

        /// <summary>
        /// This constructor does not subscribe to SelectionChanged, so selection changes are not
        /// passed to the base handler.
        /// </summary>
        public ModuleBaseAdvTreeFormX2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form constructor
        /// </summary>
        /// <param name="module">module</param>
        public ModuleBaseAdvTreeFormX2(AvilysModuleBase module) : base(module)
        {
            InitializeComponent();
            this.treeMain.SelectionChanged += new System.EventHandler(this.MainList_SelectionChanged);
        }

        protected override Control GetMainListControl()
        {
            return treeMain;
        }

        protected override bool RowSelected()
        {
            return treeMain.SelectedNode != null;
        }

        /// <summary>
        /// Returns -1 when nothing is selected; otherwise the Index of the first selected node.
        /// </summary>
        protected virtual int GetGridCurrentRowIndex()
        {
            if (treeMain.SelectedNodes.Count == 0)
            {
                return -1;
            }
            else
            {
                return treeMain.SelectedNodes[0].Index;
            }
        }

        protected override void SelectCurrentRecord()
        {
            if (treeMain.Nodes.Count > 0)
            {
                try
                {
                    // bookMark is matched as a string against the tree's SelectedValue; any
                    // exception is swallowed, leaving the selection as it was.
                    treeMain.SelectedValue = bookMark.ToString();
                }
                catch
                {
                }
            }
        }

        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged(Language);
            // Runs after the base translation so the tooltip shows the current Hint_tree text.
            AddSuperTooltip(treeMain, String.Empty, Hint_tree);
        }

        protected virtual void treeMain_DoubleClick(object sender, EventArgs e)
        {
            // Editing needs both an enabled Edit button and at least InsertEdit privilege.
            if (btnEdit.Enabled && moduleUserParams.PrivilegeLevel >= PrivilegeLevel.InsertEdit) btnEdit_Click(sender, e);
        }
    }
}
