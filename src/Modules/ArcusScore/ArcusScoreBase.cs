/*
 * Defines a module subclass. InitModuleParams fills inherited fields with identity, container,
 * bar, tab and button settings. UsedBusinessObjectList, marked with RequiredBusinessObjectList,
 * reports the two business object types the module uses. Execute opens ArcusScoreForm only when
 * CanExecute allows it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;
using Arcus.BusinessObjects;
namespace ArcusScore
{
    public class ArcusScoreBase : AvilysModuleBase
    {

        protected override void InitModuleParams()
        {
            _guidStr = "B8BE56BC-51F9-4B1C-BBBB-3E54B7A7C15F";
            _company = "Jalvorio";
            _copyright = "Copyright Jalvorio © 2016" ;
            _product = "Arcus Score";
            _trademark = "Jalvorio is a registered trademark";

            _containerName = "cntArcus";
            _containerIndex = 100;

            _barName = "barArcusScores";
            _barText = "Arcus score modules";
            _barIndex = 120;

            _tabName = "tabArcus";
            _tabText = "Arcus";
            _tabIndex = 100;

            _buttonName = "btnArcusScore";
            _buttonText = "Score Management";
            _buttonToolTip = "Score Management for Arcus";
            _buttonIndex = 1700;
            _buttonWidth = 120;
            _buttonHeight = 74;
            // The value has the namespace-prefixed form that .NET uses for embedded resource
            // names, so it must match the icon's actual resource path.
            _buttonImageResourceName = "ArcusScore.ScoreManagement.ico";
        }

        #region constructor

        public ArcusScoreBase()
            : base()
        {
            // Appends a credit entry to the inherited moduleInfo, which the base constructor call
            // has already run before this line.
            this.moduleInfo.Developers.Add(new Developer("Jordan Fielding", "Jr. Developer", "Canada/Romania"));
            
        }

        #endregion

        #region overridable functions
        [RequiredBusinessObjectList]
        public List<Type> UsedBusinessObjectList
        {
            // A new list is built on every read, so a caller that changes the result does not
            // affect later reads.
            get
            {
                List<Type> lResult = new List<Type>();
                
                lResult.Add(typeof(Arcus.BusinessObjects.ArcusContest));
                lResult.Add(typeof(Arcus.BusinessObjects.ArcusScore));
                return lResult;
            }
        }

        public override void Execute(IAvilysModuleExecParam moduleExecParam)
        {
            // When the check fails, nothing is created, not even the form.
            if (CanExecute(moduleExecParam))
            {
                // A fresh form is constructed on each run and receives this module instance.
                ExecuteWithForm(moduleExecParam, new ArcusScoreForm(this), false);
            }
        }
        #endregion
    }
}
