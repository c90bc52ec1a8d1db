/*
 * Defines a change-password module that fills its identity, button, bar and tab parameters from
 * numbered resource strings. When executed, it opens the change-password form only if CanExecute
 * accepts the parameters. A private helper adds the update built by DbUpdateFactory to
 * moduleInfo's DbUpdate list.
 */
using System;
using System.Text;
using Jalvorio.Oblenex.Common.Interfaces;
using System.Windows.Forms;

namespace Jalvorio.Oblenex.Module
{
    public class ChangePassword : AvilysModuleBase
    {
        protected override void InitModuleParams()
        {
            _guidStr = ResourceLookup.ResourceStrings.GetString(72);
            _company = ResourceLookup.ResourceStrings.GetString(148);

            _copyright = ResourceLookup.ResourceStrings.GetString(162);
            _product = ResourceLookup.ResourceStrings.GetString(220);
            _trademark = ResourceLookup.ResourceStrings.GetString(268);

            _buttonName = ResourceLookup.ResourceStrings.GetString(334);
            _buttonText = ResourceLookup.ResourceStrings.GetString(372);
            _buttonToolTip = ResourceLookup.ResourceStrings.GetString(392);
            // Button order and size are fixed numbers rather than resource lookups.
            _buttonIndex = 300;
            _buttonWidth = 80;
            _buttonHeight = 74;
            _buttonImageResourceName = ResourceLookup.ResourceStrings.GetString(432);
            _containerName = ResourceLookup.ResourceStrings.GetString(484);
            _containerIndex = 0;

            _barName = ResourceLookup.ResourceStrings.GetString(510);
            _barText = ResourceLookup.ResourceStrings.GetString(530);
            _barIndex = 100;

            _tabName = ResourceLookup.ResourceStrings.GetString(590);
            _tabText = ResourceLookup.ResourceStrings.GetString(624);
            // Gives the tab the largest index an int can hold.
            _tabIndex = Int32.MaxValue;
        }

        private void InitModuleInformation()
        {
            //==========================
            // Add DbUpdate information
            //==========================
            moduleInfo.DbUpdate.Add(DbUpdateFactories.DbUpdateFactory.CreateDbUpdate());
        }

        /// <summary>
        /// Does nothing when CanExecute rejects the parameters; otherwise each call creates a new
        /// form bound to this module and passes it to ExecuteWithForm with the flag set to true.
        /// </summary>
        public override void Execute(IAvilysModuleExecParam moduleExecParam)
        {
            if (CanExecute(moduleExecParam))
            {
                // The global:: prefix is required because inside class ChangePassword the bare
                // name ChangePassword binds to this class, not to the ChangePassword namespace
                // that holds the form.
                ExecuteWithForm(
                    moduleExecParam,
                    new global::ChangePassword.ChangePasswordForm(this),
                    true
                );
            }
        }
    }
}
