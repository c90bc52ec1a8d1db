using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The Arcus modules loaded from the app's Modules folder and started through
    /// AvilysManager after a login, as the program starts them; their forms are driven through
    /// their own controls and menus. Contests, divisions, categories and locations have no screen,
    /// so they are put into the database with SQL after the first module start created the tables.
    /// </summary>
    public class ArcusTests : IDisposable
    {
        private const string ParticipantsId = "DF63F2A8-DB76-4561-89EA-FDB1DB86CCB0";
        private const string SummaryId = "9A80E7E8-2BCD-4C26-83FA-1EAB2FE5CC8E";
        private const string ScoreId = "B8BE56BC-51F9-4B1C-BBBB-3E54B7A7C15F";

        private readonly TestDatabase db = new TestDatabase();
        private readonly AvilysManager manager;

        public ArcusTests()
        {
            manager = db.StartAsAdministrator("Arcus Archery Club");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            db.Dispose();
        }

        #region data and forms

        private DataTable Query(string sql, int userId = 0)
        {
            DataSet ds = manager.AvilysDataManager.Execute(sql, DataCommandType.Query,
                new List<AvilysDbParam> { new AvilysDbParam("UserId", AvilysDbType.Int, userId) });
            Assert.True(manager.AvilysDataManager.Result, manager.AvilysDataManager.ErrMsg);
            return ds.Tables[0];
        }

        /// <summary>
        /// A running contest "Spring Cup" (3 rounds) with divisions Recurve and Compound,
        /// categories Adult and Junior, location Hall A (assigned to userId) and Hall B, and the
        /// archers given as "name/division/category/location/status".
        /// </summary>
        private void Seed(int userId, params string[] archers)
        {
            Query("INSERT INTO arcuscontesttype (NAME, ICON, ISACTIVE, TYPE) VALUES ('Target', '', 1, 0); "
                + "INSERT INTO arcuscontest (PARTNERID, NAME, ISACTIVE, ONLINE, ORGANISER, CONTESTSTART, CONTESTEND, REGSTART, REGEND, TYPEID, NRROUNDS, INTCAT, BANK, ICON) "
                + "SELECT 1, 'Spring Cup', 1, 0, 'Arcus Archery Club', NOW() - INTERVAL 1 DAY, NOW() + INTERVAL 1 DAY, NOW() - INTERVAL 9 DAY, NOW(), ID, 3, 'Indoor', '-', '' FROM arcuscontesttype; "
                + "INSERT INTO arcusdivision (PARTNERID, NAME, ISACTIVE, ABBR, INTCAT) VALUES (0, 'Recurve', 1, 'RC', 'Indoor'), (0, 'Compound', 1, 'CP', 'Indoor'); "
                + "INSERT INTO contestdivisionrelation (CONTESTID, DIVISIONID) SELECT C.ID, D.ID FROM arcuscontest C, arcusdivision D; "
                + "INSERT INTO arcuscategory (NAME, ISACTIVE, INTCAT) VALUES ('Adult', 1, 'Indoor'), ('Junior', 1, 'Indoor'); "
                + "INSERT INTO contestcategoryrelation (CONTESTID, CATEGORYID) SELECT C.ID, G.ID FROM arcuscontest C, arcuscategory G; "
                + "INSERT INTO arcuslocation (CONTESTID, LOCATION, USERID) SELECT ID, 'Hall A', @UserId FROM arcuscontest; "
                + "INSERT INTO arcuslocation (CONTESTID, LOCATION, USERID) SELECT ID, 'Hall B', NULL FROM arcuscontest; SELECT 1", userId);
            foreach (string[] a in archers.Select(s => s.Split('/')))
            {
                Query("INSERT INTO arcusarchers (PARTNERID, DIVISIONID, LOCATIONID, CONTESTID, CATEGORY, NAME, COUNTY, CITY, CLUB, PHONE, MAIL, SEX, STATUS, COUNTRY) "
                    + "SELECT 1, D.ID, L.ID, L.CONTESTID, G.ID, '" + a[0] + "', 'Cluj', 'Cluj', 'Arcus', '0740123456', 'a@example.com', 0, " + a[4] + ", 'Romania' "
                    + "FROM arcusdivision D, arcuscategory G, arcuslocation L WHERE D.NAME = '" + a[1] + "' AND G.NAME = '" + a[2] + "' AND L.LOCATION = '" + a[3] + "'; SELECT 1");
            }
        }

        /// <summary>Starts the module as the host does; the form it opens.</summary>
        private Form Start(string moduleId, string formType)
        {
            manager.ExecuteModule(moduleId);
            Pump();
            return Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == formType);
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void Click(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
            Pump();
        }

        /// <summary>Opens the grid's context menu (which updates its items) and clicks the item.</summary>
        private static void Menu(Form form, string item)
        {
            DataGridView grid = Find<DataGridView>(form, "grdMain");
            grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(20, 60));
            Pump();
            ToolStripItem menuItem = Items(grid.ContextMenuStrip.Items).Single(i => i.Name == item);
            grid.ContextMenuStrip.Close();
            menuItem.PerformClick();
            Pump();
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m != null)
                    foreach (ToolStripItem inner in Items(m.DropDownItems))
                        yield return inner;
            }
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                Button b = c as Button;
                if (b != null && b.Text.Replace("&", "") == text)
                    return b;
                Button inner = FindButton(c, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Answers, while it lives, each dialog that opens (a form that is no module form) with
        /// the given buttons, pressed in order; the dialogs' captions are kept in Seen.
        /// </summary>
        private sealed class Answer : IDisposable
        {
            private readonly string[] buttons;
            private readonly HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            private readonly Timer timer = new Timer();
            public readonly List<string> Seen = new List<string>();

            public Answer(params string[] buttons)
            {
                this.buttons = buttons;
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !known.Contains(f)
                        && !(f is Jalvorio.Oblenex.Module.ModuleBaseForm) && FindButton(f, buttons[0]) != null).ToList())
                    {
                        known.Add(f);
                        Seen.Add(f.Text);
                        foreach (string b in this.buttons)
                            FindButton(f, b).PerformClick();
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        private static void Fill(Form form, string name, string phone, string mail)
        {
            Find<TextBox>(form, "txtName").Text = name;
            Find<TextBox>(form, "txtCounty").Text = "Cluj";
            Find<TextBox>(form, "txtCity").Text = "Cluj-Napoca";
            Find<TextBox>(form, "txtPhone").Text = phone;
            Find<TextBox>(form, "txtMail").Text = mail;
            Find<TextBox>(form, "txtClub").Text = "Arcus Cluj";
            Find<ComboBox>(form, "cbSex").SelectedValue = 1;
            Find<ComboBox>(form, "cbCountry").SelectedItem = "Romania";
        }

        #endregion

        [Fact]
        public void AModuleStartCreatesEveryArcusTableWithItsForeignKeysAndStoredCommands()
        {
            Start(ScoreId, "ArcusScoreForm").Close();

            List<string> missing = new List<string>();
            foreach (Type type in typeof(Arcus.BusinessObjects.ArcusContest).Assembly.GetExportedTypes().Where(t => t.IsSubclassOf(typeof(DataEntityEx))))
            {
                foreach (IAvilysDbUpdate update in (List<IAvilysDbUpdate>)type.GetMethod("GetDbUpdate").Invoke(null, null))
                {
                    foreach (IRequiredDbTable table in update.RequiredDbTableList)
                        if (Query("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '" + table.DbTableName + "'").Rows[0][0].ToString() != "1")
                            missing.Add(table.DbTableName);
                    foreach (IRequiredDbForeignKey key in update.RequiredDbForeignKeyList)
                        if (Query("SELECT COUNT(*) FROM information_schema.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_SCHEMA = DATABASE() AND TABLE_NAME = '" + key.DbTableName + "' AND CONSTRAINT_NAME = '" + key.DbForeignKeyName + "'").Rows[0][0].ToString() != "1")
                            missing.Add(key.DbTableName + "." + key.DbForeignKeyName);
                }
                object entity = Activator.CreateInstance(type, manager.AvilysDataManager);
                foreach (string command in new[] { "selectSql", "insertSql", "updateSql", "deleteSql" })
                {
                    string id = ((AvilysSqlCommand)typeof(DataEntityEx).GetField(command, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entity)).CommandText;
                    if (!string.IsNullOrEmpty(id) && Query("SELECT COUNT(*) FROM avilysdbcommands WHERE ID = '" + id + "'").Rows[0][0].ToString() != "1")
                        missing.Add(type.Name + "." + command);
                }
            }
            Assert.Empty(missing);
        }

        [Fact]
        public void ArcherRegisteredCheckedInAndPrintedOnAScoreSheetThroughTheParticipantsForm()
        {
            Form form = Start(ParticipantsId, "ArcusParticipantsForm");
            Seed(manager.User.Id_Value);
            Click(form, "btnRefresh");

            Menu(form, "addToolStripMenuItem");
            Fill(form, "Ana Popescu", "0740123456", "ana@example.com");
            Click(form, "btnSave");
            Assert.Equal("Ana Popescu|1|Romania|0|Hall A", string.Join("|", Query("SELECT A.NAME, A.SEX, A.COUNTRY, A.STATUS, L.LOCATION FROM arcusarchers A JOIN arcuslocation L ON L.ID = A.LOCATIONID").Rows[0].ItemArray));

            using (new Answer("Select All", "OK"))
                Menu(form, "tsmiChangeCheckedIn");
            Assert.Equal(2, Convert.ToInt32(Query("SELECT STATUS FROM arcusarchers").Rows[0][0]));

            using (new Answer("Select All", "OK"))
                Menu(form, "tsmiPrintScoreSheets");
            Pump();
            Form report = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "ParticipantReportForm");
            string page = Find<Control>(report, "fPreview").Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<TextBox>().Single().Text;
            Assert.Contains("Score sheet", page);
            Assert.Contains("Name: Ana Popescu", page);
            Assert.Contains("Location: Hall A", page);
        }

        [Fact]
        public void AContestWithoutDivisionsAndLocationsTakesNoArcher()
        {
            Form form = Start(ParticipantsId, "ArcusParticipantsForm");
            Seed(manager.User.Id_Value);
            Query("INSERT INTO arcuscontest (PARTNERID, NAME, ISACTIVE, ONLINE, ORGANISER, CONTESTSTART, CONTESTEND, REGSTART, REGEND, TYPEID, NRROUNDS, INTCAT, BANK, ICON) "
                + "SELECT 1, 'Autumn Cup', 1, 0, 'Arcus Archery Club', NOW(), NOW() + INTERVAL 9 DAY, NOW() - INTERVAL 99 DAY, NOW(), ID, 3, 'Indoor', '-', '' FROM arcuscontesttype; "
                + "INSERT INTO contestcategoryrelation (CONTESTID, CATEGORYID) SELECT C.ID, G.ID FROM arcuscontest C, arcuscategory G WHERE C.NAME = 'Autumn Cup'; SELECT 1");
            Click(form, "btnRefresh");
            ComboBox contest = Find<ComboBox>(form, "cbContest");
            contest.SelectedIndex = contest.FindStringExact("Autumn Cup");
            Pump();

            Menu(form, "addToolStripMenuItem");
            Fill(form, "Ana Popescu", "0740123456", "ana@example.com");
            using (Answer answer = new Answer("OK"))
            {
                Click(form, "btnSave");
                Pump();
                Assert.Single(answer.Seen);
            }
            Assert.Equal(0L, Convert.ToInt64(Query("SELECT COUNT(*) FROM arcusarchers").Rows[0][0]));
        }

        [Fact]
        public void SummaryCountsTheArchersOfTheContestPerDivisionCategoryAndStatus()
        {
            Start(SummaryId, "ParticipantsSummaryForm").Close();
            Seed(manager.User.Id_Value, "Ana/Recurve/Adult/Hall A/2", "Ion/Recurve/Adult/Hall B/2", "Dan/Compound/Junior/Hall A/0");

            DataGridView grid = Find<DataGridView>(Start(SummaryId, "ParticipantsSummaryForm"), "grdSummary");
            Assert.Equal(new[] { "Compound|Junior|Registered|1", "Recurve|Adult|Checked In|2" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray());
        }

        [Fact]
        public void ScoresTypedForACheckedInArcherAreSavedWithCtrlSAndShownAgain()
        {
            Start(ScoreId, "ArcusScoreForm").Close();
            Seed(manager.User.Id_Value, "Ana/Recurve/Adult/Hall A/2");
            string id = Convert.ToString(Query("SELECT ID FROM arcusarchers").Rows[0][0]);

            Form form = Start(ScoreId, "ArcusScoreForm");
            Find<TextBox>(form, "txtSearch").Text = id;
            Click(form, "btnSearch");
            DataGridView scores = Find<DataGridView>(form, "grdScore");
            for (int i = 0; i < 3; i++)
            {
                scores.CurrentCell = scores.Rows[i].Cells["Score"];
                scores.CurrentCell.Value = 280 + i;
                scores.CurrentCell = scores.Rows[i].Cells["X"];
                scores.CurrentCell.Value = 5 + i;
            }
            form.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new Message(), Keys.Control | Keys.S });
            Pump();
            Assert.Equal("1:280:5 2:281:6 3:282:7", string.Join(" ", Query("SELECT ROUND, SCORE, X FROM arcusscores ORDER BY ROUND").Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray))));

            form.Close();
            form = Start(ScoreId, "ArcusScoreForm");
            Find<TextBox>(form, "txtSearch").Text = id;
            Click(form, "btnSearch");
            Assert.Equal(new[] { "1:280:5", "2:281:6", "3:282:7" }, Find<DataGridView>(form, "grdScore").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["Round"].Value + ":" + r.Cells["Score"].Value + ":" + r.Cells["X"].Value).ToArray());
        }

        [Fact]
        public void OnlyCheckedInArchersAreFoundForScoring()
        {
            Start(ScoreId, "ArcusScoreForm").Close();
            Seed(manager.User.Id_Value, "Paid/Recurve/Adult/Hall A/1", "Checked/Recurve/Adult/Hall A/2");
            Form form = Start(ScoreId, "ArcusScoreForm");
            DataGridView archers = Find<DataGridView>(form, "grdMain");

            foreach (string name in new[] { "Paid", "Checked" })
            {
                Find<TextBox>(form, "txtSearch").Text = Convert.ToString(Query("SELECT ID FROM arcusarchers WHERE NAME = '" + name + "'").Rows[0][0]);
                Click(form, "btnSearch");
                Assert.Equal(name == "Checked" ? 1 : 0, archers.Rows.Count);
            }
        }

        [Fact]
        public void ANonAdminSeesOnlyTheArchersOfTheLocationsAssignedToThem()
        {
            Start(ParticipantsId, "ArcusParticipantsForm").Close();
            User clerk = new User(manager.AvilysDataManager);
            clerk.UserName_Value = "CLERK";
            clerk.LastName_Value = "Clerk";
            clerk.PasswordString = "secret";
            clerk.IsActive_Value = true;
            clerk.PartnerId_Value = manager.User.PartnerId_Value;
            clerk.LocationPartnerId_Value = manager.User.PartnerId_Value;
            clerk.Save();
            int clerkId = Convert.ToInt32(Query("SELECT ID FROM avilysusers WHERE USERNAME = 'CLERK'").Rows[0][0]);
            Query("INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL) VALUES (@UserId, '" + ParticipantsId + "', 4); SELECT 1", clerkId);
            Seed(clerkId, "Ana/Recurve/Adult/Hall A/0", "Ion/Recurve/Adult/Hall B/0");
            manager.User.Logout();
            Assert.True(manager.User.Login("CLERK", "secret"));

            Form form = Start(ParticipantsId, "ArcusParticipantsForm");
            Click(form, "btnSearch");
            Assert.Equal(new[] { "Ana" }, Find<DataGridView>(form, "grdMain").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["colName"].Value)).ToArray());
        }

        [Fact]
        public void ABadEmailOrAShortPhoneIsRefused()
        {
            Form form = Start(ParticipantsId, "ArcusParticipantsForm");
            Seed(manager.User.Id_Value);
            Click(form, "btnRefresh");
            Menu(form, "addToolStripMenuItem");

            foreach (string[] input in new[] { new[] { "0740123456", "ana@example" }, new[] { "07401234", "ana@example.com" } })
            {
                Fill(form, "Ana Popescu", input[0], input[1]);
                using (Answer answer = new Answer("OK"))
                {
                    Click(form, "btnSave");
                    Pump();
                    Assert.Single(answer.Seen);
                }
                Assert.Equal(0L, Convert.ToInt64(Query("SELECT COUNT(*) FROM arcusarchers").Rows[0][0]));
            }

            Fill(form, "Ana Popescu", "0740123456", "ana@example.com");
            Click(form, "btnSave");
            Assert.Equal(1L, Convert.ToInt64(Query("SELECT COUNT(*) FROM arcusarchers").Rows[0][0]));
        }
    }
}
