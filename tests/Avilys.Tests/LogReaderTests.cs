using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvorio;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The users' activity log as the LogReader module shows it, started through the host
    /// (AvilysManager.ExecuteModule) after a login, as the program starts it.
    /// </summary>
    public class LogReaderTests : IDisposable
    {
        private const string LogReaderId = "2B9499C3-4A8A-4A33-8906-F2AB5B35C05F";
        private const string ArcusScoreId = "B8BE56BC-51F9-4B1C-BBBB-3E54B7A7C15F";

        private readonly TestDatabase db = new TestDatabase();
        private readonly AvilysManager manager;

        public LogReaderTests()
        {
            manager = db.StartAsAdministrator("Contoso");
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            db.Dispose();
        }

        private AvilysModuleBase RunModule(string id)
        {
            manager.ExecuteModule(id);
            Application.DoEvents();
            return (AvilysModuleBase)manager.ModuleHost.Modules.Single(m => m.Module.Id == new Guid(id)).Module;
        }

        private Form OpenLogReader()
        {
            RunModule(LogReaderId);
            return Application.OpenForms.Cast<Form>().Last(f => f.Name == "LogReaderForm");
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>The descriptions of the rows the grid shows, top down.</summary>
        private static List<string> Listed(Form form)
        {
            return Find<DataGridView>(form, "grdMain").Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToString(r.Cells["colDESCRIPTION"].Value)).ToList();
        }

        private static List<string> Search(Form form)
        {
            Find<Button>(form, "btnSearch").PerformClick();
            Application.DoEvents();
            return Listed(form);
        }

        private static void Choose(Form form, string combo, string text)
        {
            ComboBoxEx box = Find<ComboBoxEx>(form, combo);
            box.SelectedIndex = box.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(text);
        }

        private void Log(AvilysActionLogType type, int userId, string moduleId, string description, string at)
        {
            IAvilysDataMgr dm = manager.AvilysDataManager;
            Assert.True(AvilysUserActionLog.LogAction(dm, type, userId, manager.User.PartnerId_Value, new Guid(moduleId).ToString(), description));
            dm.Execute("UPDATE avilysactionlogs SET UTC_DATEOF = @At WHERE DESCRIPTION = @Description", DataCommandType.NonQuery,
                new List<AvilysDbParam> { new AvilysDbParam("At", AvilysDbType.DateTime, DateTime.Parse(at)), new AvilysDbParam("Description", AvilysDbType.VarChar, description) });
            Assert.True(dm.Result, dm.ErrMsg);
        }

        private int AddClerk()
        {
            IAvilysDataMgr dm = manager.AvilysDataManager;
            dm.Execute("INSERT INTO avilysusers (USERNAME, ISACTIVE, LASTNAME, EMAIL, ISADMIN, PARTNERID, LOCATIONPARTNERID) VALUES ('CLERK', 1, 'Clerk', '', 0, @PartnerId, @PartnerId)",
                DataCommandType.NonQuery, new List<AvilysDbParam> { new AvilysDbParam("PartnerId", AvilysDbType.Int, manager.User.PartnerId_Value) }, 0, true);
            Assert.True(dm.Result, dm.ErrMsg);
            return Convert.ToInt32(dm.NewId);
        }

        [Fact]
        public void ActionsOfARunningModuleAreListedWithUserAndModuleNames()
        {
            RunModule(ArcusScoreId).LogUserAction(AvilysModuleActionLogType.Other, "Exported '3' records to file 'score.csv'.");

            List<string> rows = Find<DataGridView>(OpenLogReader(), "grdMain").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells["colUSERACTION"].Value, r.Cells["colMODULENAME"].Value, r.Cells["colUSERNAME"].Value, r.Cells["colDESCRIPTION"].Value)).ToList();

            Assert.Contains("ModuleStart|Arcus Score|ADMIN|", rows);
            Assert.Contains("Other|Arcus Score|ADMIN|Exported '3' records to file 'score.csv'.", rows);
        }

        [Fact]
        public void EachFilterNarrowsTheList()
        {
            manager.AvilysDataManager.Execute("INSERT INTO avilysmodules (MODULEID, MODULEDBVERSION, MODULENAME) VALUES ('" + ArcusScoreId + "', 0, 'Arcus Score')", DataCommandType.NonQuery);
            int clerk = AddClerk();
            Log(AvilysActionLogType.DataExport, manager.User.Id_Value, ArcusScoreId, "scores exported", "2024-03-05 10:00");
            Log(AvilysActionLogType.Other, manager.User.Id_Value, LogReaderId, "log exported", "2024-03-05 11:00");
            Log(AvilysActionLogType.DataImport, clerk, ArcusScoreId, "scores imported", "2024-03-05 12:00");
            Form form = OpenLogReader();
            // Opening LogReader is the newest entry (its ModuleStart, without a description).
            Assert.Equal(new[] { "", "scores imported", "log exported", "scores exported" }, Listed(form));

            Find<TextBox>(form, "txtSearch").Text = "imported";
            Assert.Equal(new[] { "scores imported" }, Search(form));

            Choose(form, "cmbModule", "Arcus Score");
            Assert.Equal(new[] { "scores imported", "scores exported" }, Search(form));

            Find<Button>(form, "btnReset").PerformClick();
            Choose(form, "cmbUsers", "CLERK");
            Assert.Equal(new[] { "scores imported" }, Search(form));

            Find<Button>(form, "btnReset").PerformClick();
            Choose(form, "cmbActionType", "Other");
            Assert.Equal(new[] { "log exported" }, Search(form));

            Find<Button>(form, "btnReset").PerformClick();
            Assert.Equal(4, Listed(form).Count);
        }

        [Fact]
        public void DateRangeIncludesItsLastDay()
        {
            Log(AvilysActionLogType.Other, manager.User.Id_Value, LogReaderId, "day before", "2024-03-04 23:59");
            Log(AvilysActionLogType.Other, manager.User.Id_Value, LogReaderId, "first day", "2024-03-05 00:00");
            Log(AvilysActionLogType.Other, manager.User.Id_Value, LogReaderId, "last day", "2024-03-06 23:30");
            Log(AvilysActionLogType.Other, manager.User.Id_Value, LogReaderId, "day after", "2024-03-07 10:00");
            Form form = OpenLogReader();

            Find<DateTimePickerNullable>(form, "dtpBegin").Value = new DateTime(2024, 3, 5);
            Find<DateTimePickerNullable>(form, "dtpEnd").Value = new DateTime(2024, 3, 6);

            Assert.Equal(new[] { "last day", "first day" }, Search(form));
        }
    }
}
