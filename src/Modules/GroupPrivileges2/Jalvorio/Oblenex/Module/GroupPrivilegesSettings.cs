/*
 * Holds the user settings for the group privileges module. It keeps the base
 * AllowMultipleInstances behaviour unchanged but hides that property from property-grid browsing.
 */
namespace Jalvorio.Oblenex.Module
{
	using System.Windows.Forms;
	using System.ComponentModel;

	using Jalvorio.Oblenex.Common.Settings;

	[DefaultProperty("TextProp")]
	public class GroupPrivilegesSettings : AvilysModuleUserSettings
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
				base.AllowMultipleInstances = value;
			}
		}
	}
}
