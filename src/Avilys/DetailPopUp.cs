using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.KeyMaker;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Small window opened by the module manager's "Discounts" link: the promotion of one price
    /// list entry (price, discount, tax and the period it is valid in). It closes when it loses
    /// the focus.
    /// </summary>
    public class DetailPopUp : Form
    {
        [Translatable]
        public string Msg_Price = "Price: {0:0.00} {1}";
        [Translatable]
        public string Msg_Discount = "Discount: {0:0.00} {1}";
        [Translatable]
        public string Msg_Tax = "Tax: {0:0.00} {1}";
        [Translatable]
        public string Msg_ValidPeriod = "Valid from {0:dd.MM.yyyy} to {1:dd.MM.yyyy}";

        private priceinfo price;
        private AvilysManager avilysManager;
        private Label lblTitle;
        private Label lblDetails;

        public DetailPopUp(priceinfo price, AvilysManager avilysManager)
        {
            this.price = price;
            this.avilysManager = avilysManager;
            InitializeComponent();
        }

        private void DetailPopUp_Load(object sender, EventArgs e)
        {
            if (avilysManager != null && avilysManager.MultiLanguage != null)
            {
                // Registration translates the Msg_ fields, so it must come before they are
                // formatted below. Without a manager or MultiLanguage, the English texts stay.
                avilysManager.MultiLanguage.RegisterForm(this);
            }
            // price is used without a null check, so the caller must pass one.
            lblTitle.Text = price.ProductName;
            lblDetails.Text = string.Format(Msg_Price, price.NetPrice, price.CurrencyAbbr) + Environment.NewLine +
                string.Format(Msg_Discount, price.DiscountTotal, price.CurrencyAbbr) + Environment.NewLine +
                string.Format(Msg_Tax, price.TaxTotal, price.CurrencyAbbr) + Environment.NewLine +
                string.Format(Msg_ValidPeriod, price.ValidFrom, price.ValidTo);
            if (!string.IsNullOrWhiteSpace(price.ProductDescription))
            {
                // The description follows a blank line and is added only when it has
                // non-whitespace text.
                lblDetails.Text += Environment.NewLine + Environment.NewLine + price.ProductDescription;
            }
        }

        private void DetailPopUp_Deactivate(object sender, EventArgs e)
        {
            // Any click outside the window closes it.
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.MaximumSize = new System.Drawing.Size(320, 0);
            this.lblDetails.Location = new System.Drawing.Point(8, 30);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Padding = new System.Windows.Forms.Padding(0, 0, 8, 8);
            // 
            // DetailPopUp
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DetailPopUp";
            this.ShowInTaskbar = false;
            this.Text = "Discounts";
            this.Load += new System.EventHandler(this.DetailPopUp_Load);
            this.Deactivate += new System.EventHandler(this.DetailPopUp_Deactivate);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
