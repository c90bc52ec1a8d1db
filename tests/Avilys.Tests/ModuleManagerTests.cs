using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Oblenex.Licensing;
using KeyMakerService;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The module manager's jobs as the program joins them: an update folder published with the
    /// manager's own calls and the KeyMaker stand-in (in this process, on a free port) reached
    /// through the profile's UpdateUrl and KeyMakerUrl; the installed ArcusScore module, loaded
    /// by the module host; the program's forms and licence handling taken from Avilys.exe.
    /// </summary>
    public class ModuleManagerTests : IDisposable
    {
        /// <summary>
        /// ArcusScore's module id. It is the key for the published list, the maintenance rows, the
        /// web store order and the licence requests.
        /// </summary>
        private static readonly Guid ArcusScoreId = new Guid("B8BE56BC-51F9-4B1C-BBBB-3E54B7A7C15F");

        private readonly TestDatabase db = new TestDatabase();
        private readonly string updates;
        private readonly KeyMakerStandIn keyMaker;
        private readonly ServiceHost keyMakerHost;
        private readonly AvilysManager manager;
        private readonly Assembly program = Assembly.LoadFrom(Path.Combine(TestPaths.AppFolder, "Avilys.exe"));

        public ModuleManagerTests()
        {
            updates = Path.Combine(db.AppFolder, "updates");
            string modules = Path.Combine(db.AppFolder, "Modules");
            // The module must be in the Modules folder before LoadModules below, or the host has
            // nothing to load.
            File.Copy(Path.Combine(TestPaths.AppFolder, "Modules", "ArcusScore.dll"), Path.Combine(modules, "ArcusScore.dll"));

            // Port 0 makes the system pick a free loopback port. The listener is stopped again so
            // the service host can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/KeyMaker";
            listener.Stop();
            keyMaker = new KeyMakerStandIn(updates);
            keyMakerHost = keyMaker.Open(address);

            // This takes the first profile in the folder and needs at least one, else indexing
            // throws.
            string profile = Directory.GetFiles(db.AppFolder, "*.erpx")[0];
            KeyInfo key = KeyInfo.Load(profile, db.AppFolder);
            // A folder path as UpdateUrl is what makes CheckForUpdates find
            // UpdateSource.LocalFolder. Both URLs are saved before the manager is built, so it
            // opens the edited profile.
            key.UpdateUrl = updates;
            key.KeyMakerUrl = address;
            key.Save(profile);

            // Both callbacks answer yes, so no module is turned away when loading. Messages are
            // discarded.
            manager = new AvilysManager(typeof(IAvilysModule), null, db.AppFolder, modules + Path.DirectorySeparatorChar,
                Path.Combine(db.AppFolder, "Languages"), () => true, () => true, msg => { });
            manager.SelectDatabase(0);
            manager.ModuleHost.LoadModules();
            // Downloads land in the app data folder, which the main window's start has made (its settings) before the manager opens.
            Directory.CreateDirectory(AvilysGlobal.AppDataFolder);
        }

        public void Dispose()
        {
            // The open forms are copied first because disposing a form removes it from
            // Application.OpenForms while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            keyMakerHost.Close();
            db.Dispose();
        }

        /// <summary>Publishes ArcusScore.dll in the update folder as the given version.</summary>
        private void Publish(Version version)
        {
            // A fresh manager publishes a list holding only this module.
            var publisher = new AvilysModuleManager();
            var module = new AvilysAvailableModule();
            module.Id = ArcusScoreId;
            module.Title = "Score Management";
            var v = new AvilysAvailableModuleVersion();
            v.FileVersionMajor = version.Major;
            v.FileVersionMinor = version.Minor;
            v.FileVersionBuild = version.Build;
            v.FileVersionRevision = version.Revision;
            // This path is relative to the update folder. It matches where the file is copied
            // below.
            v.FileURL = "/Modules/ArcusScore.dll";
            v.IsDiscontinued = false;
            module.Versions.Add(v);
            Assert.True(publisher.AddModuleLatestVersion(module));
            Assert.True(publisher.SaveAvailableModules(updates));
            Assert.True(publisher.SaveAvailableModuleGroups(updates));
            Directory.CreateDirectory(Path.Combine(updates, "Modules"));
            // The published file is the installed assembly itself. Only the listed version decides
            // whether an update is offered.
            File.Copy(Path.Combine(TestPaths.AppFolder, "Modules", "ArcusScore.dll"), Path.Combine(updates, "Modules", "ArcusScore.dll"), true);
        }

        private Version Installed
        {
            // First throws if ArcusScore was not loaded by the host.
            get { return manager.ModuleHost.Modules.First(m => m.Module.Id == ArcusScoreId).AssemblyInfo.Version; }
        }

        /// <summary>What "Check for updates" reads: the update folder and the installed modules.</summary>
        private AvilysAvailableModule CheckForUpdates()
        {
            Assert.Equal(UpdateSource.LocalFolder, manager.ModuleManager.UpdateSource);
            Assert.True(manager.ModuleManager.LoadAvailableModules());
            Assert.True(manager.ModuleManager.LoadInstalledModules(manager.ModuleHost));
            return manager.ModuleManager.FindAvailableModuleByGuid(ArcusScoreId);
        }

        private static ClientModuleMaintenance Maintenance(DateTime? until)
        {
            var m = new ClientModuleMaintenance();
            m.ModuleGuid = ArcusScoreId;
            m.MaintenanceUntil = until;
            return m;
        }

        [Fact]
        public void NewerModuleInTheUpdateFolderIsDownloadedAndHandedToTheLauncher()
        {
            Version newer = new Version(Installed.Major, Installed.Minor, Installed.Build, Installed.Revision + 1);
            Publish(newer);

            AvilysAvailableModule offered = CheckForUpdates();
            Assert.Equal(newer.ToString(), offered.LatestVersionString);
            offered.WantUpdate = true;
            // Maintenance runs a year past today, so the wanted update qualifies.
            Assert.True(manager.ModuleManager.BuildDownloadList(new[] { Maintenance(DateTime.Today.AddYears(1)) }, DateTime.Now));
            manager.ModuleManager.StartDowloadingUpdates();

            // The downloaded file's path is kept in the settings under ModuleUpdate/ModuleUpdate1.
            // That entry is what the launcher is handed.
            string download = manager.AvilysGlobal.AvilysSettings.ReadValue("ModuleUpdate", "ModuleUpdate1", "");
            try
            {
                Assert.Equal("ArcusScore.dll", Path.GetFileName(download));
                Assert.Equal(File.ReadAllBytes(Path.Combine(updates, "Modules", "ArcusScore.dll")), File.ReadAllBytes(download));
                Assert.True(manager.ModuleManager.IsPreviousDownloadFinished());
            }
            finally
            {
                // The setting and the file are removed even when an assertion fails. The file lies
                // in the app data folder, not in the test database folder.
                manager.AvilysGlobal.AvilysSettings.DeleteValue("ModuleUpdate", "ModuleUpdate1");
                File.Delete(download);
            }
        }

        [Fact]
        public void ExpiredMaintenanceKeepsAnUpdateFromDownloading()
        {
            Publish(new Version(Installed.Major, Installed.Minor, Installed.Build, Installed.Revision + 1));
            CheckForUpdates().WantUpdate = true;

            // Maintenance that ended yesterday blocks the download, and so does no end date at all
            // (null).
            manager.ModuleManager.BuildDownloadList(new[] { Maintenance(DateTime.Today.AddDays(-1)) }, DateTime.Now);
            Assert.Empty(manager.ModuleManager.DownloadList);
            manager.ModuleManager.BuildDownloadList(new[] { Maintenance(null) }, DateTime.Now);
            Assert.Empty(manager.ModuleManager.DownloadList);
        }

        [Fact]
        public void ModuleAlreadyUpToDateIsNotOffered()
        {
            // The installed version is published unchanged, so no later version exists and
            // LatestVersionString stays empty.
            Publish(Installed);

            AvilysAvailableModule module = CheckForUpdates();
            Assert.Equal("", module.LatestVersionString);
            module.WantUpdate = true;
            // Even with WantUpdate set and no maintenance rows, an up-to-date module is not
            // listed.
            manager.ModuleManager.BuildDownloadList(new ClientModuleMaintenance[0], DateTime.Now);
            Assert.Empty(manager.ModuleManager.DownloadList);
        }

        #region the program's forms

        private static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly with the loop over base types reaches private fields declared in a
                // base form, which GetField on the derived type does not return.
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Pump()
        {
            // About 200 ms of message processing: 20 rounds of DoEvents 10 ms apart. It lets shown
            // handlers and the Dialogs timer run.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>While an action runs, acts on each form that opens on top (a message box, a dialog).</summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Forms open when the watcher is made are never acted on.
            /// </summary>
            private readonly HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            private readonly Timer timer = new Timer();
            public readonly List<string> Seen = new List<string>();

            public Dialogs(Func<Form, bool> act)
            {
                timer.Interval = 100;
                // A Windows Forms timer ticks on the UI thread. It also fires inside a modal
                // dialog's own message loop, so it can close a box opened during PerformClick.
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A form that act declines is not marked known and is offered again on the
                        // next tick.
                        if (!known.Contains(f) && f.Visible && act(f))
                        {
                            known.Add(f);
                            Seen.Add(f.GetType().Name);
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        private static bool CloseMessageBox(Form f)
        {
            if (f.GetType().Name != "MessageBoxForm")
                return false;
            f.Close();
            return true;
        }

        #endregion

        [Fact]
        public void PurchaseThroughTheWebStoreEndsUnpaid()
        {
            Partner partner = new Partner(manager.AvilysDataManager);
            partner.Name = "Contoso Archery";
            User admin = new User(manager.AvilysDataManager);
            admin.UserName_Value = "admin";
            admin.FirstName_Value = "Ada";
            admin.PasswordString = "secret";
            manager.RegisterPartner(partner, admin);
            Assert.True(manager.User.Login("admin", "secret"));
            keyMaker.AddAccount("buyer@example.org", "pass1234", AvilysWebStoreUserAccountStatus.Active);

            // GetType returns null when the name is missing, and CreateInstance then throws.
            Type formType = program.GetType("Jalvorio.Oblenex.WebStoreLoginForm2");
            using (var form = (Form)Activator.CreateInstance(formType, manager))
            using (new Dialogs(CloseMessageBox))
            {
                // The order is filled in before the form is shown: module id, quantity 2.
                DataTable order = ((DataSet)formType.GetField("dsLicenses").GetValue(form)).Tables.Add("ModuleCodeQty");
                order.Columns.Add("MODULEID", typeof(string));
                order.Columns.Add("QTY", typeof(int));
                order.Rows.Add(ArcusScoreId.ToString(), 2);
                form.Show();
                Pump();
                Button ok = Get<Button>(form, "btnOK");

                Get<TextBox>(form, "txtMainEmail").Text = "buyer@example.org";
                // With a known e-mail the form asks for the password (Login), then for the partner
                // (Partner), then closes with OK.
                ok.PerformClick();
                Pump();
                Assert.Equal("Login", formType.GetProperty("FormMode").GetValue(form).ToString());

                Get<TextBox>(form, "txtLoginPassword").Text = "pass1234";
                ok.PerformClick();
                Pump();
                Assert.Equal("Partner", formType.GetProperty("FormMode").GetValue(form).ToString());

                AdvTree partners = Get<AdvTree>(form, "advTreePartner");
                // The first node is the partner registered above.
                partners.SelectedNode = partners.Nodes[0];
                ok.PerformClick();
                Pump();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            string placed = Assert.Single(keyMaker.Orders);
            // The order is a ';'-separated line with the e-mail, the partner name and "2 x <module
            // id>", ending with the payment state.
            Assert.Contains(";buyer@example.org;Contoso Archery;2 x " + ArcusScoreId, placed);
            Assert.EndsWith(";unpaid", placed);
        }

        [Fact]
        public void WebStoreOutOfReachIsNotTakenForAnUnregisteredAccount()
        {
            // With the service closed, the form stays on Main and shows exactly one message box.
            keyMakerHost.Close();
            Type formType = program.GetType("Jalvorio.Oblenex.WebStoreLoginForm2");
            using (var form = (Form)Activator.CreateInstance(formType, manager))
            using (var dialogs = new Dialogs(CloseMessageBox))
            {
                form.Show();
                Pump();
                Get<TextBox>(form, "txtMainEmail").Text = "buyer@example.org";
                Get<Button>(form, "btnOK").PerformClick();
                Pump();
                Assert.Equal("Main", formType.GetProperty("FormMode").GetValue(form).ToString());
                Assert.Equal(new[] { "MessageBoxForm" }, dialogs.Seen);
            }
        }

        /// <summary>Download my licenses asks the service for a module's licence; the refusal comes back as the reason.</summary>
        [Fact]
        public void RefusedLicenceRequestReportsTheRefusal()
        {
            // Only the constructor's work with the manager is needed; the instance is not kept.
            Activator.CreateInstance(program.GetType("Jalvorio.Oblenex.LicenseRequestHandler"), manager);
            IAvilysModuleBase module = manager.ModuleHost.Modules.First(m => m.Module.Id == ArcusScoreId).Module;

            string reason = "";
            // The second argument is true, and reason comes back filled with the service's
            // refusal.
            Assert.Equal(LicenseRequestResultType.NoUserLicense, module.LicenseRequestedEx(ref reason, true));
            Assert.Equal("No licence has been purchased for this module.", reason);
            // A refused request writes no licence file.
            Assert.False(File.Exists(Path.Combine(db.AppFolder, "Modules", "ArcusScore.license")));
        }

        [Fact]
        public void TooManyComputersListsThemAndInactivatingOneCallsTheService()
        {
            var old = new LicensedClientComputer();
            old.ComputerName = "OLD-PC";
            old.ComputerHWFingerprint = "1111-2222-3333-4444";
            // One licence is held by OLD-PC, so this computer's request exceeds the count.
            keyMaker.SetLicensedComputers(ArcusScoreId, 1, old);
            Activator.CreateInstance(program.GetType("Jalvorio.Oblenex.LicenseRequestHandler"), manager);
            IAvilysModuleBase module = manager.ModuleHost.Modules.First(m => m.Module.Id == ArcusScoreId).Module;

            List<string> listed = new List<string>();
            string reason = "";
            LicenseRequestResultType result;
            using (new Dialogs(f =>
            {
                if (f.GetType().Name == "InactivateOldInstallationsForm")
                {
                    // The link label is the one whose Tag holds a listed computer.
                    LabelX link = f.Controls.Find("pnlList", true)[0].Controls.OfType<LabelX>().First(l => l.Tag is LicensedClientComputer);
                    listed.Add(((LicensedClientComputer)link.Tag).ComputerName);
                    // The protected click handler is called with the "Inactivate" link, as a click
                    // on the markup link would.
                    typeof(LabelX).GetMethod("OnMarkupLinkClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new MarkupLinkClickEventArgs("Inactivate", null) });
                    // Setting DialogResult closes the dialog and lets the request go on.
                    f.DialogResult = DialogResult.OK;
                    return true;
                }
                return CloseMessageBox(f);
            }))
            {
                result = module.LicenseRequestedEx(ref reason, true);
            }

            Assert.Equal(new[] { "OLD-PC" }, listed);
            Assert.Equal(LicenseRequestResultType.InactivateOldLicense, result);
            Assert.StartsWith("All 1 licence(s) of this module are in use", reason);
            Assert.True(old.InActivated);
        }
    }
}
