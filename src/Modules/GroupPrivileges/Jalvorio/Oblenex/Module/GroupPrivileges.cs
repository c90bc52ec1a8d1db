/*
 * Defines the GroupPrivileges module and its user settings. InitModuleParams fills inherited
 * fields naming the module's group, bar, button and tab. setupDbChanges adds the update from
 * DbUpdateBuilder to moduleInfo. Execute opens GroupPrivilegesForm only after CanExecute allows
 * it. The settings class hides AllowMultipleInstances and ignores writes to it.
 */
using System;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Settings;
using System.ComponentModel;
using System.Drawing.Design;

namespace Jalvorio.Oblenex.Module
{
    public partial class GroupPrivileges : AvilysModuleBase
    {
        /// <summary>
        /// Only assigns fixed values to protected base-class fields; nothing here is computed or
        /// checked.
        /// </summary>
        protected override void InitModuleParams()
        {
            #region Module info section
            this._guidStr = "87C9FC09-E767-4293-85E3-E32004E79458";
            this._company = "ERP Systems as http://www.erposys.com";
            this._copyright = "Copyright © ERP Systems as 2013";
            this._product = "Avilys";
            this._trademark = "Avilys is a trademark of ERP Systems as";
            #endregion

            #region Module group info section. Information about UI group where this module is located.
            this._containerName = "GroupAdministration";
            this._containerIndex = 0;
            this._barName = "PrivilegeBar";
            this._barText = "Oversikt";
            this._barIndex = 100;
            #endregion

            #region Module button info section. Information about the button that UI shows
            this._buttonName = "GroupPrivilegesButton";
            this._buttonText = "Avdelingsrettigheter";
            this._buttonToolTip = "Avdelingsrettigheter";
            this._buttonIndex = 200;
            this._buttonWidth = 80;
            this._buttonHeight = 74;
            this._buttonImageResourceName = "GroupPrivileges_96x71";
            #endregion
        
            #region Module tab info section. Information about the tab that UI shows when button on this module is clicked
            // Int32.MaxValue is the largest value an int can hold, so no other tab index can be
            // greater than this one.
            this._tabIndex = Int32.MaxValue;
            this._tabName = "GroupPrivilegesTab";
            this._tabText = "Avdelingsrettigheter";
            #endregion
        }

        /// <summary>
        /// Registers the revision-based database update; the constructor calls it.
        /// </summary>
        private void setupDbChanges()
        {
            // GetDbObject builds a new object on every call, so each call here adds one more entry
            // to moduleInfo.DbUpdate.
            moduleInfo.DbUpdate.Add(DbUpdates.DbUpdateBuilder.GetDbObject());
        }

        public override void Execute(Common.Interfaces.IAvilysModuleExecParam moduleExecParam)
        {
            // When CanExecute returns false, no form is created.
            if (!CanExecute(moduleExecParam))
                return;
            // Passing this gives the form a reference back to the module instance that opened it.
            ExecuteWithForm(moduleExecParam, new global::GroupPrivileges.GroupPrivilegesForm(this), false);
        }
    }

    [DefaultProperty("TextProp")]
    public class GroupPrivilegesSettings : AvilysModuleUserSettings
    {
        /// <summary>
        /// Browsable(false) keeps this property out of property grids such as the PropertyGrid
        /// control.
        /// </summary>
        [Browsable(false)]
        public override bool AllowMultipleInstances
        {
            get { return base.AllowMultipleInstances; }
            // The assigned value is discarded, so reads always return the base class value.
            set { /* Do nothing about this */ }
        }
    }
}
