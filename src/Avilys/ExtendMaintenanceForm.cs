using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Oblenex.Common.Types;
using DevComponents.DotNetBar.SuperGrid;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.MessageBox;

namespace Jalvorio.Oblenex
{
    public partial class ExtendMaintenanceForm : DialogBaseForm
    {
        // Localizable string variables.
        [Translatable]
        public string Msg_ExtendingMaintenance = "Extending module maintenance until {0:dd.MM.yyyy}";
        [Translatable]
        public string Msg_DaysToExtend = "Extending {0} days";
        [Translatable]
        public string Msg_columnExtend = "Extend";
        [Translatable]
        public string Msg_columnModuleName = "Module";
        [Translatable]
        public string Msg_columnMaintenanceExpireDate = "Expire on";
        [Translatable]
        public string Msg_columnExtentionDays = "Extention days";

        // The list of the modules maintenance available locally.
        // It should be provided by the caller (the licensing wizard for example)
        public Jalvorio.Oblenex.KeyMaker.ClientModuleMaintenance[] myModuleMaintenanceList = null;

        // Local copy of the server date
        public DateTime serverDate = DateTime.MinValue;

        // The date to extend the modules maintenance to.
        private DateTime extendToDate = DateTime.MinValue;

        /// <summary>
        /// This constructor skips InitializeGrid, so the grid gets no gauge column.
        /// </summary>
        public ExtendMaintenanceForm()
        {
            InitializeComponent();
        }
        public ExtendMaintenanceForm(AvilysManager avilysManager)
            : base(avilysManager)
        {
            InitializeComponent();
            InitializeGrid();
        }

        private void InitializeGrid()
        {
            GridPanel panel = sgModuleMaintenance.PrimaryGrid;
            // The gauge column is added after the designer columns, so it becomes the last cell of
            // each row. The Tag carries the "days" format text.
            GridColumn columnSelected = new GridColumn("columnGauge");
            columnSelected.Tag = Msg_DaysToExtend;
            columnSelected.HeaderText = Msg_columnExtentionDays;
            columnSelected.Width = 400;
            columnSelected.EditorType = typeof(MyGridGaugeEditControl);
            panel.Columns.Add(columnSelected);

            // The designer header texts are replaced with the translatable strings.
            columnSelected = panel.Columns["columnSelected"];
            columnSelected.HeaderText = Msg_columnExtend;
            columnSelected = panel.Columns["columnModuleName"];
            columnSelected.HeaderText = Msg_columnModuleName;
            columnSelected = panel.Columns["columnMaintenanceExpDate"];
            columnSelected.HeaderText = Msg_columnMaintenanceExpireDate;
        }

        private void ExtendMaintenanceForm_Load(object sender, EventArgs e)
        {
            // An early return leaves the grid empty and keeps the designer title.
            if (avilysManager == null)
                return;

            if (myModuleMaintenanceList == null)
                return;

            // MaxValue is the start value for the minimum search. If it is still MaxValue after
            // the loop, no module had a date.
            DateTime maintenanceUntil = DateTime.MaxValue;

            // Get the date for the closest expiring maintenance.
            foreach (AvilysAvailableModule module in avilysManager.ModuleManager.AvailableModules)
            {
                // Only modules with a local version are considered.
                if (module.LocalVersion == null)
                    continue;

                bool found = false;
                bool MaintenanceExpired = false;
                DateTime maintenanceExpireDate = DateTime.MinValue;

                // Get the maintenance which is available localy for that module.
                foreach (ClientModuleMaintenance maintenanceData in myModuleMaintenanceList)
                {
                    // If several entries share a module's Guid, the last one decides the expiry
                    // date.
                    if (maintenanceData.ModuleGuid.Equals(module.Id))
                    {
                        found = true;

                        // Without a value the date stays MinValue, which marks "no date" in the
                        // checks that follow.
                        if (maintenanceData.MaintenanceUntil.HasValue)
                            maintenanceExpireDate = maintenanceData.MaintenanceUntil.Value;

                        // Check if the maintenance is expired
                        MaintenanceExpired = maintenanceExpireDate.CompareTo(serverDate) < 0;
                    }
                }

                // If no maintenance is available, the module should be updated
                // thus for this module we can automatically update (it has no maintenance thus no payed updates)
                if (found == false)
                    continue;

                // Get closest module maintenance expiration.
                if (maintenanceExpireDate > DateTime.MinValue && maintenanceUntil > maintenanceExpireDate)
                    maintenanceUntil = maintenanceExpireDate;
            }

            // No module has a maintenance date: nothing to extend.
            if (maintenanceUntil == DateTime.MaxValue)
                return;

            // Load leaves extendToDate at MinValue unless some module has a recorded expiry, and
            // btnOK_Click reads MinValue as nothing to extend. Every module is extended to one
            // year after the earliest expiry. For example, an earliest expiry of 01.03.2024 gives
            // 01.03.2025.
            extendToDate = maintenanceUntil.AddYears(1);

            int marked = 0;
            foreach (AvilysAvailableModule module in avilysManager.ModuleManager.AvailableModules)
            {
                if (module.LocalVersion == null)
                    continue;

                bool found = false;
                bool MaintenanceExpired = false;
                DateTime maintenanceExpireDate = DateTime.MinValue;

                // Get the maintenance which is available localy for that module.
                foreach (ClientModuleMaintenance maintenanceData in myModuleMaintenanceList)
                {
                    if (maintenanceData.ModuleGuid.Equals(module.Id))
                    {
                        found = true;

                        if (maintenanceData.MaintenanceUntil.HasValue)
                            maintenanceExpireDate = maintenanceData.MaintenanceUntil.Value;

                        // Check if the maintenance is expired
                        MaintenanceExpired = maintenanceExpireDate.CompareTo(serverDate) < 0;
                    }
                }

                // If no maintenance is available, the module should be updated
                // thus for this module we can automatically update (it has no maintenance thus no payed updates)
                if (found == false)
                    continue;

                // This should not happen, but for sure ...
                if (maintenanceExpireDate == DateTime.MinValue)
                    return;

                // Calculate extension days
                marked = 0;
                // Modules whose expiry is already on or after the target date get no row, so every
                // row shows a positive number of days.
                if (maintenanceUntil.AddYears(1).CompareTo(maintenanceExpireDate) <= 0)
                    continue;

                // Calculate extended days
                marked = extendToDate.Subtract(maintenanceExpireDate).Days;

                // Create the corresponding row
                string ModuleName = module.Title;
                ModuleName = AvilysGlobal.CorrectModuleNames(ModuleName);
                // The cell order must match the column order: columnModuleId, columnSelected,
                // columnModuleName and columnMaintenanceExpDate from the designer, then
                // columnGauge, which InitializeGrid appends. Rows start out selected, and the
                // gauge cell holds the days to extend.
                GridRow row = new GridRow(new object[] { module.Id.ToString(), true, ModuleName, maintenanceExpireDate.ToString("dd.MM.yyyy"), marked });
                this.sgModuleMaintenance.PrimaryGrid.Rows.Add(row);
            }
            // The title and headers are set again when the form loads. This shows whatever the
            // translatable fields hold at that moment, not only their values at construction.
            this.Text = string.Format(Msg_ExtendingMaintenance, extendToDate);
            GridColumn col = this.sgModuleMaintenance.PrimaryGrid.Columns["columnGauge"];
            col.HeaderText = Msg_columnExtentionDays;
            col = this.sgModuleMaintenance.PrimaryGrid.Columns["columnSelected"];
            col.HeaderText = Msg_columnExtend;
            col = this.sgModuleMaintenance.PrimaryGrid.Columns["columnModuleName"];
            col.HeaderText = Msg_columnModuleName;
            col = this.sgModuleMaintenance.PrimaryGrid.Columns["columnMaintenanceExpDate"];
            col.HeaderText = Msg_columnMaintenanceExpireDate;
        }

        private class MyGridSwitchButtonEditControl : GridSwitchButtonEditControl
        {
            /// <summary>
            /// Changing the switch redraws the expiry-date cell of the same row.
            /// </summary>
            public MyGridSwitchButtonEditControl()
            {
                this.StretchBehavior = StretchBehavior.Both;
                base.ValueChanged += new EventHandler(MyGridSwitchButtonEditControlValueChanged);
            }

            void MyGridSwitchButtonEditControlValueChanged(object sender, EventArgs e)
            {
                GridCell cell = base.EditorCell;
                if (cell != null)
                    cell.GridRow.Cells[3].InvalidateRender();
            }
        }

        private class MyGridGaugeEditControl : GridGaugeEditControl
        {
            public MyGridGaugeEditControl()
            {
                InitGauge();
            }

            void InitGauge()
            {
                this.Frame.Style = DevComponents.Instrumentation.GaugeFrameStyle.None;

                // Create linear scale
                DevComponents.Instrumentation.GaugeLinearScale scale = new DevComponents.Instrumentation.GaugeLinearScale();
                scale.BorderColor = Color.DimGray;
                scale.BorderWidth = 1;
                scale.MinValue = 0f;
                // The range 0 to 365 matches the one-year extension, so a full bar means a whole
                // year is added.
                scale.MaxValue = 365f;
                // The scale is reversed, so the bar fills from the opposite end.
                scale.Reversed = true;
                scale.MinPin.Visible = false;
                scale.MaxPin.Visible = false;
                scale.Labels.Layout.Font = new Font("Arial", 10);
                scale.Labels.Layout.AutoSize = false;
                scale.MajorTickMarks.Visible = false;
                scale.MinorTickMarks.Visible = false;
                scale.Labels.Visible = false;

                // Create gauge text
                DevComponents.Instrumentation.GaugeText text = new DevComponents.Instrumentation.GaugeText();
                text.AutoSize = false;
                text.Size = new SizeF(.9f, .3f);
                text.Location = new PointF(.5f, .8f);
                text.TextAlignment = DevComponents.Instrumentation.TextAlignment.MiddleCenter;
                // The text is the first gauge item, and GaugeItemChanged relies on that position.
                this.GaugeItems.Add(text);

                this.LinearScales.Add(scale);

                // Create gauge
                DevComponents.Instrumentation.GaugeSection section = new DevComponents.Instrumentation.GaugeSection(scale);
                section.Width = 1;
                section.FillColor = new DevComponents.Instrumentation.GradientFillColor(Color.Red, Color.Green);
                // This assignment replaces the fill set on the line before, so only the gray
                // gradient applies.
                section.FillColor = new DevComponents.Instrumentation.GradientFillColor(Color.Gray, Color.Gainsboro);
                scale.Sections.Add(section);

                // Create Slider
                DevComponents.Instrumentation.GaugePointer pointer = new DevComponents.Instrumentation.GaugePointer(scale);
                pointer.Name = "Pointer1";
                pointer.Style = DevComponents.Instrumentation.PointerStyle.Bar;
                pointer.BarStyle = DevComponents.Instrumentation.BarPointerStyle.Rounded;
                pointer.Placement = DevComponents.Instrumentation.DisplayPlacement.Inside;
                pointer.ScaleOffset = .03f;
                pointer.Width = .3f;
                pointer.Length = .3f;
                // Users cannot drag the bar, so the day count comes only from the cell value.
                pointer.AllowUserChange = false;
                pointer.FillColor = new DevComponents.Instrumentation.GradientFillColor(Color.FromArgb(200, 128, 128, 128), Color.Lime);
                pointer.FillColor.BorderColor = Color.DimGray;
                pointer.FillColor.BorderWidth = 1;
                pointer.GaugeItemChanged += new EventHandler<EventArgs>(GaugeItemChanged);
                scale.Pointers.Add(pointer);
            }

            /// <summary>
            /// This copies the pointer value into the text item so the day count appears as a
            /// number. The count checks guard against changes that fire before the gauge is fully
            /// built.
            /// </summary>
            void GaugeItemChanged(object sender, EventArgs e)
            {
                if (GaugeItems.Count == 0)
                    return;

                if (LinearScales.Count == 0)
                    return;

                if (LinearScales[0].Pointers.Count == 0)
                    return;

                (GaugeItems[0] as DevComponents.Instrumentation.GaugeText).Text = LinearScales[0].Pointers[0].Value.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Don't allow the user to proceed if nothing is selected
                if (extendToDate.CompareTo(DateTime.MinValue) == 0)
                    return;

                StringBuilder builder = new StringBuilder();
                builder.AppendLine("Extending modules maintenance period to " + extendToDate.ToString("dd.MM.yyyy") + ": ");
                foreach (GridRow row in this.sgModuleMaintenance.PrimaryGrid.Rows)
                {
                    // Unchecked rows are left out of the summary.
                    bool selected = Convert.ToBoolean(row.Cells["columnSelected"].Value);
                    if (!selected)
                        continue;

                    int days = Convert.ToInt32(row.Cells["columnGauge"].Value);
                    // The fee is the share of a 365-day year, so 73 days gives 20.00 and 365 days
                    // gives 100.00. Decimal division keeps the fraction that integer division
                    // would drop.
                    decimal fee = (decimal)days / 365M * 100;

                    builder.AppendLine("- Module: " + row.Cells["columnModuleName"].Value.ToString() +
                        "; Guid: " + row.Cells["columnModuleId"].Value.ToString() +
                        "Extending days: " + days.ToString() +
                        "Extention fee: " + fee.ToString("0.00") + "% of yearly fee");
                }

                MessageBoxAvilys.Show(builder.ToString());
            }
            finally
            {
                // The dialog closes in every case, including the early return and any exception
                // while building the summary.
                this.Close();
            }
        }
    }
}
