/*
 * Registers developer credits and a database update when constructed, supplies the module's
 * identity and UI placement values through an override, and on execution opens a form bound to
 * this module. Execution stops early when the base-class check rejects the given parameters.
 */
using System;
using Jalvorio.Oblenex.Module;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace LogReader
{
    public class LogReader : AvilysModuleBase
    {
        public LogReader() : base()
        {
            #region Modul characteristics

            moduleInfo.Developers.Add(new Developer("John Doe", "Sample Studio", "http://www.samplestudio.example"));

            #endregion

            // Runs after the developer entry is added, and each construction appends one more
            // update to moduleInfo.DbUpdate.
            BuildDbUpdate();
        }

        protected override void InitModuleParams()
        {
            #region Identity parameters

            _guidStr = "2B9499C3-4A8A-4A33-8906-F2AB5B35C05F";
            _buttonText = "LogReader";
            _buttonName = "BtnLogReader";
            _buttonToolTip = "";
            _buttonWidth = 80;
            _buttonHeight = 74;
            _buttonIndex = 15;
            _buttonImageResourceName = "LogReader.LogReader.gif";
            _tabText = "LogReader";
            _tabName = "TabModuleLogReader";
            // Int32.MaxValue is the largest int, so no other int tab index can exceed it.
            _tabIndex = Int32.MaxValue;
            _containerName = "CntModuleParent";
            _containerIndex = 0;
            _barText = "LogReader";
            _barName = "BarLogReader";
            _barIndex = 10000;
            _trademark = "Jalvorio";
            _company = "SydaVio";
            _copyright = "Copyright © SydaVio 2012";
            _product = "Avilys";

            #endregion
        }

        private void BuildDbUpdate()
        {
            moduleInfo.DbUpdate.Add(LogReaderDbUpdate.BuildDbUpdate11());
        }

		public override void Execute(IAvilysModuleExecParam moduleExecParam)
        {
			// Returns without creating the form when CanExecute reports false.
			if (!CanExecute(moduleExecParam))
				return;
            // Hands this module instance to the new form.
            ExecuteWithForm(moduleExecParam, new LogReaderForm(this), false);
        }
    }
}
