/*
 * Defines the group privileges module, which places a toolbar button for adding or removing user
 * groups and opens the group privileges form when run. InitModuleParams fills the identity,
 * button, bar and tab fields inherited from the base class. Execute stops early when CanExecute
 * refuses and otherwise shows the form with this module passed in.
 */
namespace GroupPrivileges2
{
	using System.Windows.Forms;

	using Jalvorio.Oblenex.Module;
	using Jalvorio.Oblenex.Common.Interfaces;

	using GroupPrivileges;

	using DbUpdates;

	internal class GroupPrivilegesModule : AvilysModuleBase, IAvilysModule
	{
		protected override void InitModuleParams()
		{
			_guidStr = "7506C45F-CEDD-4559-8FBA-37B0514B9D3B";
			_company = "JalvoRio";
			_copyright = "Copyright (c) 2008 - JalvoRio";
			_product = "GroupPrivileges";
			_trademark = "JalvoRio";
			_buttonName = "GroupPriviledges";
			_buttonText = "Brugergrupper";
			_buttonToolTip = "Tilf\u00F8j eller fjern grupper fra brugerprofiler";
			_buttonIndex = 200;
			_buttonWidth = 80;
			_buttonHeight = 74;
			_buttonImageResourceName = "button_groups.jpg";
			_containerName = "%MENUBARNAME%";
			_containerIndex = 0;
			_barName = "%MENUBARNAME%";
			_barText = "Toolbar";
			_barIndex = 100;
			_tabName = "MiscTabPage";
			_tabText = "Varia";
			_tabIndex = int.MaxValue;
		}

		private void Init()
		{
			// Adds the update from DbUpdateFactory to moduleInfo's update list, so the revision-1
			// script belongs to this module.
			moduleInfo.DbUpdate.Add(DbUpdateFactory.BuildDbUpdate());
		}

		public override void Execute(IAvilysModuleExecParam e)
		{
			if (!this.CanExecute(e))
			{
				return;
			}
			this.ExecuteWithForm(e, new GroupPrivilegesForm(this), false);
		}
	}
}
