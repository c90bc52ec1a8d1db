using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace ArcusParticipants
{
    /// <summary>
    /// Opens the participants form of the Arcus contests from its button on the Arcus tab.
    /// </summary>
    public class ArcusParticipantsBase : AvilysModuleBase
    {
        protected override void InitModuleParams()
        {
            // Fixed identity string of the module; the other values name and place its container,
            // bar, tab and button.
            _guidStr = "DF63F2A8-DB76-4561-89EA-FDB1DB86CCB0";
            _company = "Jalvorio";
            _copyright = "Copyright Jalvorio © 2016";
            _product = "Arcus Participants";
            _trademark = "Jalvorio is a registered trademark";

            _containerName = "cntArcus";
            _containerIndex = 100;

            _barName = "barArcusParticipants";
            _barText = "Arcus participant modules";
            _barIndex = 110;

            _tabName = "tabArcus";
            _tabText = "Arcus";
            _tabIndex = 100;

            _buttonName = "btnArcusParticipants";
            _buttonText = "Participants";
            _buttonToolTip = "Participants Management for Arcus";
            _buttonIndex = 1600;
            _buttonWidth = 120;
            _buttonHeight = 74;
        }

        /// <summary>
        /// The form reads and writes archers of a contest; the contest brings its divisions,
        /// categories and locations.
        /// </summary>
        [RequiredBusinessObjectList]
        public List<Type> UsedBusinessObjectList
        {
            // Builds a new list on every read, so a caller that changes the returned list does not
            // change what later reads return.
            get
            {
                List<Type> lResult = new List<Type>();
                lResult.Add(typeof(Arcus.BusinessObjects.ArcusContest));
                lResult.Add(typeof(Arcus.BusinessObjects.RegisteredArchers));
                return lResult;
            }
        }

        /// <summary>
        /// When CanExecute refuses, no form is created and nothing is shown.
        /// </summary>
        public override void Execute(IAvilysModuleExecParam moduleExecParam)
        {
            if (CanExecute(moduleExecParam))
            {
                ExecuteWithForm(moduleExecParam, new ArcusParticipantsForm(this), false);
            }
        }
    }
}
