/*
 * Describes a plug-in module to its host and opens a participants summary form. InitModuleParams
 * fills inherited fields with the module's identity and the container, bar, tab and button its
 * command sits under. The constructor adds a developer entry, UsedBusinessObjectList reports the
 * business object types the module needs, and Execute shows the form only after the base class
 * check passes.
 */
using System;
using System.Windows.Forms;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;

namespace ArcusParticipantsSummary
{
    /// <summary>
    /// ARCUS PARTICIPANTS SUMMARY * A simple Arcus Participants Management client-side module.
    /// </summary>
    public class ArcusParticipantsSummaryBase: AvilysModuleBase, IAvilysModuleBase
	{
        /// <summary>
        /// Overrides the base hook by assigning inherited protected fields; only the values here
        /// are specific to this module.
        /// </summary>
        protected override void InitModuleParams()
        {
            _guidStr = "9A80E7E8-2BCD-4C26-83FA-1EAB2FE5CC8E";
            _company = "Brightline";
            _copyright = "Copyright Brightline © 2016";
            _product = "Arcus Participants Management";
            _trademark = "Brightline is a registered trademark";
            _containerName = "cntArcus";
            _containerIndex = 100;
            _barName = "barArcusUtilities";
            _barText = "Arcus utilities";
            _barIndex = 140;
            _tabName = "tabArcus";
            _tabText = "Arcus";
            _tabIndex = 100;
            _buttonName = "btnArcusParticipantsSummary";
            _buttonText = "Summary";
            _buttonToolTip = "Participants Summary for Arcus";
            _buttonIndex = 2100;
            _buttonWidth = 120;
            _buttonHeight = 74;
            _buttonImageResourceName = "ArcusParticipantsSummary.Summary.ico";
        }

        /// <summary>
        /// Each new instance adds one developer entry to the inherited moduleInfo.
        /// </summary>
        public ArcusParticipantsSummaryBase()
        {
            moduleInfo.Developers.Add(new Jalvorio.Oblenex.Common.Types.Developer("Alex Morgan", "Jr. Developer", "Canada/Romania"));
        }

        [Jalvorio.Oblenex.Common.Types.RequiredBusinessObjectList]
        public System.Collections.Generic.List<System.Type> UsedBusinessObjectList
        {
            get
            {
                // A fresh list is built on every read, holding only ArcusContest.
                System.Collections.Generic.List<System.Type> usedBOList = new System.Collections.Generic.List<System.Type>();
                usedBOList.Add(typeof(Arcus.BusinessObjects.ArcusContest));
                return usedBOList;
            }
        }

        public override void Execute(IAvilysModuleExecParam moduleExecParam)
        {
            // When CanExecute returns false, Execute does nothing.
            if (CanExecute(moduleExecParam))
            {
                // Passes this module into the form.
                ExecuteWithForm(moduleExecParam, new ParticipantsSummaryForm(this), false);
            }
        }
	}
}
