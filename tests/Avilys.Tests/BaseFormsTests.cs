using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The base forms as a module reaches them: the ArcusScore module is loaded from the app's
    /// Modules folder and started through AvilysManager by a logged-in admin, so it holds the exec
    /// params the host builds; its report settings form (a ModuleBaseDataGridViewX2Form2 on
    /// avilysreportsettings) is the data form, driven through its own buttons and menus, and the
    /// dialogs it opens are answered as a user would.
    /// </summary>
    public class BaseFormsTests : IDisposable
    {
        private const string ArcusScoreId = "B8BE56BC-51F9-4B1C-BBBB-3E54B7A7C15F";
        private const string ReportType = "ClubList";

        private readonly TestDatabase db = new TestDatabase();
        private readonly AvilysManager manager;
        private readonly AvilysModuleBase module;
        private readonly string frx;

        public BaseFormsTests()
        {
            manager = db.StartAsAdministrator("Contoso Archery");
            module = (AvilysModuleBase)manager.ModuleHost.Modules.First(c => c.Module.Id == new Guid(ArcusScoreId)).Module;
            manager.ExecuteModule(ArcusScoreId);

            // Mono's file dialog opens in the folder it remembers per user; that folder may be gone.
            Type dialogConfig = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            if (dialogConfig != null)
                dialogConfig.GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { "FileDialog", "LastFolder", db.AppFolder });

            frx = Path.Combine(db.AppFolder, "clublist.frx");
            File.WriteAllText(frx, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Report><Dictionary><Parameter Name=\"pMyCompanyName\"/><Parameter Name=\"pPrintedBy\"/></Dictionary>"
                + "<ReportPage Name=\"Page1\"><ReportTitleBand Name=\"Title\"><TextObject Name=\"Text1\" Top=\"0\" Text=\"Club list of [pMyCompanyName]\"/>"
                + "<TextObject Name=\"Text2\" Top=\"20\" Text=\"[pPrintedBy]\"/></ReportTitleBand>"
                + "<DataBand Name=\"Data1\" DataSource=\"Clubs\"><TextObject Name=\"Text3\" Top=\"0\" Text=\"[Clubs.NAME]\"/></DataBand></ReportPage></Report>");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            db.Dispose();
        }

        #region driving the forms

        private static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                Button b = c as Button;
                if (b != null && b.Visible && b.Text.Replace("&", "") == text)
                    return b;
                Button inner = FindButton(c, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Answers the dialogs that open while an action runs, in order: each step waits for a new
        /// form it matches, and acts on it once it is ready (act returns false until then). The
        /// checks are posted to the UI thread from a worker, so they run inside any modal loop.
        /// A message box the file dialog raises on its own (a remembered folder that is gone) is
        /// answered with OK.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            private readonly List<KeyValuePair<Func<Form, bool>, Func<Form, bool>>> steps = new List<KeyValuePair<Func<Form, bool>, Func<Form, bool>>>();
            private readonly HashSet<Form> known;
            private readonly Control anchor = new Control();
            private readonly System.Threading.Timer timer;
            private readonly DateTime started = DateTime.Now;
            private bool busy;
            public readonly List<string> Seen = new List<string>();

            public Dialogs()
            {
                known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
                anchor.CreateControl();
                timer = new System.Threading.Timer(_ =>
                {
                    try { anchor.BeginInvoke((MethodInvoker)Tick); } catch (InvalidOperationException) { }
                }, null, 100, 100);
            }

            public Dialogs On(Func<Form, bool> match, Func<Form, bool> act)
            {
                steps.Add(new KeyValuePair<Func<Form, bool>, Func<Form, bool>>(match, act));
                return this;
            }

            /// <summary>A message box: its caption is noted and it is answered with the button.</summary>
            public Dialogs Message(string button)
            {
                return On(f => FindButton(f, button) != null && !(f is ModuleBaseForm), f => { Seen.Add(f.Text); Press(f, button); return true; });
            }

            /// <summary>A file dialog: the file name is typed and the button pressed.</summary>
            public Dialogs File(string path, string button)
            {
                return On(f => FindButton(f, button) != null && FindFileNameBox(f) != null && !(f is ModuleBaseForm), f =>
                {
                    if (path != null)
                        FindFileNameBox(f).Text = path;
                    Press(f, button);
                    return true;
                });
            }

            private static void Press(Form f, string button)
            {
                Button b = FindButton(f, button);
                f.BeginInvoke((MethodInvoker)(() => b.PerformClick()));
            }

            private static ComboBox FindFileNameBox(Control parent)
            {
                foreach (Control c in parent.Controls)
                {
                    ComboBox cb = c as ComboBox;
                    if (cb != null && cb.DropDownStyle == ComboBoxStyle.DropDown)
                        return cb;
                    ComboBox inner = FindFileNameBox(c);
                    if (inner != null)
                        return inner;
                }
                return null;
            }

            private void Tick()
            {
                if (busy || steps.Count == 0) return;
                busy = true;
                try
                {
                    List<Form> open = Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && f.Visible).ToList();
                    if (DateTime.Now - started > TimeSpan.FromSeconds(30))
                    {
                        // A dialog that never got ready is closed, so the test fails instead of hanging.
                        foreach (Form f in open)
                            f.Close();
                        return;
                    }
                    bool inFileDialog = open.Any(f => FindFileNameBox(f) != null && !(f is ModuleBaseForm));
                    foreach (Form f in open)
                    {
                        if (steps.Count == 0) break;
                        if (steps[0].Key(f))
                        {
                            if (steps[0].Value(f))
                            {
                                known.Add(f);
                                steps.RemoveAt(0);
                            }
                        }
                        else if (inFileDialog && FindFileNameBox(f) == null && FindButton(f, "OK") != null && !(f is ModuleBaseForm))
                        {
                            known.Add(f);
                            Press(f, "OK");
                        }
                    }
                }
                finally
                {
                    busy = false;
                }
            }

            public void Dispose()
            {
                timer.Dispose();
                anchor.Dispose();
                Assert.True(steps.Count == 0, steps.Count + " dialog(s) never came");
            }
        }

        private ModuleBaseX2ReportSettingsForm OpenSettings()
        {
            ModuleBaseX2ReportSettingsForm form = new ModuleBaseX2ReportSettingsForm(module);
            form.ReportTypeName = ReportType;
            form.Show();
            Pump();
            return form;
        }

        private static void Select(ModuleBaseX2ReportSettingsForm form, string name)
        {
            DataGridView grid = Get<DataGridView>(form, "grdMain");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["NAME"].Value) == name);
            grid.CurrentCell = row.Cells["NAME"];
            Pump();
        }

        private static void Menu(ModuleBaseX2ReportSettingsForm form, string item)
        {
            Get<ToolStripMenuItem>(form, item).PerformClick();
            Pump();
        }

        private static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Pump();
        }

        private static void Run(Form form, string handler)
        {
            MethodInfo m = typeof(ModuleBaseDataX2Form).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            m.Invoke(form, new object[] { null, EventArgs.Empty });
            Pump();
        }

        private DataTable Rows(string sql)
        {
            DataSet ds = manager.AvilysDataManager.Execute(sql, DataCommandType.Query,
                new List<AvilysDbParam> { new AvilysDbParam("ReportType", AvilysDbType.NVarChar, ReportType) });
            Assert.True(manager.AvilysDataManager.Result, manager.AvilysDataManager.ErrMsg);
            return ds.Tables[0];
        }

        /// <summary>Adds a template from the .frx file through the menu and saves it under the name.</summary>
        private void AddTemplate(ModuleBaseX2ReportSettingsForm form, string name)
        {
            using (new Dialogs().File(frx, "Open"))
            {
                Menu(form, "addToolStripMenuItem");
            }
            Get<TextBox>(form, "txtName").Text = name;
            Click(form, "btnSave");
        }

        #endregion

        [Fact]
        public void RecordAddedAndEditedThroughTheDataFormIsStoredAndReloaded()
        {
            ModuleBaseX2ReportSettingsForm form = OpenSettings();
            AddTemplate(form, "Club list");
            form.Close();

            // Renamed later, in a window of its own: a plain edit keeps the stored template.
            form = OpenSettings();
            Select(form, "Club list");
            Menu(form, "toolStripMenuItem2");
            Assert.Equal(Color.FromArgb(225, 255, 225), Get<TextBox>(form, "txtName").BackColor);
            Get<TextBox>(form, "txtName").Text = "Club list 2016";
            Click(form, "btnSave");

            DataTable stored = Rows("SELECT NAME, REPORTOBJECT, PARTNERID FROM avilysreportsettings WHERE REPORTTYPENAME = @ReportType AND NAME LIKE 'Club%'");
            Assert.Equal(1, stored.Rows.Count);
            Assert.Equal("Club list 2016", stored.Rows[0]["NAME"]);
            Assert.Contains("Club list of [pMyCompanyName]", Convert.ToString(stored.Rows[0]["REPORTOBJECT"]));
            Assert.Equal(manager.User.PartnerId_Value, Convert.ToInt32(stored.Rows[0]["PARTNERID"]));

            ModuleBaseX2ReportSettingsForm reopened = OpenSettings();
            Select(reopened, "Club list 2016");
            Assert.Equal("Club list 2016", Get<TextBox>(reopened, "txtName").Text);
        }

        [Fact]
        public void SaveWithoutANameIsRefusedAndTheFormStaysInEdit()
        {
            ModuleBaseX2ReportSettingsForm form = OpenSettings();
            Select(form, form.Msg_DefaultTemplateName);
            Menu(form, "toolStripMenuItem2");
            Get<TextBox>(form, "txtName").Text = "  ";

            Dialogs dialogs = new Dialogs().Message("OK");
            using (dialogs)
            {
                Click(form, "btnSave");
            }

            Assert.Equal(new[] { form.Msg_Error }, dialogs.Seen);
            Assert.False(form.Saved);
            Assert.Equal(form.Msg_DefaultTemplateName, Rows("SELECT NAME FROM avilysreportsettings WHERE REPORTTYPENAME = @ReportType").Rows[0]["NAME"]);
        }

        [Fact]
        public void DeleteIsOfferedOnlyWithTheDeletePrivilege()
        {
            foreach (PrivilegeLevel level in new[] { PrivilegeLevel.InsertEdit, PrivilegeLevel.InsertEditDelete })
            {
                foreach (Form f in module.Forms.ToList())
                    f.Close();
                manager.ModuleHost.ExecuteModule(ArcusScoreId, manager.User, 0, level, false, manager.MultiLanguage, null, null, null,
                    true, FormWindowState.Normal, Point.Empty, false, AvilysTheme.NoTheme, Color.Black, false,
                    new Dictionary<string, object>(), db.Name, AvilysModuleStartupMode.Normal, true, manager.AvilysDataManager);
                ModuleBaseX2ReportSettingsForm form = OpenSettings();
                Select(form, form.Msg_DefaultTemplateName);
                Assert.True(Get<Button>(form, "btnEdit").Enabled);
                Assert.Equal(level == PrivilegeLevel.InsertEditDelete, Get<Button>(form, "btnDelete").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void ExportedListIsWrittenToTheChosenFile()
        {
            ModuleBaseX2ReportSettingsForm form = OpenSettings();
            AddTemplate(form, "Club list");
            form.ExportFieldList.AddRange(new[] { "NAME", "REPORTTYPENAME" });
            form.ExportFileName = Path.Combine(db.AppFolder, "templates");

            using (new Dialogs().File(null, "Save").On(f => f is frmExport, f => ClickWhenEnabled(f, "Export")))
            {
                Run(form, "btnExport_Click");
            }

            string[] lines = File.ReadAllLines(Path.Combine(db.AppFolder, "templates.csv"), Encoding.Unicode);
            Assert.Equal("\"REPORTTYPENAME\",\"NAME\"", lines[0]);
            Assert.Contains("\"ClubList\",\"Club list\"", lines);
            Assert.Contains("\"ClubList\",\"" + form.Msg_DefaultTemplateName + "\"", lines);
            Assert.Equal(3, lines.Length);
        }

        private static bool ClickWhenEnabled(Form f, string button)
        {
            Button b = FindButton(f, button);
            if (b == null || !b.Enabled) return false;
            b.PerformClick();
            return true;
        }

        private ModuleBaseX2ReportSettingsForm OpenForImport(string csv)
        {
            ModuleBaseX2ReportSettingsForm form = OpenSettings();
            form.ImportFieldList.AddRange(new[] { "REPORTTYPENAME", "NAME", "ISDEFAULT" });
            form.ImportTableName = "avilysreportsettings";
            File.WriteAllText(Path.Combine(db.AppFolder, "import.csv"), csv, Encoding.Unicode);
            return form;
        }

        [Fact]
        public void ImportedFileAddsItsRowsToTheTable()
        {
            ModuleBaseX2ReportSettingsForm form = OpenForImport("REPORTTYPENAME,NAME,ISDEFAULT\r\nClubList,Imported one,0\r\nClubList,Imported two,0\r\n");
            bool emptyingOffered = true;

            using (new Dialogs().File(Path.Combine(db.AppFolder, "import.csv"), "Open").On(f => f is frmImport, f =>
            {
                // The form does not allow emptying the table first, so the option is not offered.
                emptyingOffered = Get<Control>(f, "cbClearBeforeImport").Visible;
                return ClickWhenEnabled(f, "Import");
            }))
            {
                Run(form, "btnImport_Click");
            }

            Assert.False(emptyingOffered);
            Assert.Equal("", Get<TextBox>(form, "tbErrors").Text);
            DataTable rows = Rows("SELECT NAME, PARTNERID FROM avilysreportsettings WHERE REPORTTYPENAME = @ReportType AND NAME LIKE 'Imported%' ORDER BY NAME");
            Assert.Equal(new[] { "Imported one", "Imported two" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["NAME"]));
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(manager.User.PartnerId_Value, Convert.ToInt32(r["PARTNERID"])));
            Assert.Equal(3, Get<DataGridView>(form, "grdMain").Rows.Count);
        }

        [Fact]
        public void ImportFileWithAWrongColumnCountIsReportedAndNotImported()
        {
            ModuleBaseX2ReportSettingsForm form = OpenForImport("REPORTTYPENAME,NAME,ISDEFAULT\r\nClubList,Imported one,0,surplus\r\n");
            string errors = null;
            bool importOffered = true;

            using (new Dialogs().File(Path.Combine(db.AppFolder, "import.csv"), "Open").On(f => f is frmImport, f =>
            {
                // The user reads the file with the comma separator it was written with.
                RadioButton comma = Get<RadioButton>(f, "rbComma");
                if (!comma.Checked)
                {
                    comma.PerformClick();
                    return false;
                }
                errors = Get<Control>(f, "lblErrors").Text;
                if (string.IsNullOrEmpty(errors)) return false;
                importOffered = Get<Button>(f, "btnSave").Enabled;
                Get<Button>(f, "btnCancel").PerformClick();
                return true;
            }))
            {
                Run(form, "btnImport_Click");
            }

            Assert.Contains("Line 2", errors);
            Assert.False(importOffered);
            Assert.Equal(0, Rows("SELECT ID FROM avilysreportsettings WHERE NAME LIKE 'Imported%'").Rows.Count);
        }

        [Fact]
        public void ReportFormPreviewsTheDefaultTemplateWithDataAndRefusesPrintWithoutLicence()
        {
            ModuleBaseX2ReportSettingsForm settings = OpenSettings();
            AddTemplate(settings, "Club list");
            Select(settings, "Club list");
            Menu(settings, "setTemplateToBeUsedByDefaultToolStripMenuItem");
            settings.Close();

            ModuleBaseX2ReportForm report = new ModuleBaseX2ReportForm(module);
            report.ReportTypeName = ReportType;
            report.GenerateOnStartup = true;
            report.Report = new FastReport.Report();
            report.ReportNeedData += (ref FastReport.Report r) =>
            {
                DataSet clubs = new DataSet();
                clubs.Tables.Add("Clubs").Columns.Add("NAME");
                clubs.Tables[0].Rows.Add("Arrows of Vilnius");
                r.RegisterData(clubs, "dsMain");
            };
            report.Show();
            Pump();

            FastReport.Preview.PreviewControl preview = Get<FastReport.Preview.PreviewControl>(report, "fPreview");
            Assert.Equal(1, preview.PageCount);
            string page = Get<TextBox>(preview, "txtPage").Text;
            Assert.Contains("Club list of Contoso Archery", page);
            Assert.Contains("Ada Admin", page);
            Assert.Contains("Arrows of Vilnius", page);

            Dialogs dialogs = new Dialogs().Message("OK");
            using (dialogs)
            {
                typeof(ModuleBaseX2ReportForm).GetMethod("btnPrint_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(report, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(new[] { report.Msg_Error }, dialogs.Seen);
        }

        [Fact]
        public void ATreeSelectorPickIsDroppedWhenTypedOverAndTextWithoutACodeIsSearchedWhole()
        {
            var selector = new Jalvorio.ComboTreeSelector.ComboTreeSelector();
            selector.BindingName = "Bolt";
            selector.BindingCode = "B-12";
            selector.Modified = true;
            selector.Text = "Nut";
            Assert.Equal("", selector.BindingName + selector.BindingCode);

            var searched = new List<string>();
            selector.OnGetControlTree += text => searched.Add(text);
            selector.SelectIfThereIsOnlyOne("Bolt (B-12)");
            selector.SelectIfThereIsOnlyOne("M8) nut (zinc");
            Assert.Equal(new[] { "B-12", "M8) nut (zinc" }, searched);
        }
    }
}
