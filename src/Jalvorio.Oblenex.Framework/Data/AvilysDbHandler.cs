/*
 * Runs SQL against MySQL or SQL Server through one UniConnection, picking the dialect from the
 * connection string. Each public call (Execute, GetDataSet*, SetData*) opens the shared connection
 * and runs one command, which is either given as text, looked up by ID in the avilysdbcommands
 * table, or handed to a server processor assembly loaded by reflection. It closes the connection
 * in a finally block and reports the outcome through ref result codes and error strings. On the
 * way in, parameters are converted, audit fields are filled from the handler's user, and UTC_
 * parameters are moved from the client time zone to UTC; on the way out, UTC_ columns are
 * converted back. Errors whose message mentions a lost connection are retried by recursion, and
 * static helpers build connection strings, return dialect-specific schema and DDL templates and
 * map type names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Devart.Data.Universal;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common;
using System.IO;
using System.Reflection;

namespace Jalvorio.Oblenex.Data
{
    /// <summary>
    /// One instance serves one user and one client time zone; the connection object is created once
    /// and reused by every call until Dispose.
    /// </summary>
    public class AvilysDbHandler : IDisposable
    {
        /// <summary>
        /// Prefix for err when a stored command can't be read; the exception message is appended to
        /// it.
        /// </summary>
        private const string Msg_DataCommandError = "Unable to get sql command from guid: ";

        private const string GET_DB_COMMAND_BY_GUID = "SELECT COMMANDTEXT FROM avilysdbcommands WHERE ID = @ID";

        /// <summary>
        /// Appended after a modifying statement by AppendNewIdCommand so that ExecuteScalar returns
        /// the generated key from this second statement.
        /// </summary>
        private const string MSSQL_NEW_ID_COMMAND = " SELECT SCOPE_IDENTITY()";
        private const string MYSQL_NEW_ID_COMMAND = " SELECT LAST_INSERT_ID()";
        /// <summary>
        /// {0} is the row limit. AppendResultLimitCommand inserts the SQL Server form just after
        /// SELECT and appends the MySQL form to the end of the text.
        /// </summary>
        private const string MSSQL_RESULT_LIMIT_COMMAND = " TOP {0} ";
        private const string MYSQL_RESULT_LIMIT_COMMAND = " LIMIT 0,{0} ";

        /// <summary>
        /// Schema templates returned by GetDbSpecCommandText; the caller fills {0} with
        /// string.Format before running them.
        /// </summary>
        private const string MSSQL_TABLE_LIST_COMMAND = "EXEC SP_TABLES null, 'dbo', '{0}'";
        private const string MYSQL_TABLE_LIST_COMMAND = "SHOW TABLES";
        private const string MSSQL_FIELD_LIST_COMMAND = "EXEC SP_COLUMNS '{0}' ";
        private const string MYSQL_FIELD_LIST_COMMAND = "DESCRIBE {0}";
        private const string MSSQL_TABLE_NAME_FIELD = "TABLE_NAME";
        /// <summary>
        /// MySQL's SHOW TABLES names its result column after the database, so {0} takes the
        /// database name before the column is read.
        /// </summary>
        private const string MYSQL_TABLE_NAME_FIELD = "TABLES_IN_{0}";
        private const string MSSQL_FIELD_NAME_FIELD = "COLUMN_NAME";
        private const string MYSQL_FIELD_NAME_FIELD = "FIELD";
        private const string MSSQL_FIELD_TYPE_FIELD = "TYPE_NAME";
        private const string MYSQL_FIELD_TYPE_FIELD = "TYPE";
        /// <summary>
        /// Shared by both dialects: {0} is the table and {1} the full column definition.
        /// </summary>
        private const string ALTER_TABLE_ADD_FIELD = "ALTER TABLE {0} ADD {1}; ";

        /// <summary>
        /// MySQL changes a column with MODIFY and SQL Server with ALTER COLUMN; the placeholders
        /// are the same as for adding a field.
        /// </summary>
        private const string MYSQL_ALTER_TABLE_MODIFY_FIELD = "ALTER TABLE {0} MODIFY {1}; ";
        private const string MSSQL_ALTER_TABLE_MODIFY_FIELD = "ALTER TABLE {0} ALTER COLUMN {1}; ";
        private const string MSSQL_CREATE_TABLE = "CREATE TABLE {0} ({1}); ";
        /// <summary>
        /// MySQL tables are always created with the InnoDB engine.
        /// </summary>
        private const string MYSQL_CREATE_TABLE = "CREATE TABLE {0} ({1}) ENGINE=InnoDB; ";

        private const string MSSQL_TEXT_FIELD_TYPE = "TEXT";
        private const string MYSQL_TEXT_FIELD_TYPE = "LONGTEXT";
        private const string MSSQL_BLOB_FIELD_TYPE = "VARBINARY(MAX)";
        private const string MYSQL_BLOB_FIELD_TYPE = "LONGBLOB";

        /// <summary>
        /// {0} table, {1} constraint name, {2} column list; the foreign key form adds {3}
        /// referenced table, {4} referenced columns and {5}/{6} the ON UPDATE and ON DELETE
        /// actions.
        /// </summary>
        private const string CREATE_PRIMARY_KEY = "ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2});";
        private const string CREATE_FOREIGN_KEY = "ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4}) ON UPDATE {5} ON DELETE {6};";

        private const string MSSQL_PRIMARY_KEY_LIST_COMMAND = "EXEC SP_PRIMARY_KEYS_ROWSET {0}";
        /// <summary>
        /// Each fragment carries trailing spaces so the joined text keeps its keywords apart. {0}
        /// is the table and {1} the schema, both inserted as quoted literals.
        /// </summary>
        private const string MYSQL_PRIMARY_KEY_LIST_COMMAND = "SELECT                                         " +
                                                                "\t TABLE_NAME,                                    " +
                                                                "COLUMN_NAME,                                   " +
                                                                "CONSTRAINT_NAME AS FK_NAME                 " +
                                                                "FROM                                               " +
                                                                "INFORMATION_SCHEMA.KEY_COLUMN_USAGE        " +
                                                                "WHERE                                              " +
                                                                "REFERENCED_TABLE_NAME IS NULL              " +
                                                                "AND                                                " +
                                                                "TABLE_NAME = '{0}'                         " +
                                                                "AND                                                " +
                                                                "CONSTRAINT_NAME = 'PRIMARY'                " +
                                                                "AND                                            " +
                                                                "\t CONSTRAINT_SCHEMA = '{1}'                  ";

        private const string MSSQL_FOREIGN_KEY_LIST_COMMAND = "EXEC SP_FOREIGN_KEYS_ROWSET {0}";
        /// <summary>
        /// {0} is the referenced (parent) table and {1} the schema, so each row describes a child
        /// column that points at {0}.
        /// </summary>
        private const string MYSQL_FOREIGN_KEY_LIST_COMMAND = "SELECT                                         " +
                                                               "\t TABLE_NAME AS FK_TABLE_NAME,                   " +
                                                               "CONSTRAINT_NAME AS FK_NAME,                    " +
                                                               "COLUMN_NAME AS FK_COLUMN_NAME,                 " +
                                                               "REFERENCED_TABLE_NAME AS PK_TABLE_NAME,        " +
                                                               "REFERENCED_COLUMN_NAME AS PK_COLUMN_NAME   " +
                                                               "FROM                                               " +
                                                               "INFORMATION_SCHEMA.KEY_COLUMN_USAGE        " +
                                                               "WHERE                                              " +
                                                               "REFERENCED_TABLE_NAME IS NOT NULL          " +
                                                               "AND                                                " +
                                                               "REFERENCED_TABLE_NAME = '{0}'              " +
                                                               "AND                                            " +
                                                               "\t CONSTRAINT_SCHEMA = '{1}'                  ";

        /// <summary>
        /// {0} index name, {1} table, {2} column list; the special form takes an extra leading {0}
        /// keyword placed before INDEX.
        /// </summary>
        private const string CREATE_INDEX = "CREATE INDEX {0} ON {1} ({2}); ";
        private const string CREATE_UNIQUE_INDEX = "CREATE UNIQUE INDEX {0} ON {1} ({2}); ";
        private const string CREATE_SPECIAL_INDEX = "CREATE {0} INDEX {1} ON {2} ({3}); ";
        private const string MSSQL_INDEX_LIST_COMMAND = "EXECUTE SP_INDEXES_ROWSET '{0}'";
        private const string MYSQL_INDEX_LIST_COMMAND = "SHOW INDEXES FROM {0}";
        /// <summary>
        /// Name of the column that holds the index name in each dialect's index listing.
        /// </summary>
        private const string MSSQL_INDEX_NAME_FIELD = "INDEX_NAME";
        private const string MYSQL_INDEX_NAME_FIELD = "KEY_NAME";

        /// <summary>
        /// Also combined by GetDbSpecCommandText to wrap a statement in a transaction.
        /// </summary>
        private const string MSSQL_START_TRANSACTION_COMMAND = "BEGIN TRANSACTION; ";
        private const string MYSQL_START_TRANSACTION_COMMAND = "START TRANSACTION; ";
        private const string MSSQL_COMMINT_COMMAND = "COMMIT TRANSACTION;";
        private const string MYSQL_COMMIT_COMMAND = "COMMIT WORK;";

        /// <summary>
        /// Appended to a column definition to make it an auto-incrementing primary key.
        /// </summary>
        private const string MSSQL_FIELD_AUTO_INCREMENT_COMMAND = " IDENTITY(1, 1) PRIMARY KEY ";
        private const string MYSQL_FIELD_AUTO_INCREMENT_COMMAND = " AUTO_INCREMENT PRIMARY KEY ";

        /// <summary>
        /// {0} is the table name. The SQL Server query aliases its value AUTO_INCREMENT, the same
        /// name as the column in MySQL's SHOW TABLE STATUS output.
        /// </summary>
        private const string MSSQL_CURRENT_ID_COMMAND = "SELECT IDENT_CURRENT('{0}') AS AUTO_INCREMENT";
        private const string MYSQL_CURRENT_ID_COMMAND = "SHOW TABLE STATUS LIKE '{0}'";

        /// <summary>
        /// ReplaceUtcCommands swaps every occurrence of this text for the dialect's UTC function,
        /// so server-side timestamps are written in UTC.
        /// </summary>
        private const string REPLACE_TIMESTAMP_TEXT = "CURRENT_TIMESTAMP";
        private const string MSSQL_UTCTIMESTAMP_COMMAND = "GETUTCDATE()";
        private const string MYSQL_UTCTIMESTAMP_COMMAND = "UTC_TIMESTAMP";

        /// <summary>
        /// Connect opens this connection and Disconnect closes it at the end of every public
        /// operation.
        /// </summary>
        private UniConnection connection;

        /// <summary>
        /// Also read by GetProvider to choose the dialect.
        /// </summary>
        private string connStr;
        private DatabaseProvider databaseProvider;
        /// <summary>
        /// Static, so every handler in the process shares it; Connect and BuildConnectionString
        /// only ever set it to true. It decides whether BuildUniParams passes text through
        /// RemoveDiacritics.
        /// </summary>
        private static bool IsUnicode = false;
        /// <summary>
        /// When true, SetData and SetDataByGuid run their command inside a transaction.
        /// </summary>
        private bool useTransactions;
        private string clientTimeZoneId;
        /// <summary>
        /// Resolved once in the constructor; it is used to convert parameters to UTC and result
        /// columns from UTC.
        /// </summary>
        private TimeZoneInfo clientTimeZone;
        /// <summary>
        /// Written into CREATE_BY and MODIF_BY parameters by AdjustDateTimeParamValues.
        /// </summary>
        private int userId;
        /// <summary>
        /// Static copy of the user id of the most recently constructed handler, shared by all
        /// instances; this class only writes it.
        /// </summary>
        public static volatile int UserID = -1;

        /// <summary>
        /// Does not open the connection. FindSystemTimeZoneById throws when timeZoneId is null or
        /// unknown, so a bad zone fails construction rather than a later conversion.
        /// </summary>
        public AvilysDbHandler(string connStr, int userid, string timeZoneId)
        {
            this.connStr = connStr;
            this.connection = new UniConnection();
            UserID = userid;
            this.userId = userid;
            // Must come after connStr is assigned because GetProvider reads it.
            GetProvider();
            this.useTransactions = true;
            this.clientTimeZoneId = timeZoneId;
            this.clientTimeZone = TimeZoneInfo.FindSystemTimeZoneById(this.clientTimeZoneId);
        }

        /// <summary>
        /// Case-insensitive match on the connection string text, e.g. 'Provider=MySQL;...' gives
        /// MySql. If both texts appear, the second test wins and gives MsSql; if neither appears,
        /// databaseProvider keeps its default value.
        /// </summary>
        private void GetProvider()
        {
            if (this.connStr.ToUpper().Contains("MYSQL")) this.databaseProvider = DatabaseProvider.MySql;
            if (this.connStr.ToUpper().Contains("SQL SERVER")) this.databaseProvider = DatabaseProvider.MsSql;
        }

        /// <summary>
        /// Returns false with the exception message in err instead of throwing. The connection
        /// string is set again on every call, and the connection is opened only from Closed or
        /// Broken, so an already open connection is reused as is.
        /// </summary>
        private bool Connect(ref string err)
        {
            err = "";

            try
            {
                this.connection.ConnectionString = connStr;

                if ((this.connection.State == System.Data.ConnectionState.Broken) ||
                    (this.connection.State == System.Data.ConnectionState.Closed))
                {
                    // Case-sensitive test; once set, the static flag stays true for every handler.
                    if (this.connStr.Contains("Unicode")) IsUnicode = true;
                    this.connection.Open();
                }

                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;

                return false;
            }
        }

        /// <summary>
        /// Closes unless already closed and swallows any exception, so calling it from finally
        /// blocks never replaces the error being reported.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                if (this.connection.State != System.Data.ConnectionState.Closed)
                {
                    this.connection.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Converts the caller's parameters in order and skips null entries, so the result can be
        /// shorter than dataParams. The list itself must not be null; both callers check that
        /// first.
        /// </summary>
        private List<UniParameter> BuildUniParams(List<AvilysDbParam> dataParams)
        {
            List<UniParameter> uniParams = new List<UniParameter>();

            foreach (AvilysDbParam param in dataParams)
            {
                if (param != null)
                {
                    string paramName = string.Empty;

                    // Example: 'NAME' becomes '@NAME', while '@NAME' is kept as given.
                    if (!param.ParameterName.StartsWith("@")) paramName = string.Format("@{0}", param.ParameterName);
                    else paramName = param.ParameterName;

                    // The direct cast requires AvilysDbType members to have the same numeric
                    // values as their UniDbType counterparts.
                    UniParameter uniParam = new UniParameter(paramName, (UniDbType)param.AvilysDbType);

                    // A null value is sent as SQL NULL.
                    if (param.Value == null)
                    {
                        uniParam.Value = DBNull.Value;
                    }
                    else
                    {
                        // Unless Unicode is in effect, values of character and large-object types
                        // are turned into strings with ToString and passed through
                        // AvilysGlobal.RemoveDiacritics; values of every other type pass through
                        // unchanged.
                        if (!IsUnicode && 
                            ((param.AvilysDbType == AvilysDbType.Char) ||
                             (param.AvilysDbType == AvilysDbType.Clob) ||
                             (param.AvilysDbType == AvilysDbType.VarChar) ||
                             (param.AvilysDbType == AvilysDbType.Clob) ||
                             (param.AvilysDbType == AvilysDbType.Blob) ||
                             (param.AvilysDbType == AvilysDbType.Blob)))
                        {
                            string str = AvilysGlobal.RemoveDiacritics(param.Value.ToString());

                            uniParam.Value = str;
                        }
                        else uniParam.Value = param.Value;
                    }

                    uniParams.Add(uniParam);
                }
            }

            return uniParams;
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        private bool GetCommand(string commandId, ref string commandText, ref AvilysDataResultCode resultCode, ref string err)
        {
            return this.GetCommand(commandId, ref commandText, ref resultCode, ref err, 3);
        }

        /// <summary>
        /// Needs the connection already open; callers run Connect first. It reads the first column
        /// of the first row, and when no row matches, Rows[0] throws and the catch reports
        /// DataCommandError with the prefixed message. Returns true only when text was read.
        /// </summary>
        private bool GetCommand(string commandId, ref string commandText, ref AvilysDataResultCode resultCode, ref string err, int retryCount)
        {
            bool result = false;
            resultCode = AvilysDataResultCode.None;
            commandText = "";

            DataSet ds = new DataSet();

            try
            {
                UniCommand cmd = new UniCommand(GET_DB_COMMAND_BY_GUID, this.connection);

                UniParameter idParam = new UniParameter("@ID", UniDbType.VarChar);
                // A null ID is bound as DBNull, and 'ID = NULL' matches no row, so the lookup then
                // fails in the catch below.
                idParam.Value = (object)commandId ?? DBNull.Value;
                cmd.Parameters.Add(idParam);

                UniDataAdapter adapter = new UniDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);

                commandText = (ds.Tables[0].Rows[0]).Field<string>(0);
                result = true;
                resultCode = AvilysDataResultCode.Success;
            }
            catch (Exception ex)
            {
                // Retries only when the lowercased message contains 'lost connection'. Starting
                // from 3, that allows up to four attempts in total; any other error, or the last
                // failed attempt, falls through to the error result.
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return GetCommand(commandId, ref commandText, ref resultCode, ref err, retryCount);
                }

                ds = null;
                err = AvilysDbHandler.Msg_DataCommandError + ex.Message;
                result = false;
                resultCode = AvilysDataResultCode.DataCommandError;
            }

            return result;
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        private DataSet GetData(string commandText, List<AvilysDbParam> dataParams, int resultLimit)
        {
            return GetData(commandText, dataParams, resultLimit, 3);
        }

        /// <summary>
        /// Prepares the text (row limit, UTC function), binds parameters and audit values, fills a
        /// DataSet, then converts every UTC_ column from UTC to the client zone. Exceptions other
        /// than a lost connection propagate, and the public callers turn them into result codes.
        /// </summary>
        private DataSet GetData(string commandText, List<AvilysDbParam> dataParams, int resultLimit, int retryCount)
        {
            DataSet ds = new DataSet();

            // A resultLimit of zero or less means no limit is added.
            if (resultLimit > 0)
            {
                commandText = AppendResultLimitCommand(commandText, resultLimit);
            }

            commandText = ReplaceUtcCommands(commandText);

            UniCommand cmd = new UniCommand(commandText, this.connection);

            if (dataParams != null)
            {
                if (dataParams.Count > 0)
                {
                    List<UniParameter> uniParams = BuildUniParams(dataParams);

                    foreach (UniParameter param in uniParams)
                    {
                        cmd.Parameters.Add(param);
                    }
                }
            }

            // Runs for queries too, so any @MODIF_BY placeholder or UTC_ parameter in a SELECT is
            // filled or converted as well.
            AdjustDateTimeParamValues(commandText, ref cmd);                

            UniDataAdapter adapter = new UniDataAdapter();
            adapter.SelectCommand = cmd;
            try
            {
                adapter.Fill(ds);

                foreach (DataTable dtable in ds.Tables)
                {
                    DataColumnCollection colCollection = dtable.Columns;

                    // colNumbers has room for every column, but only the first colCount entries
                    // are used. Example: columns ID, UTC_CREATE_AT, NAME, UTC_MODIF_AT give
                    // colNumbers [1, 3, 0, 0] with colCount 2.
                    int[] colNumbers = new int[colCollection.Count];
                    int colCount = 0;

                    for (int i = 0; i < colCollection.Count; i++)
                    {
                        DataColumn x = colCollection[i];
                        // Case-insensitive prefix test on the column name.
                        if (x.ColumnName.ToUpper().StartsWith("UTC_"))
                        {
                            colNumbers[colCount] = i;
        
                            colCount++;
                        }
                    }

                    foreach (DataRow drow in dtable.Rows)
                    {
                        // Each branch converts the row but keeps its row state, so the returned
                        // DataSet doesn't show the conversion as a pending change.
                        switch (drow.RowState)
                        {
                            // Editing an Unchanged row marks it Modified, so AcceptChanges puts it
                            // back to Unchanged.
                            case DataRowState.Unchanged:
                                {
                                    AdjustDateTimeValues(drow, colNumbers, colCount, this.clientTimeZone);
                                    drow.AcceptChanges();
                                    break;
                                }

                            case DataRowState.Added:
                                {
                                    AdjustDateTimeValues(drow, colNumbers, colCount, this.clientTimeZone);
                                    break;
                                }

                            case DataRowState.Modified:
                                {
                                    AdjustDateTimeValues(drow, colNumbers, colCount, this.clientTimeZone);
                                    break;
                                }

                            // A deleted row's values can't be edited, so the row is restored,
                            // converted, accepted and then deleted again.
                            case DataRowState.Deleted:
                                {
                                    drow.RejectChanges();
                                    AdjustDateTimeValues(drow, colNumbers, colCount, this.clientTimeZone);
                                    drow.AcceptChanges();
                                    drow.Delete();
                                    break;
                                }

                            // Detached or any other state throws ApplicationException, which the
                            // catch below rethrows.
                            default:
                                {
                                    throw new System.ApplicationException("You must add a case statement that handles the new version of the dataset.");
                                }
                        }
                    }
                }

                return ds;
            }
            catch (Exception ex)
            {
                // Same lost-connection rule as GetCommand. Any other error is rethrown with a bare
                // throw, which keeps its stack trace.
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return GetData(commandText, dataParams, resultLimit, retryCount);
                }
                else throw;
            }
        }

        /// <summary>
        /// Replaces every CURRENT_TIMESTAMP (case-sensitive) with the dialect's UTC function: 'SET
        /// T = CURRENT_TIMESTAMP' becomes 'SET T = UTC_TIMESTAMP' on MySQL and 'SET T =
        /// GETUTCDATE()' on SQL Server. A null command gives an empty string, and an unknown
        /// provider leaves the text unchanged.
        /// </summary>
        private string ReplaceUtcCommands(string commandText)
        {
            string commandResult = "";

            if (commandText != null)
            {
                if (databaseProvider == DatabaseProvider.MsSql)
                {
                    commandResult = commandText.Replace(REPLACE_TIMESTAMP_TEXT, MSSQL_UTCTIMESTAMP_COMMAND);
                }
                else if (databaseProvider == DatabaseProvider.MySql)
                {
                    commandResult = commandText.Replace(REPLACE_TIMESTAMP_TEXT, MYSQL_UTCTIMESTAMP_COMMAND);
                }
                else
                {
                    commandResult = commandText;
                }
            }

            return commandResult;
        }

        /// <summary>
        /// Placeholders are found in the uppercased command text, so matching ignores case.
        /// Creation fields are filled for INSERT and modification fields for any command that names
        /// them, after which every other UTC_ parameter is read as client-zone time and converted
        /// to UTC. Only cmd's Parameters collection is changed.
        /// </summary>
        private void AdjustDateTimeParamValues(string commandText, ref UniCommand cmd)
        {
            string cmdText = commandText.Trim().ToUpper();

            if ((cmdText.Contains("INSERT")) || (cmdText.Contains("UPDATE")))
            {
                // The creation fields are filled only when INSERT occurs somewhere in the text,
                // matched as a plain substring.
                if (cmdText.Contains("INSERT"))
                {
                    if (cmdText.Contains("@CREATE_BY")) 
                    {
                        // A parameter is added whenever the placeholder appears in the text; any
                        // exception raised while adding it is ignored.
                        try
                        {
                            UniParameter parm = new UniParameter("@CREATE_BY", UniDbType.Int);
                            cmd.Parameters.Add(parm);
                        }
                        catch { }
                    }

                    if (cmdText.Contains("@UTC_CREATE_AT"))
                    {
                        try
                        {
                            UniParameter parm = new UniParameter("@UTC_CREATE_AT", UniDbType.DateTime);
                            cmd.Parameters.Add(parm);
                        }
                        catch { }
                    }

                    // Sets the first parameter whose name contains CREATE_BY. If the caller
                    // supplied one, it comes first in the collection, so the caller's value is
                    // overwritten with this handler's userId.
                    foreach (UniParameter parm in cmd.Parameters)
                    {
                        if (parm.ParameterName.ToUpper().Contains("CREATE_BY"))
                        {
                            parm.Value = this.userId;
                            break;
                        }
                    }

                    // The creation time comes from this process's clock in UTC, not from the
                    // database server.
                    foreach (UniParameter parm in cmd.Parameters)
                    {
                        if (parm.ParameterName.ToUpper().Contains("UTC_CREATE_AT"))
                        {
                            parm.Value = DateTime.UtcNow;
                            break;
                        }
                    }
                }
            }

            // The modification fields apply to every command that mentions them, whatever its
            // kind.
            if (cmdText.Contains("@MODIF_BY"))
            {
                try
                {
                    UniParameter parm = new UniParameter("@MODIF_BY", UniDbType.Int);
                    cmd.Parameters.Add(parm);
                }
                catch { }
            }

            if (cmdText.Contains("@UTC_MODIF_AT"))
            {
                try
                {
                    UniParameter parm = new UniParameter("@UTC_MODIF_AT", UniDbType.DateTime);
                    cmd.Parameters.Add(parm);
                }
                catch { }
            }

            foreach (UniParameter parm in cmd.Parameters)
            {
                if (parm.ParameterName.ToUpper().Contains("MODIF_BY"))
                {
                    parm.Value = this.userId;
                    break;
                }
            }

            foreach (UniParameter parm in cmd.Parameters)
            {
                if (parm.ParameterName.ToUpper().Contains("UTC_MODIF_AT"))
                {
                    parm.Value = DateTime.UtcNow;
                    break;
                }
            }

            //Time zone adjustment for datetime params
            foreach (UniParameter parm in cmd.Parameters)
            {
                // Matches names that start with UTC_, with or without '@', except the two audit
                // timestamps, which already hold UTC. Example: @UTC_DUE_AT at 10:00, with a client
                // zone two hours ahead of UTC, is sent as 08:00.
                if ((((parm.ParameterName.ToUpper().StartsWith("UTC_")) ||
                     (parm.ParameterName.ToUpper().StartsWith("@UTC_"))) &&
                     (parm.ParameterName.ToUpper().TrimStart('@').CompareTo("UTC_CREATE_AT") != 0)) &&
                     (parm.ParameterName.ToUpper().TrimStart('@').CompareTo("UTC_MODIF_AT") != 0))
                {
                    try
                    {
                        // Values that Convert.ToDateTime can't convert, and times the client zone
                        // rejects as invalid, leave the parameter as it was because the exception
                        // is swallowed.
                        if (parm.Value != DBNull.Value)
                        {
                            DateTime dt = Convert.ToDateTime(parm.Value);
                            // Kind is reset to Unspecified so ConvertTimeToUtc reads the value as
                            // client-zone time; with Kind Local or Utc it throws unless the zone
                            // matches that kind.
                            if (dt.Kind != System.DateTimeKind.Unspecified) dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, System.DateTimeKind.Unspecified);
                            parm.Value = System.TimeZoneInfo.ConvertTimeToUtc(dt, this.clientTimeZone);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Converts the listed columns of one row from UTC to timeZoneInfo in place. DBNull is
        /// skipped, and any other value that isn't a DateTime throws InvalidCastException. Example:
        /// 14:30 in a zone two hours ahead of UTC becomes 16:30.
        /// </summary>
        private void AdjustDateTimeValues(DataRow row, int[] ColumnNumbers, int columnCount, TimeZoneInfo timeZoneInfo)
        {
            for (int j = 0; j < columnCount; j++)
            {
                int i = ColumnNumbers[j];

                if (row[i] == DBNull.Value)
                {
                }
                else
                {
                    DateTime dt = (DateTime)row[i];

                    // Kind is reset because ConvertTimeFromUtc throws for Local values;
                    // Unspecified values are read as UTC.
                    if (dt.Kind != System.DateTimeKind.Unspecified) dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, System.DateTimeKind.Unspecified);

                    // A value at exactly midnight is left unconverted, so a date stored without a
                    // time keeps its calendar day.
                    if (dt.TimeOfDay == TimeSpan.Zero)
                    {
                        continue;
                    }

                    DateTime dtResult = TimeZoneInfo.ConvertTimeFromUtc(dt, timeZoneInfo);

                    row[i] = dtResult;
                }
            }

        }

        /// <summary>
        /// Overload that passes LogIt as true.
        /// </summary>
        private void ExecCommand(string commandText, List<AvilysDbParam> dataParams, ref string err, 
                                 bool returnNewId, ref object newId, ref int rowsAffected)
        {
            ExecCommand(commandText, dataParams, ref err, returnNewId, ref newId, ref rowsAffected, true);
        }

        /// <summary>
        /// Runs one command on the connection that is already open, inside any transaction already
        /// begun. It returns either the generated key through newId or the affected row count
        /// through rowsAffected, and exceptions propagate to SetData and SetDataByGuid.
        /// </summary>
        private void ExecCommand(string commandText, List<AvilysDbParam> dataParams, ref string err,
                                 bool returnNewId, ref object newId, ref int rowsAffected, bool LogIt)
        {
            if (returnNewId)
            {
                // Example on MySQL: 'INSERT INTO T (A) VALUES (@A)' becomes 'INSERT INTO T (A)
                // VALUES (@A);', a line break, then ' SELECT LAST_INSERT_ID()'.
                commandText = AppendNewIdCommand(commandText);
            }

            // Done after the id query is appended, so the whole batch is rewritten.
            commandText = ReplaceUtcCommands(commandText);

            UniCommand cmd = new UniCommand(commandText, this.connection);

            if (dataParams != null)
            {
                if (dataParams.Count > 0)
                {
                    List<UniParameter> uniParams = BuildUniParams(dataParams);

                    foreach (UniParameter param in uniParams)
                    {
                        cmd.Parameters.Add(param);
                    }
                }
            }

            AdjustDateTimeParamValues(commandText, ref cmd);

            // The counts differ when AdjustDateTimeParamValues added audit parameters or
            // BuildUniParams dropped null entries; only then is Prepare called. A null dataParams
            // skips Prepare.
            if (dataParams != null)
            {
                if (cmd.Parameters.Count != dataParams.Count)
                {
                    cmd.Prepare();
                }
            }

            if (returnNewId)
            {
                newId = cmd.ExecuteScalar();

                // A DBNull key, such as SCOPE_IDENTITY() after a statement that produced no
                // identity value, is returned as 0.
                if (newId.GetType() == typeof(DBNull))
                {
                    newId = 0;
                }
            }
            else
            {
                // Only this branch sets rowsAffected, and the id branch only sets newId.
                rowsAffected = cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        public DataSet GetDataSet(string commandText, List<AvilysDbParam> dataParams, ref bool result,
                                         ref AvilysDataResultCode resultCode, ref string err, int resultLimit)
        {
            return GetDataSet(commandText, dataParams, ref result, ref resultCode, ref err, resultLimit, 3);
        }

        /// <summary>
        /// Opens the connection, runs the query through GetData and always closes the connection in
        /// finally. It returns null with DatabaseConnectError when opening fails, or with
        /// DataCommandError and the message when the query fails. Success is set before the query
        /// runs so that a normal return carries it.
        /// </summary>
        public DataSet GetDataSet(string commandText, List<AvilysDbParam> dataParams, ref bool result,
                                         ref AvilysDataResultCode resultCode, ref string err, int resultLimit, int retryCount)
        {
            result = false;
            resultCode = AvilysDataResultCode.None;

            if (!Connect(ref err))
            {
                resultCode = AvilysDataResultCode.DatabaseConnectError;

                return null;
            }

            try
            {
                result = true;
                resultCode = AvilysDataResultCode.Success;
                err = "";

                return GetData(commandText, dataParams, resultLimit);
            }
            catch (Exception ex)
            {
                // GetData has already retried on its own; this outer retry reconnects through the
                // recursive call, and each level's finally still disconnects.
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return GetDataSet(commandText, dataParams, ref result, ref resultCode, ref err, resultLimit, retryCount);
                }

                result = false;
                resultCode = AvilysDataResultCode.DataCommandError;
                err = ex.Message;

                return null;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        public DataSet GetDataSetByGuid(string commandId, List<AvilysDbParam> dataParams, ref bool result,
                                               ref AvilysDataResultCode resultCode, ref string err, int resultLimit)
        {
            return GetDataSetByGuid(commandId, dataParams, ref result, ref resultCode, ref err, resultLimit, 3);
        }

        /// <summary>
        /// Like GetDataSet, but first resolves commandId to text through GetCommand on the same
        /// open connection. When the lookup fails it returns null with result false and the
        /// resultCode and err set by GetCommand.
        /// </summary>
        public DataSet GetDataSetByGuid(string commandId, List<AvilysDbParam> dataParams, ref bool result,
                                               ref AvilysDataResultCode resultCode, ref string err, int resultLimit, int retryCount)
        {
            result = false;
            resultCode = AvilysDataResultCode.None;

            if (!Connect(ref err))
            {
                resultCode = AvilysDataResultCode.DatabaseConnectError;

                return null;
            }

            try
            {
                string commandText = "";

                if (GetCommand(commandId, ref commandText, ref resultCode, ref err))
                {
                    result = true;
                    resultCode = AvilysDataResultCode.Success;
                    err = "";

                    return GetData(commandText, dataParams, resultLimit);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return GetDataSetByGuid(commandId, dataParams, ref result, ref resultCode, ref err, resultLimit, retryCount);
                }

                result = false;
                resultCode = AvilysDataResultCode.DataCommandError;
                err = ex.Message;

                return null;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        public bool SetData(string commandText, List<AvilysDbParam> dataParams, ref AvilysDataResultCode resultCode,
                                   ref string err, bool returnNewId, ref object newId, ref int rowsAffected)
        {
            return SetData(commandText, dataParams, ref resultCode, ref err, returnNewId, ref newId, ref rowsAffected, 3);
        }

        /// <summary>
        /// Runs one modifying command, by default inside a ReadCommitted transaction, committing on
        /// success and trying a rollback on failure. Returns true on success, false with
        /// DatabaseConnectError when the connection fails, and false with DataCommandError and the
        /// message when the command fails. The connection is closed in finally either way.
        /// </summary>
        public bool SetData(string commandText, List<AvilysDbParam> dataParams, ref AvilysDataResultCode resultCode, 
                            ref string err, bool returnNewId, ref object newId, ref int rowsAffected, int retryCount)
        {
            resultCode = AvilysDataResultCode.None;

            if (!Connect(ref err))
            {
                resultCode = AvilysDataResultCode.DatabaseConnectError;
                return false;
            }
            
            try
            {
                // Set before execution; the catch replaces it when the command fails.
                resultCode = AvilysDataResultCode.Success;

                if (this.useTransactions)
                {
                    // Connect has already opened the connection; these checks reopen it if it is
                    // Broken or Closed, because BeginTransaction needs an open connection.
                    if (this.connection.State == System.Data.ConnectionState.Broken) this.connection.Close();
                    if (this.connection.State == System.Data.ConnectionState.Closed) this.connection.Open();

                    // The transaction is kept by the connection, so Commit and Rollback are called
                    // on the connection itself.
                    this.connection.BeginTransaction(IsolationLevel.ReadCommitted);
                }

                ExecCommand(commandText, dataParams, ref err, returnNewId, ref newId, ref rowsAffected);

                if (this.useTransactions) 
                    this.connection.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // A lost connection is retried through recursion, which reconnects and begins a
                // new transaction.
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return SetData(commandText, dataParams, ref resultCode, ref err, returnNewId, ref newId, ref rowsAffected, retryCount);
                }

                resultCode = AvilysDataResultCode.DataCommandError;
                err = ex.Message;

                // Errors from Rollback are swallowed so err and resultCode keep the original
                // failure.
                try
                {
                    if (this.useTransactions) this.connection.Rollback();
                }
                catch { }

                return false;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Overload that allows three retries after a lost connection.
        /// </summary>
        public bool SetDataByGuid(string commandId, List<AvilysDbParam> dataParams, ref AvilysDataResultCode resultCode,
                                         ref string err, bool returnNewId, ref object newId, ref int rowsAffected) 
        {
            return SetDataByGuid(commandId, dataParams, ref resultCode, ref err, returnNewId, ref newId, ref rowsAffected, 3);
        }

        /// <summary>
        /// Same flow as SetData, except that the command text is first looked up by ID and the
        /// transaction uses the provider's default isolation level. If the lookup fails, no
        /// transaction is started and false is returned with GetCommand's resultCode and err.
        /// </summary>
        public bool SetDataByGuid(string commandId, List<AvilysDbParam> dataParams, ref AvilysDataResultCode resultCode,
                                         ref string err, bool returnNewId, ref object newId, ref int rowsAffected, int retryCount)
        {
            resultCode = AvilysDataResultCode.None;

            if (!Connect(ref err))
            {
                resultCode = AvilysDataResultCode.DatabaseConnectError;
                return false;
            }

            try
            {
                string commandText = "";

                if (GetCommand(commandId, ref commandText, ref resultCode, ref err))
                {
                    if (this.useTransactions)
                    {
                        if (this.connection.State == System.Data.ConnectionState.Broken) this.connection.Close();
                        if (this.connection.State == System.Data.ConnectionState.Closed) this.connection.Open();

                        this.connection.BeginTransaction();
                    }

                    ExecCommand(commandText, dataParams, ref err, returnNewId, ref newId, ref rowsAffected);

                    if (this.useTransactions)
                        this.connection.Commit();

                    // Success is set only after the commit, while SetData sets it before running
                    // the command.
                    resultCode = AvilysDataResultCode.Success;

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                if ((ex.Message.ToLower().Contains("lost connection")) && retryCount > 0)
                {
                    --retryCount;

                    return SetDataByGuid(commandId, dataParams, ref resultCode, ref err, returnNewId, ref newId, ref rowsAffected, retryCount);
                }

                err = ex.Message;
                resultCode = AvilysDataResultCode.DataCommandError;

                try
                {
                    if (this.useTransactions) this.connection.Rollback();
                }
                catch { }

                return false;
            }
            finally
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Handed to server processors as a DataExecuteCallbackHandler so they can run commands
        /// through this handler. ServerSideProcessing is refused with NotSupported, so a processor
        /// can't reach another processor through the callback; every other command type goes to
        /// Execute.
        /// </summary>
        public DataSet DataExecuteCallback(DataCommandType commandType, string cmd, List<AvilysDbParam> dataParams, 
                                                  ref AvilysDataResultCode resultCode, ref string errMsg, bool returnNewId, 
                                                  ref object newId, ref int rowsAffected, int resultLimit)
        {
            if (commandType == DataCommandType.ServerSideProcessing)
            {
                resultCode = AvilysDataResultCode.NotSupported;
                errMsg = "Invalid command type in server side processing.";

                return null;
            }

            return Execute(commandType, cmd, dataParams, ref resultCode, ref errMsg, returnNewId, ref newId, ref rowsAffected, resultLimit);
        }

        /// <summary>
        /// Splits a path on its last three dots into assembly path, namespace, class and method.
        /// Example: 'proc/Calc.dll.Reports.Totals.Run' gives assembly 'proc/Calc.dll', namespace
        /// 'Reports', class 'Totals' and method 'Run', so the namespace is always a single segment.
        /// With fewer than three dots a Substring call fails, and the exception is replaced by
        /// 'Invalid processor path specified.'
        /// </summary>
        private void GetServerProcessorPath(string processorPath, ref string assemblyName, ref string nameSpaceName, ref string className,
                                                  ref string methodName)
        {
            try
            {
                int p3 = processorPath.LastIndexOf(".");

                int p2 = processorPath.Substring(0, p3).LastIndexOf(".");

                int p1 = processorPath.Substring(0, p2).LastIndexOf(".");

                assemblyName = processorPath.Substring(0, p1);

                nameSpaceName = processorPath.Substring(p1 + 1, p2 - (p1 + 1));

                className = processorPath.Substring(p2 + 1, p3 - (p2 + 1));

                methodName = processorPath.Substring(p3 + 1);
            }
            catch
            {
                throw new Exception("Invalid processor path specified.");
            }
        }

        /// <summary>
        /// Appending '_' before taking the directory name makes a folder that ends in a separator
        /// resolve to itself: '/srv/proc/' becomes '/srv/proc/_', whose directory is '/srv/proc',
        /// which becomes '/srv/proc/' again once the separator is added. GetFullPath collapses '..'
        /// in the assembly path first, so '/srv/proc/../x.dll' becomes '/srv/x.dll' and fails the
        /// prefix test, which ignores case.
        /// </summary>
        private static bool IsInsideProcessorFolder(string processorFolder, string assemblyPath)
        {
            string root = Path.GetDirectoryName(Path.GetFullPath((processorFolder ?? string.Empty) + "_"));
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;

            return Path.GetFullPath(assemblyPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads an assembly from under this assembly's folder, creates the named class through its
        /// parameterless constructor and calls the named method by reflection. The method receives
        /// eight fixed arguments (result DataSet, callback, resultCode, errMsg, returnNewId, newId,
        /// rowsAffected, resultLimit) followed by each data parameter's Value in order, so its
        /// signature must match that count and order. Any failure gives
        /// ServerSideProcessorInvokeError and a null result.
        /// </summary>
        public DataSet InvokeServerProcessor(string processorPath, List<AvilysDbParam> dataParams,
                                                    ref AvilysDataResultCode resultCode, ref string errMsg, bool returnNewId,
                                                    ref object newId, ref int rowsAffected, int resultLimit)
        {
            DataSet resultSet = null;

            string assemblyName = "";
            string nameSpaceName = "";
            string className = "";
            string methodName = "";

            resultCode = AvilysDataResultCode.None;
            errMsg = "";

            try
            {
                // processorPath is joined to this folder by plain string concatenation.
                string processorFolder = AvilysGlobal.RelativeAssemblyFolder(typeof(AvilysDbHandler));

                GetServerProcessorPath(processorFolder + processorPath, 
                                       ref assemblyName, ref nameSpaceName, ref className, ref methodName);

                // Paths that resolve outside the processor folder are rejected before any assembly
                // is loaded.
                if (!IsInsideProcessorFolder(processorFolder, assemblyName))
                {
                    throw new Exception("Invalid processor path specified.");
                }

                Assembly assembly = Assembly.LoadFile(assemblyName);

                Type assemblyType = assembly.GetType(nameSpaceName + "." + className);

                if (assemblyType != null)
                {
                    object obj = Activator.CreateInstance(assemblyType);

                    // Needs a non-null dataParams; a null list throws here and is reported through
                    // the catch.
                    object[] objParams = new object[8 + dataParams.Count];

                    objParams[0] = resultSet;

                    objParams[1] = new DataExecuteCallbackHandler(DataExecuteCallback);
                    objParams[2] = resultCode;
                    objParams[3] = errMsg;
                    objParams[4] = returnNewId;
                    objParams[5] = newId;
                    objParams[6] = rowsAffected;
                    objParams[7] = resultLimit;

                    for (int i = 0; i < dataParams.Count; i++)
                    {
                        objParams[8 + i] = dataParams[i].Value;
                    }

                    // InvokeMember writes the values of ref and out parameters back into
                    // objParams, which is how the processor's outputs are read below from slots 0,
                    // 2, 3, 5 and 6.
                    assemblyType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, obj, objParams);

                    resultSet = (DataSet)objParams[0];
                    resultCode = (AvilysDataResultCode)objParams[2];
                    errMsg = (String)objParams[3];
                    newId = objParams[5];
                    // Slot 6 is unboxed as int, so the processor must leave an int there.
                    rowsAffected = (int)objParams[6];

                    return resultSet;
                }
                else
                {
                    throw new Exception(string.Format("Class {0} not found in server processor.", className));
                }
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.ServerSideProcessorInvokeError;
                
                // A missing assembly file is reported by file name only; any other message is
                // passed on as it is.
                if (ex.Message.Contains("The system cannot find the file specified"))
                {
                    errMsg = string.Format("Server side processor assembly {0} not found.", Path.GetFileName(assemblyName));
                }
                else
                {
                    errMsg = ex.Message;
                }

                return null;
            }
        }

        /// <summary>
        /// Resets the outputs, adapts MySQL-style text for SQL Server, routes the command by
        /// commandType and settles a final result code. Example on SQL Server: 'SELECT ifnull(`A`,
        /// 0) FROM T' becomes 'SELECT isnull(A, 0) FROM T'.
        /// </summary>
        public DataSet Execute(DataCommandType commandType, string cmd, List<AvilysDbParam> dataParams,
                                      ref AvilysDataResultCode resultCode, ref string errMsg, bool returnNewId,
                                      ref object newId, ref int rowsAffected, int resultLimit)
        {
            DataSet resultSet = null;
            bool result = false;

            resultCode = AvilysDataResultCode.None;
            newId = 0;
            rowsAffected = 0;

            // These are plain case-sensitive text replacements applied to cmd for every command
            // type, so they also touch command IDs and processor paths.
            if (this.databaseProvider == DatabaseProvider.MsSql)
            {
                cmd = cmd.Replace("ifnull(", "isnull(");
                cmd = cmd.Replace("unsigned", "int");
                cmd = cmd.Replace("`", string.Empty);
            }

            switch (commandType)
            {
                case DataCommandType.Query:
                    {
                        resultSet = GetDataSet(cmd, dataParams, ref result, ref resultCode, ref errMsg, resultLimit);
                        break;
                    }

                case DataCommandType.QueryByGuid:
                    {
                        resultSet = GetDataSetByGuid(cmd, dataParams, ref result, ref resultCode, ref errMsg, resultLimit);
                        break;
                    }

                case DataCommandType.NonQuery:
                    {
                        result = SetData(cmd, dataParams, ref resultCode, ref errMsg, returnNewId, ref newId, ref rowsAffected);
                        break;
                    }

                case DataCommandType.NonQueryByGuid:
                    {
                        result = SetDataByGuid(cmd, dataParams, ref resultCode, ref errMsg, returnNewId, ref newId, ref rowsAffected);
                        break;
                    }

                case DataCommandType.ServerSideProcessing:
                    {
                        resultSet = InvokeServerProcessor(cmd, dataParams, ref resultCode, ref errMsg, returnNewId, 
                                                          ref newId, ref rowsAffected, resultLimit);
                        break;
                    }

                default:
                    {
                        resultCode = AvilysDataResultCode.NotSupported;
                        break;
                    }
            }

            // None is left only when a branch didn't set a code, such as a server processor that
            // returned without setting one. In that case the boolean result decides, and since the
            // processor branch never sets result, that case ends as Fail.
            if (resultCode == AvilysDataResultCode.None)
            {
                if (result)
                    resultCode = AvilysDataResultCode.Success;
                else
                    resultCode = AvilysDataResultCode.Fail;
            }

            return resultSet;
        }

        /// <summary>
        /// Builds a UniConnection connection string from its parts. Unicode is added only for
        /// MySQL, and doing so also sets the static IsUnicode flag for every handler in the
        /// process. With ssl set, MySQL gets Protocol=SSL and any other provider gets Encrypt=YES;
        /// the provider is compared with 'MYSQL' ignoring case.
        /// </summary>
        public static string BuildConnectionString(string provider, string server, string database, string user, string password,
                                                   bool unicode, bool ssl)
        {
            UniConnectionStringBuilder b = new UniConnectionStringBuilder();

            try
            {
                b.Provider = provider;
                b.Add("Server", server);
                b.Add("Database", database);
                b.Add("User Id", user);
                b.Add("Password", password);

                if ((unicode) && (provider.ToUpper().CompareTo("MYSQL") == 0))
                {
                    b.Add("Unicode", "true");
                    IsUnicode = true;
                }

                if (ssl)
                {
                    if (provider.ToUpper().CompareTo("MYSQL") == 0)
                    {
                        b.Add("Protocol", "SSL");
                    }
                    else
                    {
                        b.Add("Encrypt", "YES");
                    }
                }
            }
            catch
            {
                // With SSL requested, any error is rethrown instead of returning a string without
                // the encryption key. Otherwise each basic key is added again one at a time,
                // skipping any that fail, and the partial string is returned.
                if (ssl) throw;
                try { b.Provider = provider; } catch { }
                try { b.Add("Server", server); } catch { }
                try { b.Add("Database", database); } catch { }
                try { b.Add("User Id", user); } catch { }
                try { b.Add("Password", password); } catch { }
            }

            // Rewrites the builder's lowercase 'provider=' key for the given name to 'Provider=',
            // case-sensitively; GetProvider later looks for MYSQL or SQL SERVER in this text.
            return b.ConnectionString.Replace(string.Format("provider={0}", provider), string.Format("Provider={0}", provider));
        }

        /// <summary>
        /// Returns a template or result-column name for schema and DDL work: provider-specific
        /// entries first, then templates shared by both dialects. EmbedStatementIntoTransaction is
        /// built from the provider's own start and commit commands, e.g. 'START TRANSACTION;  {0}
        /// COMMIT WORK;' for MySQL, ready for string.Format. Any other combination, including a
        /// provider-specific type for an unknown provider, returns an empty string.
        /// </summary>
        public static string GetDbSpecCommandText(DatabaseProvider dbProvider, DbSpecCommandType specCommandType)
        {
            switch (dbProvider)
            {
                case DatabaseProvider.MsSql:
                    {
                        switch (specCommandType)
                        {
                            case DbSpecCommandType.GetTableList:
                                return MSSQL_TABLE_LIST_COMMAND;

                            case DbSpecCommandType.GetFieldList:
                                return MSSQL_FIELD_LIST_COMMAND;

                            case DbSpecCommandType.GetTableNameField:
                                return MSSQL_TABLE_NAME_FIELD;

                            case DbSpecCommandType.GetFieldNameField:
                                return MSSQL_FIELD_NAME_FIELD;

                            case DbSpecCommandType.GetFieldType:
                                return MSSQL_FIELD_TYPE_FIELD;

                            case DbSpecCommandType.GetTextFieldType:
                                return MSSQL_TEXT_FIELD_TYPE;

                            case DbSpecCommandType.GetIndexList:
                                return MSSQL_INDEX_LIST_COMMAND;

                            case DbSpecCommandType.GetIndexNameField:
                                return MSSQL_INDEX_NAME_FIELD;

                            case DbSpecCommandType.GetPrimaryKeyList:
                                return MSSQL_PRIMARY_KEY_LIST_COMMAND;

                            case DbSpecCommandType.GetForeignKeyList:
                                return MSSQL_FOREIGN_KEY_LIST_COMMAND;

                            case DbSpecCommandType.CommitCommand:
                                return MSSQL_COMMINT_COMMAND;

                            case DbSpecCommandType.StartTransactionCommand:
                                return MSSQL_START_TRANSACTION_COMMAND;

                            case DbSpecCommandType.GetAutoIncrementCommand:
                                return MSSQL_FIELD_AUTO_INCREMENT_COMMAND;

                            case DbSpecCommandType.GetBlobFieldType:
                                return MSSQL_BLOB_FIELD_TYPE;

                            case DbSpecCommandType.GetCurrentId:
                                return MSSQL_CURRENT_ID_COMMAND;

                            case DbSpecCommandType.ModifyField:
                                return AvilysDbHandler.MSSQL_ALTER_TABLE_MODIFY_FIELD;

                            case DbSpecCommandType.CreateTable:
                                return AvilysDbHandler.MSSQL_CREATE_TABLE;

                            default:
                                break;
                        }

                        // A type not handled above falls through to the shared switch below.
                        break;
                    }

                case DatabaseProvider.MySql:
                    {
                        switch (specCommandType)
                        {
                            case DbSpecCommandType.GetTableList:
                                return MYSQL_TABLE_LIST_COMMAND;

                            case DbSpecCommandType.GetFieldList:
                                return MYSQL_FIELD_LIST_COMMAND;

                            case DbSpecCommandType.GetTableNameField:
                                return MYSQL_TABLE_NAME_FIELD;

                            case DbSpecCommandType.GetFieldNameField:
                                return MYSQL_FIELD_NAME_FIELD;

                            case DbSpecCommandType.GetFieldType:
                                return MYSQL_FIELD_TYPE_FIELD;

                            case DbSpecCommandType.GetTextFieldType:
                                return MYSQL_TEXT_FIELD_TYPE;

                            case DbSpecCommandType.GetIndexList:
                                return MYSQL_INDEX_LIST_COMMAND;

                            case DbSpecCommandType.GetIndexNameField:
                                return MYSQL_INDEX_NAME_FIELD;

                            case DbSpecCommandType.GetPrimaryKeyList:
                                return MYSQL_PRIMARY_KEY_LIST_COMMAND;

                            case DbSpecCommandType.GetForeignKeyList:
                                return MYSQL_FOREIGN_KEY_LIST_COMMAND;

                            case DbSpecCommandType.CommitCommand:
                                return MYSQL_COMMIT_COMMAND;

                            case DbSpecCommandType.StartTransactionCommand:
                                return MYSQL_START_TRANSACTION_COMMAND;

                            case DbSpecCommandType.GetAutoIncrementCommand:
                                return MYSQL_FIELD_AUTO_INCREMENT_COMMAND;

                            case DbSpecCommandType.GetBlobFieldType:
                                return MYSQL_BLOB_FIELD_TYPE;

                            case DbSpecCommandType.GetCurrentId:
                                return MYSQL_CURRENT_ID_COMMAND;

                            case DbSpecCommandType.ModifyField:
                                return AvilysDbHandler.MYSQL_ALTER_TABLE_MODIFY_FIELD;

                            case DbSpecCommandType.CreateTable:
                                return AvilysDbHandler.MYSQL_CREATE_TABLE;
                        }

                        break;
                    }
            }

            switch (specCommandType)
            {
                case DbSpecCommandType.AddField:
                    return ALTER_TABLE_ADD_FIELD;

                case DbSpecCommandType.CreateIndex:
                    return CREATE_INDEX;

                case DbSpecCommandType.CreateUniqueIndex:
                    return CREATE_UNIQUE_INDEX;

                case DbSpecCommandType.CreateSpecialIndex:
                    return CREATE_SPECIAL_INDEX;

                case DbSpecCommandType.CreatePrimaryKey:
                    return CREATE_PRIMARY_KEY;

                case DbSpecCommandType.CreateForeignKey:
                    return CREATE_FOREIGN_KEY;

                case DbSpecCommandType.EmbedStatementIntoTransaction:
                    return GetDbSpecCommandText(dbProvider, DbSpecCommandType.StartTransactionCommand) + " {0} " +
                           GetDbSpecCommandText(dbProvider, DbSpecCommandType.CommitCommand);
            }

            return "";
        }

        /// <summary>
        /// Maps a database type name to AvilysDbType by case-insensitive text tests in a fixed
        /// order, so the first match wins. bigint, binary, bit and blob may appear anywhere in the
        /// name; every other test needs the name to start with the keyword. Examples: 'smallint'
        /// doesn't start with 'int' and reaches SmallInt, 'nvarchar(50)' gives VarChar, 'longtext'
        /// gives Clob, and 'nchar' gives Unknown. A null name throws.
        /// </summary>
        public static AvilysDbType NameTypeToAvilysDbType(string nameType)
        {
            if (nameType.ToLower().IndexOf("bigint") >= 0)
            {
                return AvilysDbType.BigInt;
            }

            if (nameType.ToLower().IndexOf("binary") >= 0)
            {
                return AvilysDbType.Binary;
            }

            if (nameType.ToLower().IndexOf("bit") >= 0)
            {
                return AvilysDbType.Bit;
            }

            if (nameType.ToLower().IndexOf("blob") >= 0)
            {
                return AvilysDbType.Blob;
            }

            if (nameType.ToLower().IndexOf("char") == 0)
            {
                return AvilysDbType.Char;
            }

            if ((nameType.ToLower().IndexOf("clob") == 0) || (nameType.ToLower().IndexOf("text") == 0) || (nameType.ToLower().IndexOf("longtext") == 0))
            {
                return AvilysDbType.Clob;
            }

            // Date applies only when no 'time' appears, so 'date' maps here and 'datetime' goes on
            // to the next test.
            if ((nameType.ToLower().IndexOf("date") == 0) && (nameType.ToLower().IndexOf("time") == -1))
            {
                return AvilysDbType.Date;
            }

            if (nameType.ToLower().IndexOf("datetime") == 0)
            {
                return AvilysDbType.DateTime;
            }

            if (nameType.ToLower().IndexOf("decimal") == 0)
            {
                return AvilysDbType.Decimal;
            }

            if (nameType.ToLower().IndexOf("image") == 0)
            {
                return AvilysDbType.Blob;
            }

            if (nameType.ToLower().IndexOf("int") == 0)
            {
                return AvilysDbType.Int;
            }

            if (nameType.ToLower().IndexOf("smallint") == 0)
            {
                return AvilysDbType.SmallInt;
            }

            if (nameType.ToLower().IndexOf("time") == 0)
            {
                return AvilysDbType.Time;
            }

            if (nameType.ToLower().IndexOf("timestamp") == 0)
            {
                return AvilysDbType.TimeStamp;
            }

            if (nameType.ToLower().IndexOf("tinyint") == 0)
            {
                return AvilysDbType.TinyInt;
            }

            if (nameType.ToLower().IndexOf("varbinary") == 0)
            {
                return AvilysDbType.Blob;
            }

            // Names starting with 'n', such as 'nvarchar', only match here, since the earlier
            // tests need the keyword at the start.
            if ((nameType.ToLower().IndexOf("varchar") == 0) || (nameType.ToLower().IndexOf("nvarchar") == 0))
            {
                return AvilysDbType.VarChar;
            }

            return AvilysDbType.Unknown;
        }

        /// <summary>
        /// Adds ';' unless the trimmed statement already ends with one, then a line break and the
        /// dialect's new-id query, so the batch holds two statements.
        /// </summary>
        private string AppendNewIdCommand(string sqlCommand)
        {
            StringBuilder sb = new StringBuilder(sqlCommand);

            if (!sqlCommand.Trim().EndsWith(";"))
            {
                sb.Append(";");
            }

            sb.AppendLine();

            sb.Append(GetNewIdCommand());

            return sb.ToString();
        }

        /// <summary>
        /// MySQL: 'SELECT * FROM T' with 10 becomes 'SELECT * FROM T LIMIT 0,10 '. SQL Server: '
        /// TOP 10 ' is inserted seven characters after the start of the first SELECT, past the
        /// keyword and the character after it, giving 'SELECT  TOP 10 * FROM T'.
        /// </summary>
        private string AppendResultLimitCommand(string sqlCommand, int resultLimit)
        {
            switch (this.databaseProvider)
            {
                case DatabaseProvider.MySql:
                    {
                        return sqlCommand + string.Format(AvilysDbHandler.MYSQL_RESULT_LIMIT_COMMAND, resultLimit);
                    }

                case DatabaseProvider.MsSql:
                    {
                        // The TOP clause goes to the first SELECT found anywhere in the text,
                        // ignoring case.
                        return sqlCommand.Insert(sqlCommand.IndexOf("SELECT", StringComparison.InvariantCultureIgnoreCase) + 7, string.Format(AvilysDbHandler.MSSQL_RESULT_LIMIT_COMMAND, resultLimit));
                    }
            }

            return AvilysDbHandler.MSSQL_RESULT_LIMIT_COMMAND;
        }

        /// <summary>
        /// Returns the dialect's query for the last generated key; an unknown provider gets the SQL
        /// Server form.
        /// </summary>
        private string GetNewIdCommand()
        {
            switch (this.databaseProvider)
            {
                case DatabaseProvider.MySql:
                    {
                        return MYSQL_NEW_ID_COMMAND;
                    }

                case DatabaseProvider.MsSql:
                    {
                        return MSSQL_NEW_ID_COMMAND;
                    }
            }

            return MSSQL_NEW_ID_COMMAND;
        }

        /// <summary>
        /// Returns the unformatted limit template for the current dialect, falling back to the SQL
        /// Server form.
        /// </summary>
        private string GetResultLimitCommand()
        {
            switch (this.databaseProvider)
            {
                case DatabaseProvider.MySql:
                    {
                        return MYSQL_RESULT_LIMIT_COMMAND;
                    }

                case DatabaseProvider.MsSql:
                    {
                        return MSSQL_RESULT_LIMIT_COMMAND;
                    }
            }

            return AvilysDbHandler.MSSQL_RESULT_LIMIT_COMMAND;
        }

        /// <summary>
        /// Affects only later SetData and SetDataByGuid calls; queries never run inside a
        /// transaction.
        /// </summary>
        public void TransactionsOn()
        {
            this.useTransactions = true;
        }

        public void TransactionsOff()
        {
            this.useTransactions = false;
        }

        /// <summary>
        /// Releases the connection through Dispose(true).
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);           
        }

        #region IDisposable Members

        private bool disposed = false;

        /// <summary>
        /// The disposed flag makes a second call do nothing, and the connection is disposed only
        /// when disposing is true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    connection.Dispose();
                }

                disposed = true;
            }
        }

        #endregion IDisposable Members

    }
}
