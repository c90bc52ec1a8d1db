using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using System.Windows.Forms;

namespace DbUpdates2
{
   internal static class DbUpdateFactory
    {
        public static IAvilysDbUpdate CreateInitialDbUpdate()
        {
            IAvilysDbUpdate newDbUpdate = new Jalvorio.Oblenex.Module.AvilysDbUpdate();

            // Runs at revision 1, before the security entry added at revision 24.
            newDbUpdate.ExecuteAtRevisionNo = 1;
            // The 'UserMgmt' code and value should stay equal to mod_assembly in the revision 24
            // script.
            newDbUpdate.MiscDbUpdateScriptMsSql = @"INSERT INTO [ParameterTrans] ([param_id],[param_name],[code],[param_desc],[param_desc2],[param_value],[remark],[K_DIR_DETAIL_ID],[last_updated_dtm],[last_updated_id],[last_sync_dtm],[sync_status],[sync_trans_ref_id]) VALUES (1050,'Module Id','UserMgmt',NULL,NULL,'UserMgmt',NULL,NULL,'2011-04-26 08:00:00',0,NULL,NULL,NULL);";
            // One script serves both database types, so any edit must stay valid for each.
            newDbUpdate.MiscDbUpdateScriptMySql = newDbUpdate.MiscDbUpdateScriptMsSql;

            return newDbUpdate;

        }

        public static IAvilysDbUpdate CreateUpgradeDbUpdate()
        {

            IAvilysDbUpdate newDbUpdate = new Jalvorio.Oblenex.Module.AvilysDbUpdate();
            // Must stay above the initial update's revision 1 so the parameter row exists first.
            newDbUpdate.ExecuteAtRevisionNo = 24;
            newDbUpdate.MiscDbUpdateScriptMsSql = @"
INSERT INTO ModuleSecControl (mod_assembly,claim_type,item_category,display_order,is_default,is_mandatory,remark,template_id)
VALUES ('UserMgmt','MSEC_SECURITY','MAIN_PRIV',1001,0,0,'USER MANAGEMENT','policeman') 
";
            // Shared with the MsSql script, as in the initial update.
            newDbUpdate.MiscDbUpdateScriptMySql = newDbUpdate.MiscDbUpdateScriptMsSql;

            return newDbUpdate;
        }
    }
}
