/*
 * Builds one database update step for the log reader, which stores four SQL query texts as rows
 * keyed by ID in avilysdbcommands. The single static method creates the update object, sets its
 * revision number and fills two scripts, one for MySQL and one for MS SQL, that differ only in how
 * first and last name are joined. Nothing is executed here; the returned object carries the
 * scripts.
 */
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;

namespace LogReader
{
    /// <summary>
    /// Has no fields; callers use the static builder directly.
    /// </summary>
    class LogReaderDbUpdate
    {
        /// <summary>
        /// Builds the step run at database revision 11, with one script for MySQL and one for MS
        /// SQL.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate11()
        {
            // A new object per call, so each caller gets its own step.
            IAvilysDbUpdate update = new AvilysDbUpdate();
            // Both scripts below pair a DELETE with an INSERT for each ID, so running a script
            // again replaces the four rows rather than adding a second row under an existing ID.
            update.ExecuteAtRevisionNo = 11;
            // The stored commands LogReaderForm runs: its three combo sources under the names the
            // form asks for, and the log list. The combo sources take the partner in @module_name.
            update.MiscDbUpdateScriptMySql = @"
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getModulePackageNames'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getModulePackageNames', 'SELECT DISTINCT m.MODULEID AS ModulePackageName, m.MODULENAME AS ModulePackageNameAlias FROM avilysmodules m INNER JOIN avilysactionlogs l ON l.MODULEGUID = m.MODULEID ORDER BY m.MODULENAME');
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getLogUsers'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getLogUsers', 'SELECT DISTINCT u.ID AS id_user, u.USERNAME AS username FROM avilysusers u INNER JOIN avilysactionlogs l ON l.USERID = u.ID WHERE l.PARTNERID = @module_name ORDER BY u.USERNAME');
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getLogActionTypes'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getLogActionTypes', 'SELECT DISTINCT USERACTION AS EventType FROM avilysactionlogs WHERE PARTNERID = @module_name ORDER BY USERACTION');
                DELETE FROM avilysdbcommands WHERE ID = 'B3EA97D7-E4DF-4FF6-A2CD-9E9A0748E736'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B3EA97D7-E4DF-4FF6-A2CD-9E9A0748E736', 'SELECT l.UTC_DATEOF, l.USERACTION, l.DESCRIPTION, l.MODULEGUID, m.MODULENAME, u.USERNAME, u.FIRSTNAME, u.LASTNAME FROM avilysactionlogs l LEFT JOIN avilysusers u ON u.ID = l.USERID LEFT JOIN avilysmodules m ON m.MODULEID = l.MODULEGUID WHERE l.PARTNERID = @PartnerId AND (@LIKE_Text = ''%#NO_FILTER#%'' OR u.LASTNAME LIKE @LIKE_Text OR u.FIRSTNAME LIKE @LIKE_Text OR l.DESCRIPTION LIKE @LIKE_Text OR m.MODULENAME LIKE @LIKE_Text OR l.USERACTION LIKE @LIKE_Text OR u.USERNAME LIKE @LIKE_Text) AND (@ModuleGuid_both = ''%#NO_FILTER#%'' OR l.MODULEGUID LIKE @ModuleGuid_both OR m.MODULENAME LIKE @ModuleGuid_both) AND (@UserGuid_both = ''%#NO_FILTER#%'' OR u.USERNAME LIKE @UserGuid_both OR CONCAT(u.FIRSTNAME, '' '', u.LASTNAME) LIKE @UserGuid_both) AND (@ActionType = ''%#NO_FILTER#%'' OR l.USERACTION LIKE @ActionType) AND (l.UTC_DATEOF >= @SINCE OR @SINCE IS NULL) AND (l.UTC_DATEOF <= @UNTIL OR @UNTIL IS NULL) ORDER BY l.UTC_DATEOF DESC');
            ";
            // Same four rows as the MySQL script, except that the user filter builds the full name
            // with + instead of CONCAT. The module list takes no parameter and lists every module
            // that has any log row. In the log query, each optional filter is off when its
            // parameter equals %#NO_FILTER#% (quotes are doubled inside the stored literal);
            // otherwise it is a LIKE pattern, so a @UserGuid_both of 'Ann Lee' matches FIRSTNAME
            // Ann with LASTNAME Lee.
            update.MiscDbUpdateScriptMsSql = @"
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getModulePackageNames'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getModulePackageNames', 'SELECT DISTINCT m.MODULEID AS ModulePackageName, m.MODULENAME AS ModulePackageNameAlias FROM avilysmodules m INNER JOIN avilysactionlogs l ON l.MODULEGUID = m.MODULEID ORDER BY m.MODULENAME');
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getLogUsers'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getLogUsers', 'SELECT DISTINCT u.ID AS id_user, u.USERNAME AS username FROM avilysusers u INNER JOIN avilysactionlogs l ON l.USERID = u.ID WHERE l.PARTNERID = @module_name ORDER BY u.USERNAME');
                DELETE FROM avilysdbcommands WHERE ID = 'logreader_getLogActionTypes'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('logreader_getLogActionTypes', 'SELECT DISTINCT USERACTION AS EventType FROM avilysactionlogs WHERE PARTNERID = @module_name ORDER BY USERACTION');
                DELETE FROM avilysdbcommands WHERE ID = 'B3EA97D7-E4DF-4FF6-A2CD-9E9A0748E736'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('B3EA97D7-E4DF-4FF6-A2CD-9E9A0748E736', 'SELECT l.UTC_DATEOF, l.USERACTION, l.DESCRIPTION, l.MODULEGUID, m.MODULENAME, u.USERNAME, u.FIRSTNAME, u.LASTNAME FROM avilysactionlogs l LEFT JOIN avilysusers u ON u.ID = l.USERID LEFT JOIN avilysmodules m ON m.MODULEID = l.MODULEGUID WHERE l.PARTNERID = @PartnerId AND (@LIKE_Text = ''%#NO_FILTER#%'' OR u.LASTNAME LIKE @LIKE_Text OR u.FIRSTNAME LIKE @LIKE_Text OR l.DESCRIPTION LIKE @LIKE_Text OR m.MODULENAME LIKE @LIKE_Text OR l.USERACTION LIKE @LIKE_Text OR u.USERNAME LIKE @LIKE_Text) AND (@ModuleGuid_both = ''%#NO_FILTER#%'' OR l.MODULEGUID LIKE @ModuleGuid_both OR m.MODULENAME LIKE @ModuleGuid_both) AND (@UserGuid_both = ''%#NO_FILTER#%'' OR u.USERNAME LIKE @UserGuid_both OR u.FIRSTNAME + '' '' + u.LASTNAME LIKE @UserGuid_both) AND (@ActionType = ''%#NO_FILTER#%'' OR l.USERACTION LIKE @ActionType) AND (l.UTC_DATEOF >= @SINCE OR @SINCE IS NULL) AND (l.UTC_DATEOF <= @UNTIL OR @UNTIL IS NULL) ORDER BY l.UTC_DATEOF DESC');
            ";

            // In the log query, a NULL @SINCE or @UNTIL leaves that end of the date range open.
            // Rows come newest first. The LEFT JOINs keep log rows with no matching user or
            // module, with those columns returned as NULL.
            return update;
        }
    }
}
