/*
 * Builds one database update whose script text comes from the resource strings, reuses that same
 * script for both the MS SQL and MySQL slots, and runs it at revision 1.
 */
namespace DbUpdates
{
	using Jalvorio.Oblenex.Common.Interfaces;
	using Jalvorio.Oblenex.Module;

	internal static class DbUpdateFactory
	{
		public static IAvilysDbUpdate BuildDbUpdate()
		{
			IAvilysDbUpdate iOblenexDbUpdate = new AvilysDbUpdate();
			iOblenexDbUpdate.MiscDbUpdateScriptMsSql = ResourceLookup.ResourceStrings.PlLbzrj1S9(4082);
			iOblenexDbUpdate.MiscDbUpdateScriptMySql = iOblenexDbUpdate.MiscDbUpdateScriptMsSql;
			iOblenexDbUpdate.ExecuteAtRevisionNo = 1;
			return iOblenexDbUpdate;
		}
	}
}
