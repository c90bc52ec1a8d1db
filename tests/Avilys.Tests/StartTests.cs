using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Xunit;

namespace Avilys.Tests
{
    /// <summary>
    /// The main program's start as MainForm and EnhLoginForm join it: the manager over the application
    /// folder's profile, the database selected (schema created), the first company registered through the
    /// registration form, the administrator logged in and the modules of Modules/ loaded.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly TestDatabase db = new TestDatabase();
        /// <summary>
        /// The callbacks read this field at each call, so changing it after Start affects later
        /// module loads.
        /// </summary>
        private bool allowNotCertified = true;

        public void Dispose()
        {
            db.Dispose();
        }

        private AvilysManager Start()
        {
            string modules = Path.Combine(db.AppFolder, "Modules") + Path.DirectorySeparatorChar;
            File.Copy(Path.Combine(TestPaths.AppFolder, "Modules", "ArcusScore.dll"), modules + "ArcusScore.dll", true);
            // These paths end with a separator. The new Form is passed as the manager's form.
            var manager = new AvilysManager(typeof(IAvilysModule), new Form(), db.AppFolder + Path.DirectorySeparatorChar, modules,
                Path.Combine(db.AppFolder, "Languages") + Path.DirectorySeparatorChar, () => allowNotCertified, () => allowNotCertified, msg => { });
            manager.SelectDatabase(0);
            return manager;
        }

        /// <summary>Fills in and finishes the program's own registration form (Avilys.exe).</summary>
        private static void Register(AvilysManager manager, string userName, string password)
        {
            Type formType = Assembly.LoadFrom(Path.Combine(TestPaths.AppFolder, "Avilys.exe")).GetType("Jalvorio.Oblenex.PartnerRegistrationForm");
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // NonPublic is included so a non-public constructor is found too.
            using (var form = (Form)Activator.CreateInstance(formType, flags, null, new object[] { manager }, null))
            {
                ((TextBox)formType.GetField("txtUserName", flags).GetValue(form)).Text = userName;
                ((TextBox)formType.GetField("txtAdminEmail", flags).GetValue(form)).Text = "admin@example.org";
                ((TextBox)formType.GetField("txtPassword", flags).GetValue(form)).Text = password;
                ((TextBox)formType.GetField("txtRePassword", flags).GetValue(form)).Text = password;
                var finish = new CancelEventArgs();
                // The finishing page's handler is called directly with a null sender. Cancel left
                // false means the registration was accepted.
                formType.GetMethod("wizardPage5_NextButtonClick", flags).Invoke(form, new object[] { null, finish });
                Assert.False(finish.Cancel);
            }
        }

        [Fact]
        public void RegisteredAdministratorLogsInAndGetsTheModules()
        {
            AvilysManager manager = Start();
            Assert.False(manager.PartnersExist());

            Register(manager, "admin", "secret1");

            Assert.True(manager.PartnersExist());
            Assert.True(manager.User.Login("admin", "secret1"));
            Assert.True(manager.User.IsAdmin_Value);
            manager.ModuleHost.LoadModules(manager.User);
            AvilysClientModule score = manager.ModuleHost.Modules.Single(m => m.FileName == "ArcusScore.dll");
            Assert.NotNull(((IAvilysModule)score.Module).Placement.ButtonPlacement.ButtonImage);
        }

        [Fact]
        public void LoginAndRegistrationRules()
        {
            AvilysManager manager = Start();
            Register(manager, "admin", "secret1");

            Assert.False(manager.User.Login("admin", "wrong"));
            Assert.False(manager.User.Login("admin", ""));
            // Surrounding spaces and case are ignored when looking up a user name.
            Assert.True(manager.UserRegistered(" ADMIN "));
            Assert.False(manager.UserRegistered("someone"));
        }

        [Fact]
        public void NotCertifiedModuleIsNotLoadedWhenTheUserSaysNo()
        {
            AvilysManager manager = Start();
            Register(manager, "admin", "secret1");
            // This is set after registration, so only the load below sees the refusal. ArcusScore,
            // the only module copied, is then not loaded.
            allowNotCertified = false;

            Assert.True(manager.User.Login("admin", "secret1"));
            manager.ModuleHost.LoadModules(manager.User);
            Assert.Empty(manager.ModuleHost.Modules);
        }
    }
}
