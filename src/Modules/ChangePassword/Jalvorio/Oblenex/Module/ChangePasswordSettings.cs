/*
 * Settings that fix AllowMultipleInstances and MaximizeOnLaunch at false: the constructor sets
 * them on the base, and the overrides hide both from property grids and ignore writes.
 */
using System.Reflection;
using Microsoft.Win32;
using Jalvorio.Oblenex.Common.Interfaces;
using System.ComponentModel;

namespace Jalvorio.Oblenex.Module
{
    [DefaultPropertyAttribute("TextProp")]
    public class ChangePasswordSettings : global::Jalvorio.Oblenex.Common.Settings.AvilysModuleUserSettings
    {
        [Browsable(false)]
        public override bool AllowMultipleInstances
        {
            get
            {
                return base.AllowMultipleInstances;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public override bool MaximizeOnLaunch
        {
            get
            {
                return base.MaximizeOnLaunch;
            }
            set
            {
            }
        }

        public ChangePasswordSettings()
        {
            // Must go through base, because assigning through the overrides would hit their empty
            // setters and change nothing.
            base.AllowMultipleInstances = false;
            base.MaximizeOnLaunch = false;
        }
    }
}
