// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System;
using System.Data;
using System.Data.Common;

namespace Devart.Data.Universal
{
    public class UniCommand
    {
        private readonly string commandText;
        private readonly UniConnection connection;
        private readonly UniParameterCollection parameters = new UniParameterCollection();

        public UniCommand(string commandText, UniConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public UniParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Nothing to do: commands go to the server as text with their parameters filled in,
        /// which keeps session variables and several statements in one command working.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// First column of the first row of the first result set ("INSERT ...; SELECT LAST_INSERT_ID()"
        /// gives the id); null when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            using (DbCommand command = CreateProviderCommand())
            {
                return command.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery()
        {
            using (DbCommand command = CreateProviderCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The provider's command on the open connection, in the connection's open transaction.
        /// </summary>
        internal DbCommand CreateProviderCommand()
        {
            if (this.connection == null || this.connection.Inner == null || this.connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection is not opened.");
            }

            DbCommand command = this.connection.Inner.CreateCommand();
            command.CommandText = this.commandText;
            command.Transaction = this.connection.CurrentTransaction;

            foreach (UniParameter p in this.parameters)
            {
                command.Parameters.Add(p.CreateProviderParameter(command, this.connection.IsSqlServer));
            }

            return command;
        }
    }
}
