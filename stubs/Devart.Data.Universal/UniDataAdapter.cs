// Stand-in for Devart.Data.Universal (dotConnect Universal), written from its only caller,
// Jalvorio.Oblenex.Data.AvilysDbHandler. Not the vendor's library.
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;

namespace Devart.Data.Universal
{
    public class UniDataAdapter
    {
        public UniDataAdapter()
        {
        }

        public UniCommand SelectCommand { get; set; }

        /// <summary>
        /// Each result set of the command becomes a table (Table, Table1, ...); statements without
        /// a result set add none. Returns the number of rows read.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            using (DbCommand command = SelectCommand.CreateProviderCommand())
            using (DbDataAdapter adapter = CreateProviderAdapter(command))
            {
                return adapter.Fill(dataSet);
            }
        }

        private static DbDataAdapter CreateProviderAdapter(DbCommand command)
        {
            SqlCommand sqlCommand = command as SqlCommand;

            if (sqlCommand != null)
            {
                return new SqlDataAdapter(sqlCommand);
            }

            return new MySqlDataAdapter((MySqlCommand)command);
        }
    }
}
