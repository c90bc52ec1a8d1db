// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System;
using System.Data;
using System.Data.Common;

namespace Devart.Data.Universal
{
    public class UniParameter
    {
        private readonly string parameterName;
        private readonly UniDbType uniDbType;

        public UniParameter(string parameterName, UniDbType type)
        {
            this.parameterName = parameterName ?? string.Empty;
            this.uniDbType = type;
        }

        public string ParameterName
        {
            get { return this.parameterName; }
        }

        /// <summary>
        /// A value never set goes to the server as NULL.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// The name without its '@' prefix: "ID" and "@ID" name the same parameter.
        /// </summary>
        internal string BareName
        {
            get { return this.parameterName.TrimStart('@'); }
        }

        internal DbParameter CreateProviderParameter(DbCommand command, bool sqlServer)
        {
            DbParameter p = command.CreateParameter();

            // SqlClient wants the '@'; MySqlConnector matches the name either way.
            p.ParameterName = sqlServer ? "@" + BareName : this.parameterName;

            DbType? dbType = UniDbTypeMap.ToDbType(this.uniDbType);
            if (dbType.HasValue) p.DbType = dbType.Value;

            p.Value = Value ?? DBNull.Value;

            return p;
        }
    }
}
