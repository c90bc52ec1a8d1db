/*
 * Holds per-user settings for a module: auto-start, multiple instances, maximizing on launch, a
 * hidden first-use flag and a Disabled switch. Each property is virtual and wraps a private field
 * whose initializer gives its default. Setting Disabled walks every property of the runtime type
 * and writes through reflection into its ReadOnlyAttribute. This locks all the other properties
 * while the module is disabled and unlocks them otherwise.
 */
using System.ComponentModel;
using System.Reflection;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Settings
{
    public class AvilysModuleUserSettings : AvilysSettingsBase
    {
        private bool autoStart = false;

        [LocalizedDisplayName("name_ModuleBase_AutoStart", "Auto-start module")]
        [DefaultValue(false)]
        [LocalizedDescription("desc_ModuleBase_AutoStart", "Automatically starts with the application if checked")]
        [LocalizedCategory("cat_ModuleBase_General", "General settings")]
        [ReadOnly(false)]
        public virtual bool AutoStart
        {
            get { return autoStart; }
            set
            {
                autoStart = value;
            }
        }

        private bool allowMultipleInstances = false;
        [LocalizedDescription("desc_ModuleBase_AllowMultipleInstances", "Allows multiple instances of the module if checked")]
        [LocalizedCategory("cat_ModuleBase_General", "General settings")]
        [DefaultValue(false)]
        [LocalizedDisplayName("name_ModuleBase_AllowMultipleInstances", "Multiple instances")]
        [ReadOnly(false)]
        public virtual bool AllowMultipleInstances
        {
            get { return allowMultipleInstances; }
            set
            {
                allowMultipleInstances = value;
            }
        }

        private bool maximizeOnLaunch = false;
        [DefaultValue(false)]
        [LocalizedDisplayName("name_ModuleBase_MaximizeOnLaunch", "Maximize on launch")]
        [ReadOnly(false)]
        [LocalizedCategory("cat_ModuleBase_General", "General settings")]
        [LocalizedDescription("desc_ModuleBase_MaximizeOnLaunch", "Maximize module form on launch if checked")]
        public virtual bool MaximizeOnLaunch
        {
            get { return maximizeOnLaunch; }
            set { maximizeOnLaunch = value; }
        }

        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid. It starts true, the only
        /// default in this class that is not false.
        /// </summary>
        private bool isNewModule = true;
        [Category("General")]
        [Description("This is only used to show that module has never been used, so it's button needs to be highlighted, if highlighting is on. On first use it is set to false")]
        [DefaultValue(true)]
        [Browsable(false)]
        [ReadOnly(false)]
        public virtual bool IsNewModule
        {
            get { return isNewModule; }
            set { isNewModule = value; }
        }

        private bool disabled = false;
        [DefaultValue(false)]
        [LocalizedDisplayName("name_ModuleBase_Disabled", "Disabled")]
        [ReadOnly(false)]
        [LocalizedCategory("cat_ModuleBase_General", "General settings")]
        [RefreshProperties(RefreshProperties.All)]
        [LocalizedDescription("desc_ModuleBase_Disabled", "Disabled modules are not loaded at all, just like they would not exist for the current user. This makes startup's performance better. Application must be re-started so that this setting would take effect.")]
        public virtual bool Disabled
        {
            get { return disabled; }
            set
            {
                // Stored first because the loop reads the field to decide each property's lock.
                disabled = value;
                //enable/disable all other settings that user doesn't have access to
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(GetType());
                // GetType() includes properties added by derived classes, so their ReadOnly state
                // is rewritten here too.
                foreach (PropertyDescriptor pd in pdc)
                {
                    // The attribute objects belong to the type's descriptors, not to this object,
                    // so each lock applies to every instance of the type.
                    ReadOnlyAttribute att = (ReadOnlyAttribute)pd.Attributes[typeof(ReadOnlyAttribute)];
                    FieldInfo f = att.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Disabled itself always stays editable so it can be switched back. For
                    // example, Disabled = true locks AutoStart, AllowMultipleInstances and
                    // MaximizeOnLaunch, while false unlocks every property, including any declared
                    // ReadOnly(true).
                    f.SetValue(att, disabled && pd.Name != "Disabled");
                }
            }
        }

        /// <summary>
        /// Empty because the field initializers set every default.
        /// </summary>
        public AvilysModuleUserSettings()
        {
        }
    }
}
