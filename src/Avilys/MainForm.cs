using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// The main window. It creates the AvilysManager (modules of type IAvilysModule from Modules\,
    /// translations from Languages\), and once a user has logged in it loads the modules and shows
    /// one button per module: a tab per TabPlacement, a group per BarPlacement, the button with the
    /// module's text, image and tooltip. A click starts the module. The menu opens the module
    /// manager, switches language and theme and logs out. After a good start it marks the start
    /// as good in the settings file and keeps a copy of the program files that the launcher
    /// restores from.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Translatable members

        [Translatable]
        public string Msg_Error = "Error";
        [Translatable]
        public string Msg_Warning = "Warning";
        [Translatable]
        public string Msg_NotCertifiedModule = "A module that is not certified by Jalvorio is about to be loaded or started. Do you want to allow it?";
        [Translatable]
        public string Msg_UpdateCopyError = "The downloaded updates could not be copied: {0}";
        [Translatable]
        public string Msg_NoPrivilege = "You have no privilege to use this module.";
        [Translatable]
        public string Msg_UnhandledError = "An unexpected error occurred: {0}";
        [Translatable]
        public string Msg_GeneralTab = "General";
        [Translatable]
        public string Menu_Main = "&Program";
        [Translatable]
        public string Menu_ModuleManager = "&Module manager...";
        [Translatable]
        public string Menu_Language = "&Language";
        [Translatable]
        public string Menu_Theme = "&Theme";
        [Translatable]
        public string Menu_LogOut = "Log &out";
        [Translatable]
        public string Menu_Exit = "E&xit";

        #endregion

        const string _libraryFolder = "Library";
        const string _moduleFolder = "Modules";
        const string _languageFolder = "Languages";
        const string _lastKnownGoodConfig = "LastKnownGoodConfig";
        const string _globalSection = "Global";
        const string _wasLastStartupOK = "WasLastStartupOK";

        private AvilysManager avilysManager;
        private AvilysTheme theme;
        /// <summary>
        /// Set once the user has allowed not certified modules; they are then loaded (after each
        /// login) and started without asking again.
        /// </summary>
        private bool notCertifiedAllowed = false;
        private FormWindowState lastWindowState = FormWindowState.Normal;

        private IContainer components = null;
        private MenuStrip menuMain;
        private ToolStripMenuItem miMain;
        private ToolStripMenuItem miModuleManager;
        private ToolStripMenuItem miLanguage;
        private ToolStripMenuItem miTheme;
        private ToolStripSeparator miSeparator;
        private ToolStripMenuItem miLogOut;
        private ToolStripMenuItem miExit;
        private TabControl tcModules;
        private ToolTip ttModules;

        public MainForm()
        {
            InitializeComponent();

            string appPath = AppPath();
            // AppPath always ends with a separator, so the concatenation yields folder paths with
            // one, e.g. "C:\App\" + "Modules" + "\" gives "C:\App\Modules\".
            avilysManager = new AvilysManager(typeof(IAvilysModule), this, appPath,
                appPath + _moduleFolder + Path.DirectorySeparatorChar,
                appPath + _languageFolder + Path.DirectorySeparatorChar,
                new AvilysModuleHost.NotCertifiedModuleLoadingHandler(NotCertifiedModuleLoading),
                new AvilysModuleHost.NotCertifiedModuleLoadingHandler(NotCertifiedModuleExecuting),
                new AvilysManager.UpdateCopyErrorEventHandler(UpdateCopyError));
            // A language change rebuilds the menus and the module buttons
            // (MultiLanguage_LanguageChanged).
            avilysManager.MultiLanguage.LanguageChanged += new LanguageChangedEventHandler(MultiLanguage_LanguageChanged);
            HookModuleManager();
            this.Text = AvilysGlobal.AppName;
        }

        public AvilysManager AvilysManager
        {
            get { return avilysManager; }
        }

        #region Unhandled exceptions

        public void UnhandledThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            // The log gets the full exception, and the user sees only its message.
            AvilysGlobal.WriteLog(e.Exception.ToString(), "MainFormThreadException");
            MessageBoxAvilys.Show(string.Format(Msg_UnhandledError, e.Exception.Message), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            AvilysGlobal.WriteLog(e.ExceptionObject.ToString(), "MainFormUnhandledException");
            Exception ex = e.ExceptionObject as Exception;
            // ExceptionObject need not be an Exception, so its ToString is shown instead.
            MessageBoxAvilys.Show(string.Format(Msg_UnhandledError, ex != null ? ex.Message : e.ExceptionObject.ToString()), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Manager callbacks

        private bool NotCertifiedModuleLoading()
        {
            // A Yes is remembered for the rest of the process. A No is not, so the next not
            // certified module asks again.
            if (!notCertifiedAllowed)
            {
                notCertifiedAllowed = MessageBoxAvilys.Show(Msg_NotCertifiedModule, Msg_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }
            return notCertifiedAllowed;
        }

        private bool NotCertifiedModuleExecuting()
        {
            // Without an earlier Yes at loading, every start asks, and a Yes given here is not
            // remembered.
            return notCertifiedAllowed || MessageBoxAvilys.Show(Msg_NotCertifiedModule, Msg_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private void UpdateCopyError(string errorMsg)
        {
            MessageBoxAvilys.Show(string.Format(Msg_UpdateCopyError, errorMsg), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void MultiLanguage_LanguageChanged(string language)
        {
            // The program's own texts and buttons are rebuilt before the modules are told of the
            // change.
            ApplyTexts();
            BuildModuleButtons();
            avilysManager.ModuleHost.BroadcastLanguageChanged(language);
        }

        #endregion

        #region Form events

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form is registered before the buttons are built, so the menu texts are already
            // translated.
            avilysManager.MultiLanguage.RegisterForm(this);
            ShowModules();
        }

        /// <summary>
        /// The window is up with the user logged in and the modules loaded: the start was good.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The flag is written before the copy is made. A failing copy is only logged and
                // does not undo the flag. Shown fires once per window, so logging in again later
                // does not repeat this.
                avilysManager.AvilysGlobal.AvilysSettings.WriteValue(_globalSection, _wasLastStartupOK, "1");
                SaveLastKnownGoodConfig();
            }
            catch (Exception ex)
            {
                AvilysGlobal.WriteLog(ex.ToString(), "LastKnownGoodConfig");
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (avilysManager == null)
                return;
            // Only changes into or out of the minimized state are reported, so repeated Resize
            // events while minimized call nothing.
            if (this.WindowState == FormWindowState.Minimized && lastWindowState != FormWindowState.Minimized)
            {
                avilysManager.MainFormMinimized();
            }
            else if (this.WindowState != FormWindowState.Minimized && lastWindowState == FormWindowState.Minimized)
            {
                avilysManager.MainFormRestored();
            }
            lastWindowState = this.WindowState;
        }

        private void miModuleManager_Click(object sender, EventArgs e)
        {
            using (AvilysModuleManagerForm moduleManagerForm = new AvilysModuleManagerForm(avilysManager))
            {
                moduleManagerForm.ShowDialog(this);
            }
        }

        private void miLanguageItem_Click(object sender, EventArgs e)
        {
            avilysManager.MultiLanguage.SelectedLanguage = (string)((ToolStripMenuItem)sender).Tag;
            // The menu is rebuilt to move the check mark to the chosen language.
            BuildLanguageMenu();
        }

        private void miThemeItem_Click(object sender, EventArgs e)
        {
            // The theme is passed to modules started from now on. If saving fails, the choice
            // still holds for this session.
            theme = (AvilysTheme)((ToolStripMenuItem)sender).Tag;
            try
            {
                avilysManager.SaveUserPreferredTheme(theme);
            }
            catch (Exception ex)
            {
                AvilysGlobal.WriteLog(ex.ToString(), "MainFormTheme");
            }
            BuildThemeMenu();
        }

        /// <summary>
        /// Logs the user out (the modules are told and close), hides the window and asks for a
        /// login again; without one the program ends.
        /// </summary>
        private void miLogOut_Click(object sender, EventArgs e)
        {
            // The tabs are cleared before the login dialog, so the previous user's buttons are not
            // shown again.
            avilysManager.User.Logout();
            Hide();
            tcModules.TabPages.Clear();
            using (EnhLoginForm enhLogin = new EnhLoginForm(avilysManager))
            {
                // With no profiles, the login form closes with OK at once.
                enhLogin.NoLoginNeeded = avilysManager.KeyInfoList.Items.Count == 0;
                if (enhLogin.ShowDialog() != DialogResult.OK)
                {
                    Close();
                    return;
                }
            }
            ShowModules();
            Show();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ModuleButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Tag holds the module Id as text, set in BuildModuleButtons. An
                // UnauthorizedAccessException is shown as a missing privilege.
                avilysManager.ExecuteModule((string)((Control)sender).Tag, (System.Web.UI.Page)null, theme,
                    AvilysGlobal.GetThemeColor(theme), avilysManager.AvilysUserSettings.MaximizeOverMainMenu, AvilysModuleStartupMode.Normal);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBoxAvilys.Show(Msg_NoPrivilege, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBoxAvilys.Show(ex.Message, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Modules and menu

        /// <summary>
        /// Runs after each login: loads the modules for the logged-in user and shows their buttons.
        /// </summary>
        private void ShowModules()
        {
            // The previous user's modules are unloaded first, so only the new user's modules
            // remain.
            avilysManager.ModuleHost.UnLoadModules();
            avilysManager.ModuleHost.LoadModules(avilysManager.User);
            try
            {
                theme = avilysManager.GetUserPreferredTheme();
            }
            catch
            {
                // Any failure to read the preferred theme falls back to the enum's default value.
                theme = default(AvilysTheme);
            }
            ApplyTexts();
            BuildModuleButtons();
        }

        private void ApplyTexts()
        {
            miMain.Text = Menu_Main;
            miModuleManager.Text = Menu_ModuleManager;
            miLanguage.Text = Menu_Language;
            miTheme.Text = Menu_Theme;
            miLogOut.Text = Menu_LogOut;
            miExit.Text = Menu_Exit;
            BuildLanguageMenu();
            BuildThemeMenu();
        }

        private void BuildLanguageMenu()
        {
            miLanguage.DropDownItems.Clear();
            foreach (string language in avilysManager.MultiLanguage.AvailableLanguages)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(language);
                item.Tag = language;
                item.Checked = language == avilysManager.MultiLanguage.SelectedLanguage;
                item.Click += new EventHandler(miLanguageItem_Click);
                miLanguage.DropDownItems.Add(item);
            }
        }

        private void BuildThemeMenu()
        {
            miTheme.DropDownItems.Clear();
            // Enum.GetValues returns one entry per name, so aliases sharing a value would
            // otherwise add duplicate menu items.
            foreach (AvilysTheme value in Enum.GetValues(typeof(AvilysTheme)).Cast<AvilysTheme>().Distinct())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(value.ToString());
                item.Tag = value;
                item.Checked = value == theme;
                item.Click += new EventHandler(miThemeItem_Click);
                miTheme.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// One tab per tab name, one group per bar name on it, one button per module, in the order
        /// the host sorted the modules (tab, bar, container, button index). Texts are translated
        /// with the module's own translations, keyed by the placement names.
        /// </summary>
        private void BuildModuleButtons()
        {
            tcModules.SuspendLayout();
            tcModules.TabPages.Clear();
            Dictionary<string, FlowLayoutPanel> tabs = new Dictionary<string, FlowLayoutPanel>();
            Dictionary<string, FlowLayoutPanel> bars = new Dictionary<string, FlowLayoutPanel>();

            foreach (AvilysClientModule clientModule in avilysManager.ModuleHost.Modules)
            {
                IAvilysModule module = clientModule.Module as IAvilysModule;
                // A module without a button placement gets no button.
                if (module == null || module.Placement == null || module.Placement.ButtonPlacement == null)
                    continue;

                Type owner = module.GetType();
                IButtonPlacement buttonPlacement = module.Placement.ButtonPlacement;
                IBarPlacement barPlacement = buttonPlacement.ContainerPlacement.BarPlacement;
                ITabPlacement tabPlacement = barPlacement.TabPlacement;

                // A null tab name and an empty one share one tab.
                string tabKey = tabPlacement.TabName ?? "";
                FlowLayoutPanel tabPanel;
                if (!tabs.TryGetValue(tabKey, out tabPanel))
                {
                    TabPage page = new TabPage(TranslatePlacement(owner, tabPlacement.TabName, tabPlacement.TabText, Msg_GeneralTab));
                    tabPanel = new FlowLayoutPanel();
                    tabPanel.Dock = DockStyle.Fill;
                    tabPanel.AutoScroll = true;
                    page.Controls.Add(tabPanel);
                    tcModules.TabPages.Add(page);
                    tabs.Add(tabKey, tabPanel);
                }

                // The bar key includes the tab, so the same bar name on two tabs gives two groups,
                // e.g. "Sales/Docs" and "Stock/Docs".
                string barKey = tabKey + "/" + (barPlacement.BarName ?? "");
                FlowLayoutPanel barPanel;
                if (!bars.TryGetValue(barKey, out barPanel))
                {
                    GroupBox bar = new GroupBox();
                    bar.Text = TranslatePlacement(owner, barPlacement.BarName, barPlacement.BarText, "");
                    bar.AutoSize = true;
                    bar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    barPanel = new FlowLayoutPanel();
                    barPanel.Dock = DockStyle.Fill;
                    barPanel.AutoSize = true;
                    barPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    bar.Controls.Add(barPanel);
                    tabPanel.Controls.Add(bar);
                    bars.Add(barKey, barPanel);
                }

                Button button = new Button();
                button.Text = TranslatePlacement(owner, buttonPlacement.ButtonName, buttonPlacement.ButtonText, module.ModuleInfo.Title);
                button.Image = buttonPlacement.ButtonImage;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                // A fixed size is used only when both sides are positive. Otherwise the button
                // sizes itself, at least 90x70 with an image and 90x40 without.
                if (buttonPlacement.ButtonWidth > 0 && buttonPlacement.ButtonHeight > 0)
                {
                    button.Size = new Size(buttonPlacement.ButtonWidth, buttonPlacement.ButtonHeight);
                }
                else
                {
                    button.AutoSize = true;
                    button.MinimumSize = new Size(90, buttonPlacement.ButtonImage != null ? 70 : 40);
                }
                button.Tag = module.Id.ToString();
                button.Click += new EventHandler(ModuleButton_Click);
                // The tooltip is translated under ButtonName plus the _Tooltip suffix. Without a
                // name, the text is used untranslated.
                string tooltip = string.IsNullOrEmpty(buttonPlacement.ButtonName) ? buttonPlacement.ButtonToolTip :
                    avilysManager.MultiLanguage.Translate(owner, buttonPlacement.ButtonName + OblenexMultiLanguage._Tooltip, buttonPlacement.ButtonToolTip ?? "", false);
                if (!string.IsNullOrEmpty(tooltip))
                {
                    ttModules.SetToolTip(button, tooltip);
                }
                barPanel.Controls.Add(button);
            }
            tcModules.ResumeLayout();
        }

        private string TranslatePlacement(Type owner, string key, string text, string fallback)
        {
            string result = text;
            if (!string.IsNullOrEmpty(key))
            {
                result = avilysManager.MultiLanguage.Translate(owner, key, text ?? "", false);
            }
            // When both the translation and the text are empty, the fallback is used: "General"
            // for a tab, no caption for a bar, the module title for a button.
            return string.IsNullOrEmpty(result) ? fallback : result;
        }

        #endregion

        #region Last known good configuration

        private static string AppPath()
        {
            string result = Path.GetDirectoryName(Application.ExecutablePath);
            // The directory of a root path may already end with a separator, so one is added only
            // when missing.
            if (!result.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                result += Path.DirectorySeparatorChar;
            }
            return result;
        }

        /// <summary>
        /// Copies the program folder's *.exe and *.dll, Library\*.dll and Modules\*.dll into
        /// &lt;AppDataFolder&gt;\LastKnownGoodConfig\ (with Library\ and Modules\), replacing the copy
        /// kept before. The launcher restores the program from there.
        /// </summary>
        private void SaveLastKnownGoodConfig()
        {
            string appPath = AppPath();
            string target = Path.Combine(AvilysGlobal.AppDataFolder, _lastKnownGoodConfig);
            // GetFiles does not search subfolders, so Library and Modules are copied separately
            // below.
            CopyFiles(appPath, target, "*.exe");
            CopyFiles(appPath, target, "*.dll");
            CopyFiles(appPath + _libraryFolder, Path.Combine(target, _libraryFolder), "*.dll");
            CopyFiles(appPath + _moduleFolder, Path.Combine(target, _moduleFolder), "*.dll");
        }

        private static void CopyFiles(string fromPath, string toPath, string pattern)
        {
            Directory.CreateDirectory(toPath);
            // Old files of the pattern are deleted first, so files no longer in the program folder
            // do not remain in the copy. A missing source folder leaves the target without files
            // of that pattern. A three-letter pattern such as "*.dll" also matches longer
            // extensions that begin with it.
            foreach (string oldFile in Directory.GetFiles(toPath, pattern))
            {
                File.Delete(oldFile);
            }
            if (!Directory.Exists(fromPath))
                return;
            foreach (string file in Directory.GetFiles(fromPath, pattern))
            {
                File.Copy(file, Path.Combine(toPath, Path.GetFileName(file)), true);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.miMain = new System.Windows.Forms.ToolStripMenuItem();
            this.miModuleManager = new System.Windows.Forms.ToolStripMenuItem();
            this.miLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.miTheme = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.miLogOut = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tcModules = new System.Windows.Forms.TabControl();
            this.ttModules = new System.Windows.Forms.ToolTip(this.components);
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miMain});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(784, 24);
            this.menuMain.TabIndex = 0;
            // 
            // miMain
            // 
            this.miMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miModuleManager,
            this.miLanguage,
            this.miTheme,
            this.miSeparator,
            this.miLogOut,
            this.miExit});
            this.miMain.Name = "miMain";
            this.miMain.Text = "&Program";
            // 
            // miModuleManager
            // 
            this.miModuleManager.Name = "miModuleManager";
            this.miModuleManager.Text = "&Module manager...";
            this.miModuleManager.Click += new System.EventHandler(this.miModuleManager_Click);
            // 
            // miLanguage
            // 
            this.miLanguage.Name = "miLanguage";
            this.miLanguage.Text = "&Language";
            // 
            // miTheme
            // 
            this.miTheme.Name = "miTheme";
            this.miTheme.Text = "&Theme";
            // 
            // miSeparator
            // 
            this.miSeparator.Name = "miSeparator";
            // 
            // miLogOut
            // 
            this.miLogOut.Name = "miLogOut";
            this.miLogOut.Text = "Log &out";
            this.miLogOut.Click += new System.EventHandler(this.miLogOut_Click);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // tcModules
            // 
            this.tcModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcModules.Location = new System.Drawing.Point(0, 24);
            this.tcModules.Name = "tcModules";
            this.tcModules.Size = new System.Drawing.Size(784, 437);
            this.tcModules.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.tcModules);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Avilys";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
