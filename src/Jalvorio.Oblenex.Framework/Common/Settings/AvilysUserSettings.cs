using System.ComponentModel;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Settings
{
    /// <summary>
    /// Per-user settings for personalization of Avilys system
    /// </summary>
    [DefaultProperty("Windows Theme")]
    public class AvilysUserSettings : AvilysSettingsBase
    {
        /// <summary>
        /// Each field backs exactly one property whose accessors do nothing but read or write it.
        /// How the property appears in the grid comes only from that property's attributes.
        /// </summary>
        private AvilysTheme avilysTheme;
        private bool showWindowsInTaskbar;
        private bool minimizeToTray;
        private bool displayMdi;
        private bool maximizeMdiForms;
        private bool applyThemeToForms;
        private bool maximizeOverMainMenu;
        private bool maximizeAllOnLaunch;
        private bool confirmOnQuit;
        private int autoLogOutMinutes;
        private bool instantHelpAsTooltip;
        private string qatButtons;
        private bool highlightNewlyInstalledModules;
        private string moduleStoreUserName;
        private string moduleStorePassword;
        private bool fixedSizeButtons;

        /// <summary>
        /// Gets or sets theme of whole application
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(AvilysTheme), "Office2007Blue")]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDisplayName("name_AvilysUser_AppTheme", "Application theme")]
        [LocalizedDescription("desc_AvilysUser_AppTheme", "Application theme")]
        public AvilysTheme AvilysTheme
        {
            // The default here is the string "Office2007Blue", which the enum's type converter
            // turns into a value. Renaming that AvilysTheme member without changing the attribute
            // leaves the property with no resolvable default. Browsable(false) also keeps the
            // theme out of the grid, so it changes only from code.
            get
            {
                return avilysTheme;
            }
            set
            {
                avilysTheme = value;
            }
        }

        /// <summary>
        /// Gets or sets whether windows should be showed in Windows taskbar or not
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDisplayName("name_AvilysUser_ShowInTaskbar", "Show in taskbar")]
        [LocalizedDescription(
            "desc_AvilysUser_ShowInTaskbar", "Show windows in taskbar")]
        public bool ShowWindowsInTaskbar
        {
            get
            {
                return showWindowsInTaskbar;
            }
            set
            {
                showWindowsInTaskbar = value;
            }
        }

        /// <summary>
        /// Gets or sets whether application should be minimized to system tray or not
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDescription(
            "desc_AvilysUser_MinimizeToTray", 
            "When the application is minimized, hide it to the system tray.")]
        [LocalizedDisplayName("name_AvilysUser_MinimizeToTray", "Minimize to system tray.")]
        public bool MinimizeToTray
        {
            get
            {
                return minimizeToTray;
            }
            set
            {
                minimizeToTray = value;
            }
        }

        /// <summary>
        /// Gets or sets whether application should display forms in Multidocument Interface (MDI) or not
        /// </summary>
        [Browsable(false)]
        [LocalizedDescription("desc_AvilysUser_DisplayMDI", "Display forms in MDI style (Multiple Document Interface)")]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [DefaultValue(false)]
        [LocalizedDisplayName("name_AvilysUser_DisplayMDI", "MDI style")]
        public bool DisplayMDI
        {
            // Browsable(false) hides this from the property grid, so only code can change it.
            get
            {
                return displayMdi;
            }
            set
            {
                displayMdi = value;
            }
        }

        /// <summary>
        /// Gets or sets whether forms should be maximized when MDI is on or they should stay in original size.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDescription("desc_AvilysUser_MaximizeMDI", "Maximize forms when MDI is on (Multiple Document Interface)")]
        [LocalizedDisplayName("name_AvilysUser_MaximizeMDI", "Maximize MDI forms")]
        public bool MaximizeMDIForms
        {
            // Browsable(false) hides this from the property grid. It is described as taking effect
            // only together with DisplayMDI.
            get
            {
                return maximizeMdiForms;
            }
            set
            {
                maximizeMdiForms = value;
            }
        }

        /// <summary>
        /// Gets or sets whether forms should take their theme from 
        /// application level theme, or they can apply their own
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDescription("desc_AvilysUser_ApplyTheme", "Apply selected theme to all forms")]
        [LocalizedDisplayName("name_AvilysUser_ApplyTheme", "Apply theme to forms")]
        public bool ApplyThemeToForms
        {
            // Browsable(false) hides this from the property grid, so only code can change it.
            get
            {
                return applyThemeToForms;
            }
            set
            {
                applyThemeToForms = value;
            }
        }

        /// <summary>
        /// Gets or sets whether main menu will be overlaped with module forms
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDescription("desc_AvilysUser_MaximizeOverMainMenu", "Maximize modules over main menu")]
        [LocalizedDisplayName("name_AvilysUser_MaximizeOverMainMenu", "Maximize over main menu")]
        public bool MaximizeOverMainMenu
        {
            get
            {
                return maximizeOverMainMenu;
            }
            set
            {
                maximizeOverMainMenu = value;
            }
        }

        /// <summary>
        /// Gets or sets whether each module shuld be opened maximized or not, without
        /// regards to their individual settings
        /// </summary>
        [LocalizedDisplayName("name_AvilysUser_MaximizeAllOnLaunch", "Maximize modules on launch")]
        [LocalizedDescription(
            "desc_AvilysUser_MaximizeAllOnLaunch",
            "Maximize all modules when launching, indifferent of their individual settings")]
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [DefaultValue(false)]
        public bool MaximizeAllOnLaunch
        {
            get
            {
                return maximizeAllOnLaunch;
            }
            set
            {
                maximizeAllOnLaunch = value;
            }
        }

        /// <summary>
        /// Gets or sets whether fixed size buttons are used in menus or not
        /// </summary>
        [LocalizedCategory("cat_AvilysUser_Appearance", "Appearance")]
        [LocalizedDescription(
            "desc_AvilysUser_FixedSizeButtons",
            "Use fixed size buttons in menus")]
        [LocalizedDisplayName("name_AvilysUser_FixedSizeButtons", "Fixed sized buttons")]
        [DefaultValue(false)]
        public bool FixedSizeButtons
        {
            get
            {
                return fixedSizeButtons;
            }
            set
            {
                fixedSizeButtons = value;
            }
        }

        /// <summary>
        /// Gets or sets whether system should display confirmation on Quit or not
        /// </summary>
        [LocalizedCategory("cat_AvilysUser_General", "General")]
        [DefaultValue(true)]
        [LocalizedDescription(
            "desc_AvilysUser_ConfirmOnQuit", 
            "Ask for confirmation on quit")]
        [LocalizedDisplayName("name_AvilysUser_ConfirmOnQuit", "Confirm on quit")]
        public bool ConfirmOnQuit
        {
            get
            {
                return confirmOnQuit;
            }
            set
            {
                confirmOnQuit = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of minutes after system should automatically log out
        /// the user due to inactivity. 
        /// </summary>
        [LocalizedDescription(
            "desc_AvilysUser_AutoLogOutMinutes", 
            "Inactivity minutes after system should automatically log you out. " + 
            "Set it to 0 to disable automatic logging out function. Default value is 5.")]
        [LocalizedCategory("cat_AvilysUser_General", "General")]
        [DefaultValue(5)]
        [LocalizedDisplayName("name_AvilysUser_AutoLogOutMinutes", "Automatic log-out minutes")]
        public int AutoLogOutMinutes
        {
            get
            {
                return autoLogOutMinutes;
            }
            // Any int is stored as given, with no range check. The description tells users that 0
            // switches automatic log-out off, so code reading this value has to treat 0 that way.
            set
            {
                autoLogOutMinutes = value;
            }
        }

        /// <summary>
        /// Gets or sets whether system should display Instant Help messages as tooltips
        /// </summary>
        [LocalizedCategory("cat_AvilysUser_General", "General")]
        [DefaultValue(true)]
        [LocalizedDescription(
            "desc_AvilysUser_InstantHelpAsTooltip",
            "If checked then shows instant help on controls as a tooltip, right next to the cursor. " +
            "Otherwise instant help is displayed in a standard place on every form.")]
        [LocalizedDisplayName("name_AvilysUser_InstantHelpAsTooltip", "Instant help as tooltip")]
        public bool InstantHelpAsTooltip
        {
            get
            {
                return instantHelpAsTooltip;
            }
            set
            {
                instantHelpAsTooltip = value;
            }
        }

        /// <summary>
        /// Gets or sets button ids that are put on the Quick Access toolbar
        /// </summary>
        [Category("General")]
        [DefaultValue("")]
        [Browsable(false)]
        [Description("List of button names to show on Quick Access toolbar")]
        public string QuickAccessToolbarButtons
        {
            // Browsable(false) hides this from the grid. Unlike the others, it uses the plain
            // Category and Description attributes with no localization keys.
            get
            {
                return qatButtons;
            }
            set
            {
                qatButtons = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the application should highlight newly installed modules
        /// in the menu.
        /// </summary>
        [Browsable(true)]
        [LocalizedDescription(
            "desc_AvilysUser_HighlightNewModules",
            "Uncheck if you don't want newly installed modules to be highlighted in the menu.")]
        [DefaultValue(true)]
        [LocalizedCategory("cat_AvilysUser_General", "General")]
        [Description]
        [LocalizedDisplayName("name_AvilysUser_HighlightNewModules", "Highlight new modules")]
        public bool HighlightNewlyInstalledModules
        {
            // This property carries both LocalizedDescription and a Description attribute with no
            // argument.
            get
            {
                return highlightNewlyInstalledModules;
            }
            set
            {
                highlightNewlyInstalledModules = value;
            }
        }

        /// <summary>
        /// Gets or sets user name to access module store
        /// </summary>
        [LocalizedDescription("desc_AvilysUser_ModuleStoreUser", "User name to access module store")]
        [DefaultValue("")]
        [Browsable(true)]
        [LocalizedCategory("cat_AvilysUser_ModuleStore", "ModuleStore")]
        [LocalizedDisplayName("name_AvilysUser_ModuleStoreUser", "ModuleStore user")]
        public string ModuleStoreUserName
        {
            get
            {
                return moduleStoreUserName;
            }
            set
            {
                moduleStoreUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the password to access the module store
        /// </summary>
        [Browsable(true)]
        [LocalizedDisplayName("name_AvilysUser_ModuleStorePass", "ModuleStore password")]
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        [LocalizedCategory("cat_AvilysUser_ModuleStore", "ModuleStore")]
        [LocalizedDescription("desc_AvilysUser_ModuleStorePass", "Password to access module store")]
        public string ModuleStorePassword
        {
            get
            {
                return moduleStorePassword;
            }
            // PasswordPropertyText only masks the text as the property grid shows it. The getter
            // returns the stored string as it is.
            set
            {
                moduleStorePassword = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvilysUserSettings"/> class.
        /// </summary>
        public AvilysUserSettings()
        {
            // Keep these starting values in step with the DefaultValue attributes. The property
            // grid shows a value that differs from its DefaultValue as changed, and Reset writes
            // the attribute value back.
            avilysTheme = AvilysTheme.Office2007Blue;
            // The minimizeToTray, maximizeMdiForms and fixedSizeButtons fields are not assigned
            // here, so they start as false, which is what their DefaultValue(false) expects.
            showWindowsInTaskbar = false;
            displayMdi = false;
            applyThemeToForms = true;
            maximizeOverMainMenu = false;
            maximizeAllOnLaunch = false;
            confirmOnQuit = true;
            // Three places say 5: this line, DefaultValue(5) and the "Default value is 5" text in
            // the description. Change all three together.
            autoLogOutMinutes = 5;
            // Both true defaults here, together with confirmOnQuit, match the DefaultValue(true)
            // attributes on their properties.
            instantHelpAsTooltip = true;
            // This starts as an empty string rather than null, but the setter stores whatever it
            // is given, null included.
            qatButtons = string.Empty;
            highlightNewlyInstalledModules = true;
            // Both module store fields start empty, and their setters accept null like any other
            // value.
            moduleStoreUserName = string.Empty;
            moduleStorePassword = string.Empty;
        }
    }
}
