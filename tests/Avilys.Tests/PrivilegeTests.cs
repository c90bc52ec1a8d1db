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
using Jalvorio.Oblenex.Privileges;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// User management, user privileges and group privileges, loaded from the app's
    /// Modules folder and started through AvilysManager after a login, as the program starts them;
    /// their forms are driven through their own controls. And the effect of the levels set there.
    /// </summary>
    public class PrivilegeTests : IDisposable
    {
        private const string UserMgmtId = "ffa62f0a-1e68-4363-a23e-080a4f41211d";
        private const string UserPrivilegesId = "7cd4403b-2555-4c7a-b1b6-86b56f919562";
        private const string GroupPrivilegesId = "87c9fc09-e767-4293-85e3-e32004e79458";

        private readonly TestDatabase db = new TestDatabase();
        private readonly AvilysManager manager;
        private readonly int partnerId;

        public PrivilegeTests()
        {
            manager = db.StartAsAdministrator("Contoso");
            partnerId = manager.User.PartnerId_Value;
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            db.Dispose();
        }

        #region data and forms

        private DataTable Query(string sql)
        {
            DataSet ds = manager.AvilysDataManager.Execute(sql + "; SELECT 1", DataCommandType.Query);
            Assert.True(manager.AvilysDataManager.Result, manager.AvilysDataManager.ErrMsg);
            return ds.Tables.Count > 1 ? ds.Tables[0] : null;
        }

        private string Rows(string sql)
        {
            return string.Join(" ", Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray)));
        }

        /// <summary>A user of the company, "BOB" with password "secret"; its id.</summary>
        private int AddBob()
        {
            User bob = new User(manager.AvilysDataManager);
            bob.UserName_Value = "BOB";
            bob.LastName_Value = "Baker";
            bob.IsActive_Value = true;
            bob.PartnerId_Value = partnerId;
            bob.LocationPartnerId_Value = partnerId;
            bob.PasswordString = "secret";
            bob.Save();
            return bob.Id_Value;
        }

        private void LogIn(string userName)
        {
            manager.User.Logout();
            Assert.True(manager.User.Login(userName, "secret"));
        }

        /// <summary>Starts the module as the host does; the form it opens.</summary>
        private Form Start(string moduleId)
        {
            manager.ExecuteModule(moduleId);
            Pump();
            return Application.OpenForms.Cast<Form>().Last(f => f is Jalvorio.Oblenex.Module.ModuleBaseForm);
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

        private static void Type(Control root, string textBox, string text)
        {
            Find<TextBox>(root, textBox).Text = text;
        }

        /// <summary>Makes the row whose column holds the value the selected one.</summary>
        private static void Select(Form form, string column, object value)
        {
            DataGridView grid = Find<DataGridView>(form, "grdMain");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[column].Value.ToString() == value.ToString());
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Pump();
        }

        /// <summary>The privilege meter of the module, as the form shows it.</summary>
        private static PrivilegeControl.PrivilegeControl Meter(Form form, string moduleId)
        {
            return Find<Panel>(form, "pnlPrivileges").Controls.OfType<PrivilegeControl.PrivilegeControl>().Single(p => p.ModuleId == moduleId);
        }

        /// <summary>
        /// Answers, while it lives, each message box that opens with the first of the given buttons
        /// it shows; the messages are kept in Texts.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            private readonly Timer timer = new Timer();
            private readonly HashSet<Form> seen = new HashSet<Form>();
            public readonly List<string> Texts = new List<string>();

            public Dialogs(params string[] answers)
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        box.Controls.OfType<Button>().First(b => answers.Contains(b.Text)).PerformClick();
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        #endregion

        [Fact]
        public void UserAddedInUserManagementLogsInAndItsPrivilegesOpenForIt()
        {
            Form form = Start(UserMgmtId);
            Click(form, "btnSearch");
            Click(form, "btnAdd");
            Type(form, "txtUsername", "carl");
            Type(form, "txtFirstName", "Carl");
            Type(form, "txtLastName", "Clark");
            Type(form, "txtPassword", "pw1234");
            Type(form, "txtRePassword", "pw1234");
            Click(form, "btnSave");

            string id = Rows("SELECT ID FROM avilysusers WHERE USERNAME = 'carl'");
            Assert.Equal("True:False:" + partnerId, Rows("SELECT ISACTIVE, ISADMIN, LOCATIONPARTNERID FROM avilysusers WHERE ID = " + id));
            Assert.True(new User(manager.AvilysDataManager).Login("carl", "pw1234"));

            Select(form, "ID", id);
            Click(form, "btnPrivileges");
            Form privileges = Application.OpenForms.Cast<Form>().Last();
            Assert.Equal("UserPrivilegesForm", privileges.GetType().Name);
            Assert.Equal(new[] { id }, Find<DataGridView>(privileges, "grdMain").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
        }

        [Fact]
        public void TheLastAdministratorStaysAdministratorAndTheLoggedInUserIsNotDeleted()
        {
            Form form = Start(UserMgmtId);
            Click(form, "btnSearch");
            Select(form, "ID", manager.User.Id_Value);

            Click(form, "btnEdit");
            Find<CheckBox>(form, "chkIsAdmin").Checked = false;
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Click(form, "btnSave");
                Assert.Equal(new[] { "This is the last administrator: the user must stay an administrator." }, dialogs.Texts);
            }
            Assert.True(Find<CheckBox>(form, "chkIsAdmin").Checked);
            Click(form, "btnCancel");
            Assert.Equal("True", Rows("SELECT ISADMIN FROM avilysusers WHERE USERNAME = 'ADMIN'"));

            using (Dialogs dialogs = new Dialogs("Yes", "OK"))
            {
                Click(form, "btnDelete");
                Assert.Equal("The user you are logged in with cannot be deleted.", dialogs.Texts.Last());
            }
            Assert.Equal("1", Rows("SELECT COUNT(*) FROM avilysusers WHERE USERNAME = 'ADMIN'"));
        }

        [Fact]
        public void AUserWhoIsNoAdministratorCannotChangeAnAdministrator()
        {
            int bob = AddBob();
            Query("INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL) VALUES (" + bob + ", '" + UserMgmtId + "', " + (int)PrivilegeLevel.InsertEditDelete + ")");
            int admin = manager.User.Id_Value;
            LogIn("BOB");

            Form form = Start(UserMgmtId);
            Click(form, "btnSearch");
            Select(form, "ID", admin);
            using (Dialogs dialogs = new Dialogs("Yes", "OK"))
            {
                Click(form, "btnEdit");
                Click(form, "btnDelete");
                Assert.Equal(2, dialogs.Texts.Count(t => t == "Only an administrator can change an administrator."));
            }
            Assert.False(Find<TextBox>(form, "txtUsername").Enabled);
            Assert.Equal("1", Rows("SELECT COUNT(*) FROM avilysusers WHERE ID = " + admin));
        }

        [Fact]
        public void AUserNameIsTakenOnceAndAPasswordNeedsTheMinimumLength()
        {
            Query("INSERT INTO avilyssettings (NAME, USERID, VALUE, MODULEID, PARTNERID) VALUES ('MinPassLength', 0, '6', '', " + partnerId + ")");
            Form form = Start(UserMgmtId);
            Click(form, "btnSearch");
            Click(form, "btnAdd");
            Type(form, "txtUsername", "admin");
            Type(form, "txtLastName", "Second");
            Type(form, "txtPassword", "abcdef");
            Type(form, "txtRePassword", "abcdef");
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Click(form, "btnSave");
                Type(form, "txtUsername", "dora");
                Type(form, "txtPassword", "abc12");
                Type(form, "txtRePassword", "abc12");
                Click(form, "btnSave");
                Assert.Equal(new[] { "This user name is already in use.", "The password must have at least 6 characters." }, dialogs.Texts);
            }
            Assert.Equal("ADMIN", Rows("SELECT USERNAME FROM avilysusers WHERE PARTNERID = " + partnerId));

            Type(form, "txtPassword", "abc123");
            Type(form, "txtRePassword", "abc123");
            Click(form, "btnSave");
            Assert.Equal("ADMIN dora", Rows("SELECT USERNAME FROM avilysusers WHERE PARTNERID = " + partnerId + " ORDER BY ID"));
        }

        [Fact]
        public void AUserGetsAGroupAndAnOwnLevelAboveTheGroupLevel()
        {
            int bob = AddBob();
            Query("INSERT INTO avilysusergroups (NAME, PARTNERID) VALUES ('Auditors', " + partnerId + "), ('Clerks', " + partnerId + ")");
            string clerks = Rows("SELECT ID FROM avilysusergroups WHERE NAME = 'Clerks'");
            Query("INSERT INTO avilysgroupprivileges (USERGROUPID, MODULEID, PRIVILEGELEVEL) VALUES (" + clerks + ", '" + UserMgmtId + "', " + (int)PrivilegeLevel.Insert + ")");

            Form form = Start(UserPrivilegesId);
            Click(form, "btnSearch");
            Select(form, "colId", bob);
            Click(form, "btnEdit");
            Find<CheckedListBox>(form, "clbUserGroups").SetItemChecked(1, true);
            Meter(form, GroupPrivilegesId).UserPrivilegeLevel = (int)PrivilegeLevel.ReadOnly;
            Click(form, "btnSave");

            Assert.Equal(bob + ":" + clerks, Rows("SELECT USERID, USERGROUPID FROM avilysusergroupprivileges"));
            Assert.Equal(GroupPrivilegesId + ":" + (int)PrivilegeLevel.ReadOnly, Rows("SELECT MODULEID, PRIVILEGELEVEL FROM avilysuserprivileges WHERE USERID = " + bob));
            Assert.Equal(new[] { "Clerks" }, Find<CheckedListBox>(form, "clbUserGroups").CheckedItems.Cast<string>().ToArray());
            Assert.Equal((int)PrivilegeLevel.Insert, Meter(form, UserMgmtId).GroupPrivilegeLevel);

            Click(form, "btnEdit");
            Meter(form, UserMgmtId).UserPrivilegeLevel = (int)PrivilegeLevel.InsertEdit;
            Click(form, "btnSave");
            User user = new User(manager.AvilysDataManager);
            user.Id = bob;
            Assert.Equal(PrivilegeLevel.InsertEdit, new AvilysUserPrivilegeMgr(manager.AvilysDataManager, user, true).GetPrivilege(UserMgmtId));
        }

        [Fact]
        public void AnOwnLevelEqualToTheGroupLevelIsCleared()
        {
            int bob = AddBob();
            Query("INSERT INTO avilysusergroups (NAME, PARTNERID) VALUES ('Clerks', " + partnerId + ")");
            string clerks = Rows("SELECT ID FROM avilysusergroups");
            Query("INSERT INTO avilysusergroupprivileges (USERID, USERGROUPID) VALUES (" + bob + ", " + clerks + "); "
                + "INSERT INTO avilysgroupprivileges (USERGROUPID, MODULEID, PRIVILEGELEVEL) VALUES (" + clerks + ", '" + UserMgmtId + "', " + (int)PrivilegeLevel.Insert + "); "
                + "INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL) VALUES (" + bob + ", '" + UserMgmtId + "', " + (int)PrivilegeLevel.InsertEdit + ")");

            Form form = Start(UserPrivilegesId);
            Click(form, "btnSearch");
            Select(form, "colId", bob);
            Assert.Equal((int)PrivilegeLevel.InsertEdit, Meter(form, UserMgmtId).PrivilegeLevel);
            Click(form, "btnEdit");
            Meter(form, UserMgmtId).UserPrivilegeLevel = (int)PrivilegeLevel.Insert;
            Click(form, "btnSave");

            Assert.Equal("0", Rows("SELECT COUNT(*) FROM avilysuserprivileges"));
        }

        [Fact]
        public void AGroupIsAddedWithModuleLevelsRenamedAndDeletedWithItsMemberships()
        {
            int bob = AddBob();
            Form form = Start(GroupPrivilegesId);
            Click(form, "btnSearch");
            Click(form, "btnAdd");
            Type(form, "txtName", "Clerks");
            Meter(form, UserMgmtId).UserPrivilegeLevel = (int)PrivilegeLevel.ReadOnly;
            Click(form, "btnSave");
            string clerks = Rows("SELECT ID FROM avilysusergroups WHERE NAME = 'Clerks'");
            Assert.Equal(UserMgmtId + ":" + (int)PrivilegeLevel.ReadOnly, Rows("SELECT MODULEID, PRIVILEGELEVEL FROM avilysgroupprivileges WHERE PRIVILEGELEVEL > 0"));

            Click(form, "btnEdit");
            Type(form, "txtName", "Tellers");
            Meter(form, UserMgmtId).UserPrivilegeLevel = (int)PrivilegeLevel.InsertEdit;
            Click(form, "btnSave");
            Assert.Equal(clerks + ":Tellers", Rows("SELECT ID, NAME FROM avilysusergroups"));
            Assert.Equal(UserMgmtId + ":" + (int)PrivilegeLevel.InsertEdit, Rows("SELECT MODULEID, PRIVILEGELEVEL FROM avilysgroupprivileges WHERE PRIVILEGELEVEL > 0"));
            Assert.Equal((int)PrivilegeLevel.InsertEdit, Meter(form, UserMgmtId).PrivilegeLevel);

            Query("INSERT INTO avilysusergroupprivileges (USERID, USERGROUPID) VALUES (" + bob + ", " + clerks + ")");
            using (new Dialogs("Yes"))
                Click(form, "btnDelete");
            Assert.Equal("0 0 0", Rows("SELECT COUNT(*) FROM avilysusergroups UNION ALL SELECT COUNT(*) FROM avilysgroupprivileges UNION ALL SELECT COUNT(*) FROM avilysusergroupprivileges"));
        }

        [Fact]
        public void ALevelGrantedAgainForTheSameModuleIsTheOneThatCounts()
        {
            User user = new User(manager.AvilysDataManager);
            user.Id = AddBob();
            var privileges = new AvilysUserPrivilegeMgr(manager.AvilysDataManager, user, true);
            foreach (PrivilegeLevel level in new[] { PrivilegeLevel.ReadOnly, PrivilegeLevel.InsertEdit })
            {
                var privilege = new Privilege(manager.AvilysDataManager);
                privilege.UserId_Value = user.Id_Value;
                privilege.ModuleId_Value = UserMgmtId;
                privilege.PrivilegeLevel_Value = level;
                privileges.GrantPrivilege(privilege);
            }
            Assert.Equal(PrivilegeLevel.InsertEdit, privileges.GetPrivilege(UserMgmtId));
        }

        [Fact]
        public void AModuleWithoutPrivilegeDoesNotRunAndAReadOnlyOneCannotBeEdited()
        {
            int bob = AddBob();
            Query("INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL) VALUES (" + bob + ", '" + UserMgmtId + "', " + (int)PrivilegeLevel.ReadOnly + ")");
            LogIn("BOB");

            Assert.Throws<UnauthorizedAccessException>(() => manager.ExecuteModule(UserPrivilegesId));
            Form form = Start(UserMgmtId);
            Click(form, "btnSearch");
            Select(form, "ID", bob);
            Assert.Equal("False False False False", string.Join(" ", new[] { "btnAdd", "btnEdit", "btnDelete", "btnSave" }.Select(b => Find<Button>(form, b).Enabled)));

            // the privileges of the user are asked for, but the user may not run that module
            Click(form, "btnPrivileges");
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "UserPrivilegesForm");
        }
    }
}
