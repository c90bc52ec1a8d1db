using System;
using System.Collections.Generic;
using System.Data;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Database-level questions asked on the server connection ("master": the master database on
    /// SQL Server, no database on MySQL): does a database exist, create it, is it read-only.
    /// </summary>
    public static class DbMgr
    {
        /// <summary>
        /// True when the database can be read but not written. On MySQL this is the server's
        /// read_only switch; on SQL Server the database's own read-only flag. The dialect is
        /// found by asking the MySQL form first. A connection that answers neither form counts
        /// as writable, so the schema update that follows reports the real error.
        /// </summary>
        public static bool DbIsReadOnly(IAvilysDataMgr masterDataManager, string databaseName)
        {
            if (masterDataManager == null)
            {
                return false;
            }

            DataSet ds = masterDataManager.Execute("SELECT @@GLOBAL.read_only", DataCommandType.Query, new List<AvilysDbParam>());
            if (!masterDataManager.Result)
            {
                List<AvilysDbParam> paramList = new List<AvilysDbParam>();
                paramList.Add(new AvilysDbParam("DbName", AvilysDbType.NVarChar, databaseName));
                ds = masterDataManager.Execute("SELECT is_read_only FROM sys.databases WHERE name = @DbName", DataCommandType.Query, paramList);
                if (!masterDataManager.Result)
                {
                    return false;
                }
            }
            return FirstCellIsTrue(ds);
        }

        /// <summary>
        /// True when the server holds a database of this name. Throws when the server cannot be
        /// asked.
        /// </summary>
        public static bool DatabaseExists(IAvilysDataMgr masterDataManager, DatabaseProvider dbProvider, string databaseName)
        {
            string sql;
            if (dbProvider == DatabaseProvider.MsSql)
            {
                sql = "SELECT name FROM sys.databases WHERE name = @DbName";
            }
            else
            {
                sql = "SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @DbName";
            }
            List<AvilysDbParam> paramList = new List<AvilysDbParam>();
            paramList.Add(new AvilysDbParam("DbName", AvilysDbType.NVarChar, databaseName));
            DataSet ds = masterDataManager.Execute(sql, DataCommandType.Query, paramList);
            if (!masterDataManager.Result)
            {
                throw new Exception(masterDataManager.ErrMsg);
            }
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Creates an empty database. Throws on failure.
        /// </summary>
        public static void CreateDatabase(IAvilysDataMgr masterDataManager, DatabaseProvider dbProvider, string databaseName)
        {
            // A database name cannot be a parameter; it is quoted as an identifier instead.
            string sql;
            if (dbProvider == DatabaseProvider.MsSql)
            {
                sql = "CREATE DATABASE [" + databaseName.Replace("]", "]]") + "]";
            }
            else
            {
                sql = "CREATE DATABASE `" + databaseName.Replace("`", "``") + "`";
            }
            masterDataManager.Execute(sql, DataCommandType.NonQuery, new List<AvilysDbParam>());
            if (!masterDataManager.Result)
            {
                throw new Exception(masterDataManager.ErrMsg);
            }
        }

        private static bool FirstCellIsTrue(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            object value = ds.Tables[0].Rows[0][0];
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            return Convert.ToInt64(value) != 0;
        }
    }
}
