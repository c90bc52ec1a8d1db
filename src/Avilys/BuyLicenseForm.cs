using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.KeyMaker;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Opened by the module manager's "Buy licenses": lists the modules checked there with their
    /// price from the price list and the total. "Buy" opens the web-store login, which logs the
    /// user in to the store and sends the purchase for the chosen billing company.
    /// </summary>
    public class BuyLicenseForm : DialogBaseForm
    {
        #region Translatable members

        [Translatable]
        public string Msg_ColumnModule = "Module";
        [Translatable]
        public string Msg_ColumnPrice = "Price";
        [Translatable]
        public string Msg_PriceNotFound = "Price not found";
        [Translatable]
        public string Msg_Total = "Total: {0:0.00} {1}";
        [Translatable]
        public string Msg_NoModulesSelected = "There are no modules selected";
        [Translatable]
        public string Msg_Buy = "Buy";

        #endregion

        private List<AvilysAvailableModule> modules;
        private List<priceinfo> priceList;
        private ListView lvModules;
        private ColumnHeader colModule;
        private ColumnHeader colPrice;
        private Label lblTotal;

        public BuyLicenseForm(List<AvilysAvailableModule> modules, List<priceinfo> priceList, AvilysManager avilysManager)
            : base(avilysManager)
        {
            // Null lists become empty ones, so Load and Buy need no null checks; with no modules,
            // Buy is disabled in Load.
            this.modules = modules ?? new List<AvilysAvailableModule>();
            this.priceList = priceList ?? new List<priceinfo>();
            InitializeComponent();
        }

        protected override void DialogBaseForm_Load(object sender, EventArgs e)
        {
            // The base call comes first because registering the form translates the Msg_ fields
            // used below.
            base.DialogBaseForm_Load(sender, e);
            colModule.Text = Msg_ColumnModule;
            colPrice.Text = Msg_ColumnPrice;
            btnOK.Text = Msg_Buy;

            decimal total = 0;
            string currency = "";
            lvModules.Items.Clear();
            foreach (AvilysAvailableModule module in modules)
            {
                // Prices are matched by UniqueId against the module Id as text, and the first
                // match wins.
                priceinfo price = priceList.FirstOrDefault(p => p.UniqueId == module.Id.ToString());
                ListViewItem item = new ListViewItem(module.GetTitleLocalLang());
                // A zero net price counts as not found, so it shows "Price not found" and adds
                // nothing to the total.
                if (price != null && price.NetPrice != 0)
                {
                    item.SubItems.Add(string.Format("{0:0.00} {1}", price.NetPrice, price.CurrencyAbbr));
                    total += price.NetPrice;
                    // The total takes the currency of the first priced module and sums the amounts
                    // as they are, e.g. 10.00 EUR and 5.50 EUR give "Total: 15.50 EUR".
                    if (currency == "")
                        currency = price.CurrencyAbbr;
                }
                else
                {
                    item.SubItems.Add(Msg_PriceNotFound);
                }
                lvModules.Items.Add(item);
            }

            if (modules.Count == 0)
            {
                lblTotal.Text = Msg_NoModulesSelected;
                btnOK.Enabled = false;
            }
            else
            {
                lblTotal.Text = string.Format(Msg_Total, total, currency);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            using (WebStoreLoginForm2 webStore = new WebStoreLoginForm2(avilysManager))
            {
                // The order: one licence of each module listed here.
                System.Data.DataTable order = webStore.dsLicenses.Tables.Add("ModuleCodeQty");
                order.Columns.Add("MODULEID", typeof(string));
                order.Columns.Add("QTY", typeof(int));
                foreach (AvilysAvailableModule module in modules)
                {
                    // Every listed module is ordered, including one whose price was not found.
                    order.Rows.Add(module.Id.ToString(), 1);
                }
                // Only a successful store login closes this form. Cancelling it leaves the list
                // open for another try.
                if (webStore.ShowDialog(this) == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvModules = new System.Windows.Forms.ListView();
            this.colModule = new System.Windows.Forms.ColumnHeader();
            this.colPrice = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvModules
            // 
            this.lvModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colModule,
            this.colPrice});
            this.lvModules.FullRowSelect = true;
            this.lvModules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvModules.Location = new System.Drawing.Point(12, 12);
            this.lvModules.Name = "lvModules";
            this.lvModules.Size = new System.Drawing.Size(420, 220);
            this.lvModules.TabIndex = 3;
            this.lvModules.View = System.Windows.Forms.View.Details;
            // 
            // colModule
            // 
            this.colModule.Text = "Module";
            this.colModule.Width = 280;
            // 
            // colPrice
            // 
            this.colPrice.Text = "Price";
            this.colPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colPrice.Width = 130;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 238);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(420, 20);
            this.lblTotal.TabIndex = 4;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 266);
            this.panel1.Size = new System.Drawing.Size(420, 1);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 278);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(357, 278);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lvModules);
            this.pnlMain.Controls.Add(this.lblTotal);
            // 
            // BuyLicenseForm
            // 
            this.ClientSize = new System.Drawing.Size(444, 313);
            this.Name = "BuyLicenseForm";
            this.Text = "Buy licenses";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
