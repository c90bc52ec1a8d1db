using System;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using UserPrivileges;
using DbUpdates3;

public partial class UserPrivilegesModule : AvilysModuleBase
{
    public UserPrivilegesModule()
    {
        moduleUserSettings = new UserPrivilegesSettings();

        // Registers the database update that stores the commands of the privileges form.
        s_create_db_scripts();

        InitModuleInfo(this);

        moduleInfo.Developers.Add(new Jalvorio.Oblenex.Common.Types.Developer("John Sample", "property of Sample Software Co.", "www.samplesoft.example"));
        moduleInfo.Developers.Add(new Jalvorio.Oblenex.Common.Types.Developer("Jane Sample", "jane.sample@samplesoft.example", "http://blog.samplesoft.example"));
    }


    void s_create_db_scripts()
    {
        moduleInfo.DbUpdate.Add(DbUpdateFactory.CreateDbUpdate());
    }

    protected override void InitModuleParams()
    {
        #region Set Some Identification attributes
        #region Set a visual button in a container control
        _buttonImageResourceName = "UserMgmt.Resources.User-32.png";
        _containerName = "SYSMGMT_PANEL";
        _containerIndex = 0;
        #endregion
        #region Or Add to a New Bar to a container
        // Always true, so the bar and tab below are always set up alongside the panel button.
        bool modded = true;
        if (modded)
        {
            _barName = "SYSTEM_MANAGEMENT_BAR";
            _barText = "System Management";
            _barIndex = 100;

            _tabName = "USER_PRIVILEGES_TAB";
            _tabText = "User Privileges";
        }
        #endregion
        // The largest possible index, so this tab sorts after any tab with a smaller index.
        _tabIndex = Int32.MaxValue;
        #endregion

        #region Module Information.
        _guidStr = "7cd4403b-2555-4c7a-b1b6-86b56f919562";
        _company = "Sample Software Co.";
        _copyright = "© 2006 - 2011 All rights reserved Sample Software Co.";
        _product = "User Privileges";
        _trademark = "www.samplesoft.example";
        #endregion

        #region Button Related Attributes
        _buttonName = "USER_PRIVILEGES_FORM";
        _buttonText = "User Privileges";
        _buttonToolTip = "Manage Privileges for users to show/hide menus and buttons";
        _buttonIndex = 100;

        _buttonWidth = 80;
        _buttonHeight = 74;
        #endregion
    }

    public override void Execute(IAvilysModuleExecParam e)
    {
        // When CanExecute rejects the call, no form is created or shown.
        if (!CanExecute(e)) return;

        ExecuteWithForm(e, new UserPrivilegesForm(this), false);
    }
}
