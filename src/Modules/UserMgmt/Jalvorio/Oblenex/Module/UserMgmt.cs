/*
 * Registers the user management module with the host: InitModuleParams sets the bar, tab and
 * button that show the module, AddDbUpdateToModuleInfo adds the database updates of revisions 1
 * and 24, and Execute opens the form only after CanExecute allows it.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using System.Windows.Forms;

namespace Jalvorio.Oblenex.Module
{
    public partial class UserMgmt : AvilysModuleBase
    { 
		//Change these parameters as necessary
		protected override void InitModuleParams()
		{
		
			_containerIndex = 0; 
			_barName = "User Management"; 
			_barText = "User Management"; 
			_barIndex = 100; 

			_tabName = "UserMgmt"; 
			_tabText = "User Management"; 
			_tabIndex = int.MaxValue;

			_buttonName = "UserMgmt"; 
			_buttonText = "User Management"; 
			_buttonToolTip = "User Management"; 
			_buttonIndex = 0; 
			//Image width and height
			_buttonWidth = 80; 
			_buttonHeight = 74; 
			_buttonImageResourceName = "Jalvorio.Oblenex.Module.UserMgmt.Resources.UserMgmt.png"; 

			_containerName = "ModuleContainer"; 


			_guidStr = "FFa62f0a-1e68-4363-a23E-080a4f41211D"; 
			_company = "Jalvorio"; 
			_copyright = "Copyright Oblenex IT System. All rights reserved."; 
			_product = "Oblenex ERP Application"; 
			_trademark = "Jalvorio Oblenex"; 
		}
		private void AddDbUpdateToModuleInfo()
		{
            // The updates are added in revision order, the initial commands before the security
            // commands.
            moduleInfo.DbUpdate.Add((IAvilysDbUpdate)CreateDbUpdate());

            moduleInfo.DbUpdate.Add(DbUpdates2.DbUpdateFactory.CreateUpgradeDbUpdate());

        }

		/// <summary>
		/// Oblenex Execute method called when user clicks on the button.
		/// </summary>
		public override void Execute(IAvilysModuleExecParam moduleExecParam)
		{
            bool boolMainPrivError;

            // When CanExecute refuses, Execute returns before the form is built, so nothing is
            // shown.
            boolMainPrivError = !CanExecute(moduleExecParam);
            if (boolMainPrivError == true)
            {
                return;
            }

            // The global prefix is needed because inside this class the name UserMgmt would
            // resolve to the class itself rather than to the namespace of the form.
            ExecuteWithForm(moduleExecParam, new global::UserMgmt.UserMgmtForm(this),false);
		}

        /// <summary>
        /// Typed as object; callers must cast to IAvilysDbUpdate, as AddDbUpdateToModuleInfo
        /// does.
        /// </summary>
        internal static object CreateDbUpdate()
        {
            return DbUpdates2.DbUpdateFactory.CreateInitialDbUpdate();
        }
    }
}
