/*
 * Hosts a report preview for a module, with a toolbar for printing, saving, exporting, e-mailing,
 * searching and paging, and an optional options panel docked on the right. When the form is shown,
 * it can replace the assigned report with a default template stored in the database for the report
 * type, and then either generates the report at once or expands the options panel. Generation runs
 * in a fixed order: fill the automatic company and user parameters, raise ReportNeedData, call the
 * overridable GetData, register dsMain, raise ReportDataRegistered, then prepare and show.
 * Descendants are expected to override GetData, GetReportTitle, CheckOptions and SaveOptions.
 * Print, save and e-mail first check for a license, and each raises its own event afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Data;
using System.Diagnostics;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.MessageBox;
using FastReport.Export.Email;

namespace Jalvorio.Oblenex.Module
{
    public partial class ModuleBaseX2ReportForm : ModuleBaseForm
    {
        /// <summary>
        /// Each field marked Translatable holds user-visible text; Translator_LanguageChanged and
        /// the report parameter code read these fields at run time, so changing one changes what
        /// the toolbar, tooltips and reports show.
        /// </summary>
        [Translatable]
        public string Hint_btnPrint = "Print (Ctrl+P)";
        [Translatable]
        public string Hint_btnSave = "Save File";
        [Translatable]
        public string Hint_btnEmail = "Send by E-mail";
        [Translatable]
        public string Hint_btnSearch = "Find Text";
        [Translatable]
        public string Hint_btnOutline = "Outline";
        [Translatable]
        public string Hint_btnPageSetup = "Page Setup";
        [Translatable]
        public string Hint_btnWaterMark = "Watermark";
        [Translatable]
        public string Hint_btnFirstPage = "First Page";
        [Translatable]
        public string Hint_btnPriorPage = "Prior Page";
        [Translatable]
        public string Hint_btnNextPage = "Next Page";
        [Translatable]
        public string Hint_btnLastPage = "Last Page";
        [Translatable]
        public string Hint_btnClose = "Close";
        [Translatable]
        public string Hint_OptionsBar = "Options Bar";
        [Translatable]
        public string Msg_btnReportSettings = "Report settings";
        [Translatable]
        public string Hint_btnReportSettings = "Allows to import new templates for this report, and to set the template used by default for this kind of report";
        [Translatable]
        public string Msg_btnEditReport = "Modify report";
        [Translatable]
        public string Hint_btnEditReport = "Allows you to modify the report runtime. You have to save the modified report as an external file, that later could be loaded as the default report template. To test the modified report with the loaded data just hit Preview in the editor window.";
        [Translatable]
        public string Msg_ErrorWhileGettingDefault = "There was an error loading the default report template ({0})";
        [Translatable]
        public string Msg_Error = "Error";
        [Translatable]
        public string Msg_Nolicense = "You need a valid license to use this function";

        // automatic parameters
        protected const string sqlSelectAllMyCompanyGUID = "2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3";

        /// <summary>
        /// Names of the report parameters that SetReportAutoParams fills when a template declares
        /// them; a template that declares none of them never triggers the company lookup.
        /// </summary>
        public const string ReportParam_MyCompanyName = "pMyCompanyName";
        public const string ReportParam_MyCompanyAddress = "pMyCompanyAddress";
        public const string ReportParam_MyCompanyPhoneContact = "pMyCompanyPhoneContact";
        public const string ReportParam_MyCompanyWebContact = "pMyCompanyWebContact";
        public const string ReportParam_PrintedDateTime = "pPrintedDateTime";
        public const string ReportParam_PrintedBy = "pPrintedBy";
        public const string ReportParam_ReportTitle = "pReportTitle";
        public const string ReportParam_PageNumber = "pPageNumber";

        [Translatable]
        public string Msg_Phone = "Phone: {0}";
        [Translatable]
        public string Msg_Fax = "Fax: {0}";
        [Translatable]
        public string Msg_Email = "Email: {0}";
        [Translatable]
        public string Msg_WebSite = "Web: {0}";

        [Translatable]
        public string Msg_PrintedDateTime = "Printed: {0}";
        [Translatable]
        public string Msg_PrintedBy = "Printed by: {0}";
        /// <summary>
        /// Passed to the report as the parameter value itself, not as a computed page count; the
        /// bracketed names are left in the text for the report to resolve.
        /// </summary>
        [Translatable]
        public string Msg_PageNumber = "Page [Page]/[TotalPages#]";

        /// <summary>
        /// Used as the report's FileName just before an export in item_Click.
        /// </summary>
        public string ReportTitle = String.Empty;
        /// <summary>
        /// If this field has a value, or if module is filled the setting for this type will be used.
        /// </summary>
        private string reportTypeName = string.Empty;
        /// <summary>
        /// This will be used as the title of the report settings window. Is not a translatable item.
        /// </summary>
        public string ReportSettingsTitle = string.Empty;
        /// <summary>
        /// These five texts are only copied onto the settings form in btnReportSettings_Click.
        /// </summary>
        public string Option1Text = string.Empty;
        public string Option2Text = string.Empty;
        public string Option3Text = string.Empty;
        public string Option4Text = string.Empty;
        public string Option5Text = string.Empty;
        /// <summary>
        /// The report shown in the preview; set once through the Report property and replaceable by
        /// ReportNeedData handlers, because they receive it by ref.
        /// </summary>
        private FastReport.Report fReport;
        /// <summary>
        /// Every call in this class passes null for the stream argument of these three delegates.
        /// </summary>
        public delegate void ReportSavedEventHandler(string filenames, System.IO.Stream myStream);
        public delegate void ReportPrintedEventHandler(int copycount, string printername, System.IO.Stream myStream);
        public delegate void ReportEmailedEventHandler(string sentto, System.IO.Stream myStream);
        /// <summary>
        /// Filled by GetMyCompanyInfo and read by SetReportAutoParams; each is reset to empty
        /// before every lookup.
        /// </summary>
        protected string myCompanyName = "";
        protected string myCompanyAddress = "";
        protected string myCompanyPhoneContact = "";
        protected string myCompanyWebContact = "";
        /// <summary>
        /// Serialized form of the first report accepted by the Report setter; once it is non-blank,
        /// later assignments are ignored.
        /// </summary>
        private string DefaultReportTemplate;
        /// <summary>
        /// When true, Shown collapses the options panel and generates the report at once, instead
        /// of waiting for the user to expand the panel.
        /// </summary>
        public bool GenerateOnStartup = false;
        /// <summary>
        /// When true, expanding the options panel regenerates the report; GenerateReport and the
        /// non-startup path in Shown both reset it to false.
        /// </summary>
        public bool ForcePreview;
        /// <summary>
        /// Passed unchanged to the settings form together with DefaultTemplateDesc.
        /// </summary>
        public string DefaultTemplateName;
        public string DefaultTemplateDesc;

        /// <summary>
        /// Each event uses explicit add and remove accessors over a private delegate field, so the
        /// Rep* helpers below can check the field for null and invoke it directly.
        /// </summary>
        private ReportSavedEventHandler ReportSavedEvent;
        public event ReportSavedEventHandler ReportSaved
        {
            add { ReportSavedEvent += value; }
            remove { ReportSavedEvent -= value; }
        }
        private ReportPrintedEventHandler ReportPrintedEvent;
        public event ReportPrintedEventHandler ReportPrinted
        {
            add { ReportPrintedEvent += value; }
            remove { ReportPrintedEvent -= value; }
        }
        private ReportEmailedEventHandler ReportEmailedEvent;
        public event ReportEmailedEventHandler ReportEmailed
        {
            add { ReportEmailedEvent += value; }
            remove { ReportEmailedEvent -= value; }
        }
        private EventHandler ReportSettingsClicked;
        public event EventHandler ReportSettings_Clicked
        {
            add { ReportSettingsClicked += value; }
            remove { ReportSettingsClicked -= value; }
        }
        /// <summary>
        /// The report is passed by ref, so a handler that assigns a new report replaces fReport,
        /// and the rest of GenerateReport uses that new instance.
        /// </summary>
        public delegate void ReportNeedDataEventHandler(ref FastReport.Report report);
        private ReportNeedDataEventHandler ReportNeedDataEvent;
        public event ReportNeedDataEventHandler ReportNeedData
        {
            add { ReportNeedDataEvent += value; }
            remove { ReportNeedDataEvent -= value; }
        }
        public delegate void ReportDataRegisteredEventHandler(ref FastReport.Report report);
        private ReportDataRegisteredEventHandler ReportDataRegisteredEvent;
        public event ReportDataRegisteredEventHandler ReportDataRegistered
        {
            add { ReportDataRegisteredEvent += value; }
            remove { ReportDataRegisteredEvent -= value; }
        }

        /// <summary>
        /// Parameterless constructor for the designer; it skips image loading, localisation and the
        /// save menu, and sets no button images.
        /// </summary>
        public ModuleBaseX2ReportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadImages runs before the images are assigned to buttons, and the locale is loaded
        /// before BuildSaveMenu, so the export item texts come out in the chosen language.
        /// </summary>
        public ModuleBaseX2ReportForm(AvilysModuleBase module) : base(module)
        {
            LoadImages();
            InitializeComponent();

            //Localizing Preview Control's terms into SelectedLanguage
            bool defaultLang = module.ModuleExecParam.UiParams.Translator.SelectedLanguage == module.ModuleExecParam.UiParams.Translator.DefaultLanguage;
            // When the selected language is the default, English preview terms are loaded;
            // otherwise a language file is looked up next to the modules.
            if (defaultLang) FastReport.Utils.Res.LoadEnglishLocale();
            else
            {
                // load terms if they exist
                string termPathName = Path.Combine(AvilysGlobal.ModuleFolder, "Jalvorio.Oblenex.ModuleBaseX2.dll." + module.ModuleExecParam.UiParams.Translator.SelectedLanguage + ".frl");
                // If no term file exists for the selected language, the preview keeps whatever
                // locale is currently loaded.
                if (File.Exists(termPathName))
                {
                    FastReport.Utils.Res.LoadLocale(termPathName);
                }
            }
            
            BuildSaveMenu();
            // The handler stays subscribed to LanguageChanged, so toolbar texts and tooltips are
            // rebuilt on every language switch.
            module.ModuleExecParam.UiParams.Translator.LanguageChanged += Translator_LanguageChanged;
            // Indices are positions of 16×16 tiles in the sheet that LoadImages slices, counted
            // left to right and then row by row.
            btnPrint.Image = FImages[195];
            btnSave.Image = FImages[2];
            btnSendByMail.Image = FImages[200];
            btnSearch.Image = FImages[181];
            btnOutline.Image = FImages[196];
            btnPageSetup.Image = FImages[13];
            btnWaterMark.Image = FImages[194];
            btnFirstPage.Image = FImages[185];
            btnPriorPage.Image = FImages[186];
            btnNextPage.Image = FImages[187];
            btnLastPage.Image = FImages[188];
            btnClose.Image = FImages[51];
        }

        /// <summary>
        /// Applies the current language once on load, because LanguageChanged only fires on later
        /// switches; this is skipped in the designer.
        /// </summary>
        protected override void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            base.ModuleBaseForm_Load(sender, e);
            if (!DesignMode)
            {
                Translator_LanguageChanged(module.ModuleExecParam.UiParams.Translator.SelectedLanguage);
            }
        }

        /// <summary>
        /// Both overloads give the tooltip a yellow style and an empty footer text; the shorter one
        /// uses no images.
        /// </summary>
        protected virtual void AddSuperTooltip(System.ComponentModel.IComponent c, string headerText, string bodyText)
        {
            stModuleBaseX.SetSuperTooltip(c,
                                         new DevComponents.DotNetBar.SuperTooltipInfo(headerText, "", bodyText, null,
                                           null, DevComponents.DotNetBar.eTooltipColor.Yellow));
        }

        protected virtual void AddSuperTooltip(System.ComponentModel.IComponent c, string headerText, string bodyText, Image bodyImage, Image footerImage)
        {
            stModuleBaseX.SetSuperTooltip(c,
                                         new DevComponents.DotNetBar.SuperTooltipInfo(headerText, "", bodyText, bodyImage,
                                           footerImage, DevComponents.DotNetBar.eTooltipColor.Yellow));
        }

        /// <summary>
        /// Only four buttons get their text reset here; every button gets a tooltip, and only the
        /// settings and edit buttons get a header.
        /// </summary>
        protected virtual void Translator_LanguageChanged(string Language)
        {
            btnSave.Text = Hint_btnSave;
            btnClose.Text = Hint_btnClose;
            btnReportSettings.Text = Msg_btnReportSettings;
            btnEditReport.Text = Msg_btnEditReport;

            AddSuperTooltip(btnPrint, "", Hint_btnPrint);
            AddSuperTooltip(btnSave, "", Hint_btnSave);
            AddSuperTooltip(btnSendByMail, "", Hint_btnEmail);
            AddSuperTooltip(btnSearch, "", Hint_btnSearch);
            AddSuperTooltip(btnOutline, "", Hint_btnOutline);
            AddSuperTooltip(btnPageSetup, "", Hint_btnPageSetup);
            AddSuperTooltip(btnWaterMark, "", Hint_btnWaterMark);
            AddSuperTooltip(btnFirstPage, "", Hint_btnFirstPage);
            AddSuperTooltip(btnPriorPage, "", Hint_btnPriorPage);
            AddSuperTooltip(btnNextPage, "", Hint_btnNextPage);
            AddSuperTooltip(btnLastPage, "", Hint_btnLastPage);
            AddSuperTooltip(btnReportSettings, Msg_btnReportSettings, Hint_btnReportSettings);
            AddSuperTooltip(btnEditReport, Msg_btnEditReport, Hint_btnEditReport);
            AddSuperTooltip(btnClose, "", Hint_btnClose);
        }

        /// <summary>
        /// Checks parameters in the options paneland shows or sets warnings.
        /// </summary>
        protected virtual void CheckOptions()
        {
        }

        /// <summary>
        /// Saves options in the optios pane to memvars so the form can be set to the same options when reopened.
        /// </summary>
        protected virtual void SaveOptions()
        {
        }

        /// <summary>
        /// The edit button is shown only while a debugger is attached, and this recomputes its
        /// visibility each time the form is shown.
        /// </summary>
        private void ModuleBaseXReportForm_Shown(object sender, EventArgs e)
        {
            btnEditReport.Visible = System.Diagnostics.Debugger.IsAttached;

            if (fReport != null)
            {
                // The default template lookup runs only when a report is already set;
                // ReportTypeName falls back to the module id when it is blank.
                if (!String.IsNullOrWhiteSpace(ReportTypeName))
                {
                    List<AvilysDbParam> parms = new List<AvilysDbParam>();
                    AvilysDbParam p1 = new AvilysDbParam("ReportTypeName", AvilysDbType.NVarChar, ReportTypeName);
                    AvilysDbParam p2 = new AvilysDbParam("PartnerId", AvilysDbType.NVarChar, module.ModuleExecParam.UserParams.User.PartnerId_Value);
                    parms.Add(p1); parms.Add(p2);
                    // The stored query is keyed by report type and the user's partner id; its
                    // first row's REPORTOBJECT column holds the template text.
                    System.Data.DataSet ds = dataManager.Execute("894EC3F4-68AC-416E-A94D-13481FD519E0", DataCommandType.QueryByGuid, parms);
                    // A failed query shows an error but does not stop the method; the result set
                    // is still checked below, and the current report is used if no row is found.
                    if (dataManager.ResultCode != AvilysDataResultCode.Success)
                        MessageBoxAvilys.Show(String.Format(Msg_ErrorWhileGettingDefault, dataManager.ErrMsg), Msg_Error, MessageBoxButtons.OK);
                    if (ds != null)
                        if (ds.Tables.Count > 0)
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string defaultFileName = ds.Tables[0].Rows[0].Field<String>("REPORTOBJECT");
                                if (!String.IsNullOrWhiteSpace(defaultFileName))
                                {
                                    // The current template is serialized first, so a stored
                                    // template that fails to load can be rolled back, and the
                                    // report never ends up half loaded.
                                    string fallBackReport = fReport.SaveToString();
                                    try
                                    {
                                        fReport.LoadFromString(defaultFileName);
                                    }
                                    catch
                                    {
                                        fReport.LoadFromString(fallBackReport);
                                    }
                                }
                            }
                }
            }
            // Without startup generation, options are saved and the panel is opened for input;
            // expanding it raises ExpandedChanged, which runs CheckOptions and, only if
            // ForcePreview is true, generation.
            if (!GenerateOnStartup)
            {
                ForcePreview = false;
                SaveOptions();
                if (epOptions.Visible) epOptions.Expanded = true;
            }
            else
            {
                // With startup generation, the panel is collapsed first; collapsing raises
                // ExpandedChanged, which saves options before the report is built.
                if (epOptions.Visible) epOptions.Expanded = false;
                GenerateReport();
            }
        }

        /// <summary>
        /// Collapsing saves the panel options, and expanding checks them; regeneration happens only
        /// when ForcePreview was set, for example by a descendant's CheckOptions.
        /// </summary>
        private void epOptions_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            if (e.NewExpandedValue == false)
            {
                SaveOptions();
            }
            else
            {
                CheckOptions();
                if (ForcePreview)
                {
                    GenerateReport();
                }
            }
        }

        /// <summary>
        /// This method will create the preview with specified parameter options. If a report object/template is set in the Report property and
        /// ForcePreview is true or GeneratOnStartup is true on first execution
        /// The order of operation is the following:
        ///         ForcePreview set to true
        ///         Report set. If DefaultReportTemplate is not set, it will be set at this point.
        ///         RepNeedData() called
        ///         GetData() called - in case of task, calls method to build dataset of neccessary data.
        ///         User should register the dataset as type "dsMain".
        ///         RepDataRegistered() called
        ///         Report gets prepared.
        /// </summary>
        private void GenerateReport()
        {
            // ForcePreview is cleared before the null check, so a request is consumed even when
            // there is no report to build.
            ForcePreview = false;
            if (fReport == null) return;

            // if report has known automatic parameters, we set it up for it
            if (ReportHasAutoParams())
            {
                // This runs before ReportNeedData, so a handler that swaps the report by ref gets
                // a new instance without these parameter values.
                SetReportAutoParams();
            }

            // show the report in the preview
            fReport.Preview = fPreview;
            // Handlers may replace fReport here; Preview was assigned to the earlier instance, and
            // the data registration and Prepare below use whatever fReport is now.
            RepNeedData();
            try
            {
                // Exceptions from GetData, including the one the base version throws, are
                // swallowed, and the report is still prepared with whatever data is registered.
                GetData();
            }
            catch
            {

            }
            // The data set is registered under the name dsMain, which templates must use for their
            // data sources; ReportDataRegistered is raised only when there is data.
            if (dsMain != null)
            {
                fReport.RegisterData(dsMain, "dsMain");
                RepDataRegistered();
            }
            // ShowPrepared runs only when Prepare reports success; otherwise the preview is left
            // as it was.
            if (fReport.Prepare())
                fReport.ShowPrepared();
        }

        private void RepNeedData()
        {
            if (ReportNeedDataEvent != null) ReportNeedDataEvent(ref fReport);
        }

        private void RepDataRegistered()
        {
            if (ReportDataRegisteredEvent != null) ReportDataRegisteredEvent(ref fReport);
        }

        /// <summary>
        /// Data must come here. In task-descendent override this method and add call to resulting db set object
        /// or in descendent that gets data in other ways (entities etc.) other methods must be added.
        /// </summary>
        protected virtual void GetData()
        {
            // In the designer this does nothing; at run time it throws unless a descendant
            // overrides it.
            if (!DesignMode) throw new NotImplementedException("Method GetData() not overridden in descendent class.");
        }

        /// <summary>
        /// An exception from the license check counts as no license; with a debugger attached the
        /// message is still shown, but printing goes on.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            bool valid = false;
            try
            {
                valid = module.IsValidLicenseAvailable();
            }
            catch
            {
            }
            if (!valid)
            {
                MessageBoxAvilys.Show(Msg_Nolicense, Msg_Error);
                if (!Debugger.IsAttached) return;
            }

            // ReportPrinted is raised only when the preview reports that printing succeeded, using
            // the copy count and printer name from the print settings.
            if (fPreview.Print())
            {
                RepPrinted(fPreview.Report.PrintSettings.Copies, fPreview.Report.PrintSettings.Printer, null);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles every item in the Save menu; the license check works the same way as in
        /// btnPrint_Click.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            bool valid = false;
            try
            {
                valid = module.IsValidLicenseAvailable();
            }
            catch
            {
            }
            if (!valid)
            {
                MessageBoxAvilys.Show(Msg_Nolicense, Msg_Error);
                if (!Debugger.IsAttached) return;
            }

            // The first menu item has no Tag, so it takes the preview's own save path; export
            // items carry the ObjectInfo of their export type.
            FastReport.Utils.ObjectInfo obj = (sender as DevComponents.DotNetBar.ButtonItem).Tag as FastReport.Utils.ObjectInfo;
            if (obj == null)
            {
                fPreview.Save();
                return;
            }

            // A new exporter is created for each click from the registered type; CurPage makes a
            // current-page range refer to the page being viewed.
            FastReport.Export.ExportBase export = Activator.CreateInstance(obj.Object) as FastReport.Export.ExportBase;
            export.CurPage = fPreview.PageNo;
            fPreview.Report.FileName = ReportTitle;
            export.Export(fPreview.Report);
            // Generated file names are joined with semicolons, for example a.pdf and b.pdf become
            // "a.pdf;b.pdf"; an empty list gives an empty string.
            string generatedFiles = string.Empty;
            foreach (string fn in export.GeneratedFiles)
            {
                if (!String.IsNullOrWhiteSpace(generatedFiles)) generatedFiles += ";";
                generatedFiles += fn;
            }

            RepSaved(generatedFiles, null);
        }

        private void RepSaved(string filenames, System.IO.Stream myStream)
        {
            if (ReportSavedEvent != null)
            {
                ReportSavedEvent(filenames, myStream);
            }
        }

        private void RepPrinted(int copycount, string printername, System.IO.Stream myStream)
        {
            if (ReportPrintedEvent != null)
            {
                ReportPrintedEvent(copycount, printername, myStream);
            }
        }

        private void RepEmailed(string sentto, System.IO.Stream myStream)
        {
            if (ReportEmailedEvent != null)
            {
                ReportEmailedEvent(sentto, myStream);
            }
        }

        /// <summary>
        /// ReportEmailed is raised after SendEmail returns, with an empty recipient, whatever the
        /// dialog's outcome.
        /// </summary>
        private void btnSendByMail_Click(object sender, EventArgs e)
        {
            bool valid = false;
            try
            {
                valid = module.IsValidLicenseAvailable();
            }
            catch
            {
            }
            if (!valid)
            {
                MessageBoxAvilys.Show(Msg_Nolicense, Msg_Error);
                if (!Debugger.IsAttached) return;
            }

            fPreview.SendEmail();
            RepEmailed("", null);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            fPreview.Find();
        }

        /// <summary>
        /// Mirrors the toggle button's Checked state onto the preview's outline pane; the designer
        /// sets AutoCheckOnClick on this button.
        /// </summary>
        private void btnOutline_Click(object sender, EventArgs e)
        {
            if (sender is DevComponents.DotNetBar.ButtonItem)
            {
                fPreview.OutlineVisible = (sender as DevComponents.DotNetBar.ButtonItem).Checked;
            }
        }

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            fPreview.PageSetup();
        }

        private void btnWaterMark_Click(object sender, EventArgs e)
        {
            fPreview.EditWatermark();
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            fPreview.First();
        }

        private void btnPriorPage_Click(object sender, EventArgs e)
        {
            fPreview.Prior();
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            fPreview.Next();
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            fPreview.Last();
        }

        /// <summary>
        /// Keeps the page box in step with the preview when the page changes through buttons,
        /// scrolling or the box itself.
        /// </summary>
        private void fPreview_PageChanged(object sender, EventArgs e)
        {
            txtCurrentPage.Text = fPreview.PageNo.ToString();
        }

        /// <summary>
        /// Acts only on Enter; the finally block always writes the actual page back into the box,
        /// so invalid input never stays visible.
        /// </summary>
        private void txtCurrentPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // With no pages there is nothing to clamp against; the method returns early,
                    // and finally still rewrites the box.
                    if (fPreview.PageCount == 0)
                    {
                        return;
                    }

                    int pageno = 0;
                    try
                    {
                        // Text that does not parse leaves pageno at 0, which the clamp below turns
                        // into page 1.
                        pageno = Convert.ToInt32(txtCurrentPage.Text.Trim());
                    }
                    catch
                    {
                    }
                    // Clamps to the valid range; with 12 pages, "40" goes to page 12, "-3" or
                    // "abc" go to page 1, and "7" goes to page 7.
                    if (pageno > 0 && pageno <= fPreview.PageCount)
                    {
                        fPreview.PageNo = pageno;
                    }
                    else
                    {
                        if (pageno < 1)
                        {
                            fPreview.PageNo = 1;
                        }
                        else
                        {
                            if (pageno > fPreview.PageCount)
                            {
                                fPreview.PageNo = fPreview.PageCount;
                            }
                        }
                    }
                }
                finally
                {
                    txtCurrentPage.Text = fPreview.PageNo.ToString();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private FastReport.EnvironmentSettings environmentSettings1;

        private List<Bitmap> FImages = null;
        
        /// <summary>
        /// Slices the sheet into 16×16 tiles, left to right and then row by row, so each tile's
        /// list index is its position in that order.
        /// </summary>
        private void LoadImages()
        {
            FImages = new List<Bitmap>();
            Bitmap image = FastReport.Utils.ResourceLoader.GetBitmap("buttons.png");
            try
            {
                int ofsLeft = 0;
                int ofsTop = 0;
                bool aborted = false;
                // After each tile the column moves right; once the column offset reaches the sheet
                // width, it wraps to 0 and the row moves down by 16.
                while (true)
                {
                    Bitmap oneImage = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(oneImage))
                        g.DrawImage(image, 0, 0, new Rectangle(ofsLeft, ofsTop, 16, 16), GraphicsUnit.Pixel);
                    // The loop ends on the first tile whose top offset is greater than the sheet
                    // height, and that tile is not added.
                    aborted = ofsTop > image.Height;
                    if (!aborted) FImages.Add(oneImage);
                    ofsLeft += 16;
                    if (ofsLeft >= image.Width)
                    {
                        ofsLeft = 0;
                        ofsTop += 16;
                    }
                    if (aborted) break;
                }
            }
            finally
            {
                // Only the sheet is disposed here; the tiles stay alive in FImages for use as
                // button images.
                image.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the Save dropdown from the report library's registered objects; the untagged
        /// first item saves in the preview's native format.
        /// </summary>
        private void BuildSaveMenu()
        {
            btnSave.SubItems.Clear();
            exportMenu.Items.Clear();
            List<FastReport.Utils.ObjectInfo> exportItems = new List<FastReport.Utils.ObjectInfo>();
            FastReport.Utils.RegisteredObjects.Objects.EnumItems(exportItems);
            var item = new DevComponents.DotNetBar.ButtonItem();
            item.Text = "Save to .fpx file...";
            item.Click += new EventHandler(item_Click);
            btnSave.SubItems.Add(item);
            
            foreach (FastReport.Utils.ObjectInfo info in exportItems)
            {
                // Only registered types that derive from ExportBase become menu items, so
                // non-export registrations are skipped.
                if (info.Object != null && info.Object.IsSubclassOf(typeof(FastReport.Export.ExportBase)))
                {
                    var btnItem = new DevComponents.DotNetBar.ButtonItem();
                    // The registered text is looked up as a resource key, in the locale loaded by
                    // the constructor, and an image is added only when the index is not -1.
                    btnItem.Text = FastReport.Utils.Res.TryGet(info.Text) + "...";
                    btnItem.Tag = info;
                    btnItem.Click += new EventHandler(item_Click);
                    if (info.ImageIndex != -1)
                    {
                        btnItem.Image = FastReport.Utils.Res.GetImage(info.ImageIndex);
                    }

                    btnSave.SubItems.Add(btnItem);
                }
            }
        }

        /// <summary>
        /// ReportSettings_Clicked is raised before the settings form is built; every value the form
        /// needs is copied across from this form.
        /// </summary>
        private void btnReportSettings_Click(object sender, EventArgs e)
        {
            if (ReportSettingsClicked != null) ReportSettingsClicked(sender,e);
            ModuleBaseX2ReportSettingsForm frm = new ModuleBaseX2ReportSettingsForm(module);
            frm.ReportTypeName = ReportTypeName; ;
            frm.DefaultTemplateName = DefaultTemplateName;
            frm.DefaultTemplateDesc = DefaultTemplateDesc;
            frm.Option1Text = Option1Text;
            frm.Option2Text = Option2Text;
            frm.Option3Text = Option3Text;
            frm.Option4Text = Option4Text;
            frm.Option5Text = Option5Text;
            frm.ReportSettingsTitle = ReportSettingsTitle;            
            // This form is closed before the settings dialog opens, so the dialog runs on its own.
            Close();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the report designer on the current report; its button is visible only while a
        /// debugger is attached, and this assumes a report has been set.
        /// </summary>
        private void btnEditReport_Click(object sender, EventArgs e)
        {
            fReport.Design();
        }

        /// <summary>
        /// The report type name is used to get the default report template saved in the database or to save new default templates.
        /// </summary>
        public string ReportTypeName
        {
            get
            {
                // Whitespace-only values count as empty, so the module id is returned as the type
                // name.
                if (String.IsNullOrWhiteSpace(reportTypeName) && module != null) return module.Id.ToString(); else return reportTypeName;
            }
            set
            {
                reportTypeName = value;
            }
        }

        /// <summary>
        /// report object/instance. Uses it to display in the preview.
        /// </summary>
        public FastReport.Report Report
        {
            get
            {
                return fReport;
            }
            set
            {
                // Only the first non-null report is accepted, and its serialized form is kept in
                // DefaultReportTemplate; null values are ignored.
                if (String.IsNullOrWhiteSpace(DefaultReportTemplate) && value != null)
                {
                    fReport = value;
                    DefaultReportTemplate = fReport.SaveToString();
                }
            }
        }

        /// <summary>
        /// Lets GenerateReport skip the company query when the template declares none of the eight
        /// automatic parameters.
        /// </summary>
        private bool ReportHasAutoParams()
        {
            return fReport.Parameters.FindByName(ReportParam_MyCompanyName) != null ||
                   fReport.Parameters.FindByName(ReportParam_MyCompanyAddress) != null ||
                   fReport.Parameters.FindByName(ReportParam_MyCompanyPhoneContact) != null ||
                   fReport.Parameters.FindByName(ReportParam_MyCompanyWebContact) != null ||
                   fReport.Parameters.FindByName(ReportParam_PrintedDateTime) != null ||
                   fReport.Parameters.FindByName(ReportParam_PrintedBy) != null ||
                   fReport.Parameters.FindByName(ReportParam_ReportTitle) != null ||
                   fReport.Parameters.FindByName(ReportParam_PageNumber) != null;
        }

        /// <summary>
        /// Each parameter is set only if the template declares it; the printed date uses the
        /// current culture's default DateTime format.
        /// </summary>
        private void SetReportAutoParams()
        {
            if (fReport != null)
            {

                // Get the company info
                GetMyCompanyInfo();

                if (fReport.Parameters.FindByName(ReportParam_MyCompanyName) != null) fReport.SetParameterValue(ReportParam_MyCompanyName, myCompanyName);
                if (fReport.Parameters.FindByName(ReportParam_MyCompanyAddress) != null) fReport.SetParameterValue(ReportParam_MyCompanyAddress, myCompanyAddress);
                if (fReport.Parameters.FindByName(ReportParam_MyCompanyPhoneContact) != null) fReport.SetParameterValue(ReportParam_MyCompanyPhoneContact, myCompanyPhoneContact);
                if (fReport.Parameters.FindByName(ReportParam_MyCompanyWebContact) != null) fReport.SetParameterValue(ReportParam_MyCompanyWebContact, myCompanyWebContact);
                if (fReport.Parameters.FindByName(ReportParam_PrintedDateTime) != null) fReport.SetParameterValue(ReportParam_PrintedDateTime, String.Format(Msg_PrintedDateTime, DateTime.Now.ToString()));
                if (fReport.Parameters.FindByName(ReportParam_PrintedBy) != null) fReport.SetParameterValue(ReportParam_PrintedBy, String.Format(Msg_PrintedBy, GetPrintedByName()));
                if (fReport.Parameters.FindByName(ReportParam_ReportTitle) != null) fReport.SetParameterValue(ReportParam_ReportTitle, GetReportTitle());
                if (fReport.Parameters.FindByName(ReportParam_PageNumber) != null) fReport.SetParameterValue(ReportParam_PageNumber, Msg_PageNumber);

            }
        }

        /// <summary>
        /// Fetch company info and set memvars
        /// </summary>
        protected void GetMyCompanyInfo()
        {
            // Resetting first means a lookup that returns no row leaves all four values empty,
            // rather than stale values from an earlier call.
            myCompanyName = "";
            myCompanyAddress = "";
            myCompanyPhoneContact = "";
            myCompanyWebContact = "";

            List<AvilysDbParam> list = new List<AvilysDbParam>();
            // The query is run with the user's partner id, active records only, and a wildcard
            // search text; only the first row returned is used.
            list.Add(new AvilysDbParam("PartnerID", AvilysDbType.BigInt, module.ModuleExecParam.UserParams.User.PartnerId_Value));
            list.Add(new AvilysDbParam("IsActive", AvilysDbType.Bit, true));
            list.Add(new AvilysDbParam("SearchText", AvilysDbType.NVarChar, "%"));
            DataSet callResult = dataManager.Execute(sqlSelectAllMyCompanyGUID, DataCommandType.QueryByGuid, list);

            if (callResult.Tables[0].Rows.Count > 0)
            {
                myCompanyName = callResult.Tables[0].Rows[0].Field<String>("NAME");
                // Trimming comma and space characters after each join drops separators around
                // empty parts; for example ADDRESS "A", CITY "", COUNTRYANDSTATE "C" and ZIP ""
                // become "A, C".
                myCompanyAddress = ((callResult.Tables[0].Rows[0].Field<String>("ADDRESS") + ", " + callResult.Tables[0].Rows[0].Field<String>("CITY")).Trim(", ".ToCharArray()) +
                                   ", " + callResult.Tables[0].Rows[0].Field<String>("COUNTRYANDSTATE")).Trim(", ".ToCharArray()) + " " + callResult.Tables[0].Rows[0].Field<String>("ZIP");
                myCompanyAddress = myCompanyAddress.Trim(", ".ToCharArray());
                // Phone and fax share one line, for example "Phone: 1 Fax: 2"; if only fax is
                // present, the Trim removes the leading space.
                if (callResult.Tables[0].Rows[0].Field<String>("PHONE") != "")
                    myCompanyPhoneContact = String.Format(Msg_Phone, callResult.Tables[0].Rows[0].Field<String>("PHONE"));
                if (callResult.Tables[0].Rows[0].Field<String>("FAX") != "")
                    myCompanyPhoneContact = (myCompanyPhoneContact + " " + String.Format(Msg_Fax, callResult.Tables[0].Rows[0].Field<String>("FAX"))).Trim();
                // Email and website are joined into one line in the same way as phone and fax.
                if (callResult.Tables[0].Rows[0].Field<String>("EMAIL") != "")
                    myCompanyWebContact = String.Format(Msg_Email, callResult.Tables[0].Rows[0].Field<String>("EMAIL"));
                if (callResult.Tables[0].Rows[0].Field<String>("WEBSITE") != "")
                    myCompanyWebContact = (myCompanyWebContact + " " + String.Format(Msg_WebSite, callResult.Tables[0].Rows[0].Field<String>("WEBSITE"))).Trim();
            }
        }

        /// <summary>
        /// Uses first and last name joined by a space, and falls back to the user name when both
        /// are blank.
        /// </summary>
        protected string GetPrintedByName()
        {
            string rep = (module.ModuleExecParam.UserParams.User.FirstName_Value + " " + module.ModuleExecParam.UserParams.User.LastName_Value).Trim();
            if (rep.Trim() == "") rep = module.ModuleExecParam.UserParams.User.UserName_Value;
            return rep;
        }

        /// <summary>
        /// Called only when the template declares pReportTitle; it throws unless a descendant
        /// overrides it, and GenerateReport does not catch this call.
        /// </summary>
        protected virtual string GetReportTitle()
        {
            throw new NotImplementedException("Method GetReportTitle() not overridden in descendent class.");
        }
    }
}
