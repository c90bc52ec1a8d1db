/*
 * Module settings that hide the multiple-instances flag from property grids and ignore any value
 * assigned to it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;

namespace Jalvorio.Oblenex.Module
{
    [System.ComponentModel.DefaultProperty("TextProp")]
    public class UserPrivilegesSettings : AvilysModuleUserSettings
    {
        [Browsable(false)]
        public override bool AllowMultipleInstances
        {
            get { return base.AllowMultipleInstances; }
            // Assignments are discarded, so reads keep returning the base class value.
            set { }
        }
    }
}
