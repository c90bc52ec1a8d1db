/*
 * Holds general application settings for display and editing in a property grid: minimum password
 * length, outgoing mail server and sender, SMTP authentication and three logging switches. Each
 * property wraps a private field. Its attributes give a localized category, name and description,
 * a default value and a position in the grid. Setting AuthenticationRequired uses reflection to
 * rewrite the ReadOnlyAttribute objects of the account, password and SPA properties, so the grid
 * unlocks or locks them together. The constructor writes every default straight into the fields.
 */
using System.ComponentModel;
using System.Linq;

namespace Jalvorio.Oblenex.Common.Settings
{
    /// <summary>
    /// Properties are listed through OrderedPropertyGrid.PropertySorter. The PropertyOrder values
    /// below run from 10 to 110 in steps of ten, which leaves gaps for a new property to fit
    /// between two others. MinPassLength carries no PropertyOrder value.
    /// </summary>
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    public class AvilysGeneralSettings : AvilysSettingsBase
    {
        /// <summary>
        /// English category titles, each paired with a resource key in the LocalizedCategory
        /// attributes. They are protected so derived settings classes can place their own
        /// properties in the same groups.
        /// </summary>
        protected const string Cat_Security = "Security settings";
        protected const string Cat_SMTP_Settings = "Outgoing mail settings";
        protected const string Cat_SMTP_Auth_Settings = "Outgoing mail authentication settings";
        protected const string Cat_Logging = "Logging";

        /// <summary>
        /// The constructor starts this at 4, and its description says 0 means no limit. There is no
        /// DefaultValue attribute on this property, unlike the others.
        /// </summary>
        private int minPassLength;
        [LocalizedCategory("cat_AvilysGen_Security", Cat_Security)]
        [LocalizedDisplayName("name_AvilysGen_MinPassLength", "Minimum password length")]
        [LocalizedDescription("desc_AvilysGen_MinPassLength", "Password minimum length. '0' means no limitation.")]
        public int MinPassLength
        {
            get { return minPassLength; }
            set { minPassLength = value; }
        }

        private string smtpServer;
        /// <summary>
        /// Each DefaultValue here and below matches what the constructor assigns. This lets a
        /// property grid tell changed values from defaults and offer to reset them.
        /// </summary>
        [DefaultValue("")]
        [ReadOnly(false)]
        [LocalizedCategory("cat_AvilysGen_SMTPSettings", Cat_SMTP_Settings)]        
        [OrderedPropertyGrid.PropertyOrder(10)]
        [LocalizedDisplayName("name_AvilysGen_SMTPServer", "SMTP server address")]
        [LocalizedDescription("desc_AvilysGen_SMTPServer", "SMTP server address for outgoing mails")]
        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }

        /// <summary>
        /// 0 is the stored default. Nothing here checks the range, so any int is accepted.
        /// </summary>
        private int smtpPort;
        [DefaultValue(0)]
        [OrderedPropertyGrid.PropertyOrder(20)]
        [ReadOnly(false)]
        [LocalizedDisplayName("name_AvilysGen_SMTPPort", "SMTP port")]
        [LocalizedDescription("desc_AvilysGen_SMTPPort", "SMTP port for outgoing mails")]
        [LocalizedCategory("cat_AvilysGen_SMTPSettings", Cat_SMTP_Settings)]
        public int SmtpPort
        {
            get { return smtpPort; }
            set { smtpPort = value; }
        }

        private string smtpFromName;
        [DefaultValue("")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(30)]
        [LocalizedCategory("cat_AvilysGen_SMTPSettings", Cat_SMTP_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPFromName", "'From' name")]
        [LocalizedDescription("desc_AvilysGen_SMTPFromName", "SMTP 'From' name")]
        public string SmtpFromName
        {
            get { return smtpFromName; }
            set { smtpFromName = value; }
        }

        private string smtpFromAddress;
        [DefaultValue("")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(40)]
        [LocalizedCategory("cat_AvilysGen_SMTPSettings", Cat_SMTP_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPFromAddress", "'From' address")]
        [LocalizedDescription("desc_AvilysGen_SMTPFromAddress", "SMTP 'from' address")]
        public string SmtpFromAddress
        {
            get { return smtpFromAddress; }
            set { smtpFromAddress = value; }
        }

        #region SMTP authentication properties
        // .NET Framework keeps ReadOnlyAttribute's value in "isReadOnly", Mono in its auto-property's field.
        private static readonly string readOnlyFieldName = typeof(ReadOnlyAttribute).GetField("isReadOnly",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null ? "isReadOnly" : "<IsReadOnly>k__BackingField";
        /// <summary>
        /// Starts false, matching the ReadOnly(true) declared on the three authentication
        /// properties, which therefore start locked.
        /// </summary>
        private bool authenticationRequired = false;
        /// <summary>
        /// RefreshProperties.All makes the grid re-read every property after this one changes, so
        /// the read-only state written by the setter shows at once.
        /// </summary>
        [DefaultValue(false)]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [OrderedPropertyGrid.PropertyOrder(50)]
        [LocalizedCategory("cat_AvilysGen_SMTPSettings", Cat_SMTP_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPNeedsAuthentication", "Authentication required")]
        [LocalizedDescription("desc_AvilysGen_SMTPNeedsAuthentication", "SMTP server needs authentication")]
        public bool AuthenticationRequired
        {
            get { return authenticationRequired; }
            set
            {
                // The field is stored first because the three values below are computed from the
                // AuthenticationRequired getter. Storing it afterwards would apply the previous
                // value.
                authenticationRequired = value;

                #region "SMTP_AUTHENTICATION_PROPERTIES"
                // TypeDescriptor supplies the descriptors of the runtime type. Their attribute
                // objects belong to the type's metadata rather than to this object, so the new
                // lock state is seen for every instance of the type and lasts until the setter
                // runs again.
                PropertyDescriptor smtpAccountPropDesc = TypeDescriptor.GetProperties(GetType())["SmtpAccount"];
                ReadOnlyAttribute smtpAccountAtt = (ReadOnlyAttribute)smtpAccountPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                // ReadOnlyAttribute exposes IsReadOnly only through a getter, so its private field
                // is written by reflection. readOnlyFieldName holds that field's name and is
                // resolved once, when the class is initialised.
                System.Reflection.FieldInfo isReadOnlyUsernameProper = smtpAccountAtt.GetType().GetField(readOnlyFieldName,
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                // Stores the inverse of the flag. For example, setting AuthenticationRequired to
                // true writes false, so the account becomes editable; setting it to false writes
                // true and locks the account again.
                isReadOnlyUsernameProper.SetValue(smtpAccountAtt, !AuthenticationRequired);

                // Same step for the password property, using the same field name.
                PropertyDescriptor smtpPasswordPropDesc = TypeDescriptor.GetProperties(GetType())["SmtpPassword"];
                ReadOnlyAttribute smtpPasswordAtt = (ReadOnlyAttribute)smtpPasswordPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                System.Reflection.FieldInfo isReadOnlyPasswordProper = smtpPasswordAtt.GetType().GetField(readOnlyFieldName,
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                isReadOnlyPasswordProper.SetValue(smtpPasswordAtt, !AuthenticationRequired);

                // The three property names are plain strings. If one stops matching a property,
                // the collection indexer returns null and the following line throws.
                PropertyDescriptor useSPAuthPropDesc = TypeDescriptor.GetProperties(GetType())["UseSecurePassAuthentication"];
                ReadOnlyAttribute useSPAuthAtt = (ReadOnlyAttribute)useSPAuthPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                System.Reflection.FieldInfo isReadOnlyUseSPAuthProper = useSPAuthAtt.GetType().GetField(readOnlyFieldName,
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                isReadOnlyUseSPAuthProper.SetValue(useSPAuthAtt, !AuthenticationRequired);
                #endregion
            }
        }

        /// <summary>
        /// Locked at first by ReadOnly(true); only the AuthenticationRequired setter changes that.
        /// It sits in the authentication category, while AuthenticationRequired itself is grouped
        /// with the server settings.
        /// </summary>
        private string smtpAccount;
        [DefaultValue("")]
        [ReadOnly(true)]
        [OrderedPropertyGrid.PropertyOrder(60)]
        [LocalizedCategory("cat_AvilysGen_SMTPAuthSettings", Cat_SMTP_Auth_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPServerAccount", "SMTP account")]
        [LocalizedDescription("desc_AvilysGen_SMTPServerAccount", "SMTP server account")]
        public string SmtpAccount
        {
            get { return smtpAccount; }
            set { smtpAccount = value; }
        }

        private string smtpPassword;
        /// <summary>
        /// PasswordPropertyText(true) makes the grid show this value masked.
        /// </summary>
        [DefaultValue("")]
        [ReadOnly(true)]
        [OrderedPropertyGrid.PropertyOrder(70)]
        [PasswordPropertyText(true)]
        [LocalizedCategory("cat_AvilysGen_SMTPAuthSettings", Cat_SMTP_Auth_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPServerPassword", "SMTP password")]
        [LocalizedDescription("desc_AvilysGen_SMTPServerPassword", "SMTP server account's password")]
        public string SmtpPassword
        {
            get { return smtpPassword; }
            set { smtpPassword = value; }
        }

        private bool useSecurePassAuthentication = false;
        [DefaultValue(false)]
        [ReadOnly(true)]
        [OrderedPropertyGrid.PropertyOrder(80)]
        [LocalizedCategory("cat_AvilysGen_SMTPAuthSettings", Cat_SMTP_Auth_Settings)]
        [LocalizedDisplayName("name_AvilysGen_SMTPUseSPA", "Use SPA")]
        [LocalizedDescription("desc_AvilysGen_SMTPUseSPA", "Use Secure Password Authentication when connecting to the SMTP server")]
        public bool UseSecurePassAuthentication
        {
            get { return useSecurePassAuthentication; }
            set { useSecurePassAuthentication = value; }
        }
        #endregion

        /// <summary>
        /// The three logging switches default to true both in their DefaultValue attributes and in
        /// the constructor.
        /// </summary>
        private bool logApplicationLogin;
        [DefaultValue(true)]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(90)]
        [LocalizedCategory("cat_AvilysGen_Logging", Cat_Logging)]
        [LocalizedDisplayName("name_AvilysGen_LogApplicationLogin", "Log user log-ins")]
        [LocalizedDescription("desc_AvilysGen_LogApplicationLogin", "Log user log-ins to application")]
        public bool LogApplicationLogin
        {
            get { return logApplicationLogin; }
            set { logApplicationLogin = value; }
        }

        private bool logModuleStarts;
        [DefaultValue(true)]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(100)]
        [LocalizedCategory("cat_AvilysGen_Logging", Cat_Logging)]
        [LocalizedDisplayName("name_AvilysGen_LogModuleStarts", "Log module starts")]
        [LocalizedDescription("desc_AvilysGen_LogModuleStart", "Log module starts")]
        public bool LogModuleStarts
        {
            get { return logModuleStarts; }
            set { logModuleStarts = value; }
        }

        private bool logUserActionsInModules;
        [DefaultValue(true)]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(110)]
        [LocalizedCategory("cat_AvilysGen_Logging", Cat_Logging)]
        [LocalizedDisplayName("name_AvilysGen_LogActInMod", "Log user actions")]
        [LocalizedDescription("desc_AvilysGen_LogUserActionsInModules", "Log user actions is modules, like adding new records, editing or deleting old ones. This logging is implemented in every module separately, based on data importance.")]
        public bool LogUserActionsInModules
        {
            get { return logUserActionsInModules; }
            set { logUserActionsInModules = value; }
        }

        /// <summary>
        /// Defaults are assigned to the fields, not through the properties. As a result the
        /// AuthenticationRequired setter and its reflection do not run during construction, and the
        /// declared ReadOnly states stay as they are. Only MinPassLength goes through its setter,
        /// which just stores the value.
        /// </summary>
        public AvilysGeneralSettings()
        {
            //defaults
            MinPassLength = 4;

            #region SMTP properties
            smtpServer = string.Empty;
            smtpPort = 0;
            authenticationRequired = false;
            smtpAccount = string.Empty;
            smtpPassword = string.Empty;
            useSecurePassAuthentication = false;

            smtpFromName = string.Empty;
            smtpFromAddress = string.Empty;
            #endregion

            #region Log
            logApplicationLogin = true;
            logModuleStarts = true;
            logUserActionsInModules = true;
            #endregion

        }

    }
}
