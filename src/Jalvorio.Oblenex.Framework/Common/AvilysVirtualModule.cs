/*
 * Defines the module that carries the framework's own database schema. Its constructor loads the
 * revision updates from AvilysVersionDbUpdate into moduleInfo.DbUpdate, InitModuleParams sets the
 * module's GUID string, and UsedBusinessObjectList names Partner as a business object the module
 * requires.
 */
using System.Web;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;


namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Adds nothing to AvilysModuleBase but the update list, the GUID string and the business
    /// object list.
    /// </summary>
    internal class AvilysVirtualModule : AvilysModuleBase, IAvilysModuleBase
    {
        /// <summary>
        /// Updates are added in ascending revision order, from 1 up to 200. Each Build call returns
        /// a new update object, so every module instance holds its own set.
        /// </summary>
        public AvilysVirtualModule()
        {
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate1());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate25());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate27());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate28());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate32());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate35());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate42());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate43());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate44());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate118());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate120());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate128());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate137());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate157());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate161());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate173());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate177());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate182());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate190());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate191());
            moduleInfo.DbUpdate.Add(AvilysVersionDbUpdate.BuildDbUpdate200());
        }


        #region IAvilysModuleBase Members
        protected override void InitModuleParams()
        {
            // A fixed literal, so every instance of this module reports the same GUID string.
            _guidStr = "A452F678-A325-442A-B936-A6A618B26FE2";
        }
        #endregion

        /// <summary>
        /// Partner carries the stored partner commands of its own updates (revisions 1 and 50);
        /// listing it here has them applied with the core schema.
        /// </summary>
        [RequiredBusinessObjectList]
        public System.Collections.Generic.List<System.Type> UsedBusinessObjectList
        {
            // The getter builds a new list on each read, so a caller that changes the returned
            // list does not change what later reads return.
            get { return new System.Collections.Generic.List<System.Type>() { typeof(Partner) }; }
        }
    }
}
