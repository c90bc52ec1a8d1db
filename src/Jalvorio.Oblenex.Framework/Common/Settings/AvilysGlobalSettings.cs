/*
 * Holds global settings for a property grid: outgoing mail server and sender, SMTP authentication
 * and a database maintenance flag. The properties use plain Category and Description attributes
 * with fixed English text. Field initializers supply the defaults, so the constructor does
 * nothing. Setting AuthenticationRequired writes through reflection into the ReadOnlyAttribute
 * objects of the account, password and SPA properties, unlocking them when authentication is
 * required and locking them otherwise.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Jalvorio.Oblenex.Common.Settings
{
    /// <summary>
    /// Properties are listed through OrderedPropertyGrid.PropertySorter, using the PropertyOrder
    /// values 10 to 90 in steps of ten.
    /// </summary>
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    public class AvilysGlobalSettings : AvilysSettingsBase
    {
        /// <summary>
        /// These constants repeat text that is written literally in the Category attributes below.
        /// The attributes do not reference them, so editing a constant moves no property to another
        /// group.
        /// </summary>
        protected const string Cat_SMTP_Settings = "Outgoing mail settings";
        protected const string Cat_SMTP_Auth_Settings = "Outgoing mail authentication settings";
        protected const string Cat_DB_Maintenance = "Database maintenance";
        protected const string Cat_Automatic_Messages = "Automatic messages";

        #region General
        /// <summary>
        /// Each field initializer matches the DefaultValue attribute on its property: an empty
        /// string here, and 0 for the port.
        /// </summary>
        private string smtpServer = String.Empty;
        [Category("Outgoing mail settings")]
        [Description("SMTP server address for outgoing mails")]
        [DefaultValue("")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(10)]
        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }

        private int smtpPort = 0;
        [DefaultValue(0)]
        [Description("SMTP port for outgoing mails")]
        [Category("Outgoing mail settings")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(20)]
        public int SmtpPort
        {
            get { return smtpPort; }
            set { smtpPort = value; }
        }

        private string smtpFromName = String.Empty;
        [Category("Outgoing mail settings")]
        [Description("SMTP from name")]
        [DefaultValue("")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(30)]
        public string SmtpFromName
        {
            get { return smtpFromName; }
            set { smtpFromName = value; }
        }

        private string smtpFromAddress = String.Empty;
        [Category("Outgoing mail settings")]
        [Description("SMTP from address")]
        [DefaultValue("")]
        [ReadOnly(false)]
        [OrderedPropertyGrid.PropertyOrder(40)]
        public string SmtpFromAddress
        {
            get { return smtpFromAddress; }
            set { smtpFromAddress = value; }
        }

        #region SMTP authentication properties
        private bool authenticationRequired = false;
        /// <summary>
        /// Grouped under the server category, while the three properties it controls sit under the
        /// authentication category. RefreshProperties.All has the grid re-read them all once this
        /// value changes.
        /// </summary>
        [Category("Outgoing mail settings")]
        [Description("SMTP server needs authentication")]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [OrderedPropertyGrid.PropertyOrder(50)]
        public bool AuthenticationRequired
        {
            get { return authenticationRequired; }
            set
            {
                // Assigned before the steps below read AuthenticationRequired back, so they see
                // the new value rather than the old one.
                authenticationRequired = value;

                #region "SMTP_AUTHENTICATION_PROPERTIES"
                // The descriptors and their attributes come from the type, not from this object,
                // so the lock state changes for every instance of it.
                PropertyDescriptor smtpAccountPropDesc = TypeDescriptor.GetProperties(GetType())["SmtpAccount"];
                ReadOnlyAttribute smtpAccountAtt = (ReadOnlyAttribute)smtpAccountPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                // ReadOnlyAttribute exposes IsReadOnly only through a getter, so its private field
                // "isReadOnly" is set by reflection.
                System.Reflection.FieldInfo isReadOnlyUsernameProper = smtpAccountAtt.GetType().GetField("isReadOnly",
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                // Inverted on purpose. AuthenticationRequired true stores false, making the
                // account editable; false stores true and locks it again.
                isReadOnlyUsernameProper.SetValue(smtpAccountAtt, !AuthenticationRequired);

                PropertyDescriptor smtpPasswordPropDesc = TypeDescriptor.GetProperties(GetType())["SmtpPassword"];
                ReadOnlyAttribute smtpPasswordAtt = (ReadOnlyAttribute)smtpPasswordPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                System.Reflection.FieldInfo isReadOnlyPasswordProper = smtpPasswordAtt.GetType().GetField("isReadOnly",
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                isReadOnlyPasswordProper.SetValue(smtpPasswordAtt, !AuthenticationRequired);

                // The property names are plain strings. If one no longer matches a property, the
                // indexer yields null and the next line throws.
                PropertyDescriptor useSPAuthPropDesc = TypeDescriptor.GetProperties(GetType())["UseSecurePassAuthentication"];
                ReadOnlyAttribute useSPAuthAtt = (ReadOnlyAttribute)useSPAuthPropDesc.Attributes[typeof(ReadOnlyAttribute)];
                System.Reflection.FieldInfo isReadOnlyUseSPAuthProper = useSPAuthAtt.GetType().GetField("isReadOnly",
                                                System.Reflection.BindingFlags.NonPublic |
                                                System.Reflection.BindingFlags.Instance);
                isReadOnlyUseSPAuthProper.SetValue(useSPAuthAtt, !AuthenticationRequired);
                #endregion
            }
        }

        /// <summary>
        /// Locked by ReadOnly(true) until AuthenticationRequired is set to true.
        /// </summary>
        private string smtpAccount = String.Empty;
        [Category("Outgoing mail authentication settings")]
        [Description("SMTP server account")]
        [DefaultValue("")]
        [ReadOnly(true)]
        [OrderedPropertyGrid.PropertyOrder(60)]
        public string SmtpAccount
        {
            get { return smtpAccount; }
            set { smtpAccount = value; }
        }

        private string smtpPassword = String.Empty;
        /// <summary>
        /// PasswordPropertyText(true) makes the grid show this value masked.
        /// </summary>
        [Category("Outgoing mail authentication settings")]
        [Description("SMTP server account's password")]
        [DefaultValue("")]
        [ReadOnly(true)]
        [PasswordPropertyText(true)]
        [OrderedPropertyGrid.PropertyOrder(70)]
        public string SmtpPassword
        {
            get { return smtpPassword; }
            set { smtpPassword = value; }
        }

        private bool useSecurePassAuthentication = false;
        [Category("Outgoing mail authentication settings")]
        [Description("Use Secure Password Authentication")]
        [DefaultValue(false)]
        [ReadOnly(true)]
        [OrderedPropertyGrid.PropertyOrder(80)]
        public bool UseSecurePassAuthentication
        {
            get { return useSecurePassAuthentication; }
            set { useSecurePassAuthentication = value; }
        }
        #endregion

        #region DB maintenance
        /// <summary>
        /// Defaults to false, both from the initializer and from DefaultValue. It comes last in the
        /// grid order, at 90.
        /// </summary>
        private bool dbUnderMaintenance = false;
        [Category("Database maintenance")]
        [OrderedPropertyGrid.PropertyOrder(90)]
        [ReadOnly(false)]
        [Description("If set to true no user can log-in to the database.")]
        [DefaultValue(false)]
        public bool DbUnderMaintenance
        {
            get { return dbUnderMaintenance; }
            set { dbUnderMaintenance = value; }
        }
        #endregion

        #region Automatic messages
        private string reg_NewCompany_Subject = string.Empty;

        private string reg_NewCompany_Email = string.Empty;

        private string pw_Reminder_Subject = string.Empty;

        private string pw_Reminder_Email = string.Empty;

        private string pw_Change_Email = string.Empty;

        private string msg_PurchaseConfirmationEmailMessage = string.Empty;

        private string pw_Change_Subject = string.Empty;
        #endregion
        #endregion

        /// <summary>
        /// Empty because the field initializers already set every default.
        /// </summary>
        public AvilysGlobalSettings()
        {
        }

    }
}
