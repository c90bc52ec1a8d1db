/*
 * Carries the data side of a module's start parameters: a data manager and a dictionary of global
 * variables keyed by name.
 */
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public class ModuleDataParams : IModuleDataParams
    {
        private IAvilysDataMgr dataManager;

        public IAvilysDataMgr DataManager
        {
            get
            {
                return this.dataManager;
            }
            set
            {
                this.dataManager = value;
            }
        }

        /// <summary>
        /// The dictionary is held by reference, so entries added or removed through this property
        /// are seen by every holder of the same dictionary. The parameterless constructor leaves it
        /// null.
        /// </summary>
        private Dictionary<string, object> globalVarList;

        public Dictionary<string, object> GlobalVarList
        {
            get
            {
                return this.globalVarList;
            }
            set
            {
                this.globalVarList = value;
            }
        }

        public ModuleDataParams()
        {
        }

        public ModuleDataParams(IAvilysDataMgr dataManager, Dictionary<string, object> globalVarList)
        {
            this.dataManager = dataManager;
            this.globalVarList = globalVarList;
        }
    }
}
