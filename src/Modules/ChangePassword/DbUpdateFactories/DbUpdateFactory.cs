/*
 * Builds one database update object, taking its script from the resource strings, using that
 * script for both MS SQL and MySQL, and setting it to run at revision 1.
 */
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;

namespace DbUpdateFactories
{
	internal static class DbUpdateFactory
	{
		public static IAvilysDbUpdate CreateDbUpdate()
		{
			IAvilysDbUpdate oblenexDbUpdate = null;

			#region Services DB Update
			oblenexDbUpdate = new AvilysDbUpdate();
			oblenexDbUpdate.MiscDbUpdateScriptMsSql = ResourceLookup.ResourceStrings.GetString(654);
			// MySQL gets the same string as MS SQL, so both databases run identical script text.
			oblenexDbUpdate.MiscDbUpdateScriptMySql = oblenexDbUpdate.MiscDbUpdateScriptMsSql;
			oblenexDbUpdate.ExecuteAtRevisionNo = 1;
			#endregion Services DB Update

			return oblenexDbUpdate;
		}
	}
}
