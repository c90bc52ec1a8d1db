using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Data
{
    /// <summary>
    /// Full params Avilys Data expects to get. You don't have to fill them all yourself... look below.
    /// </summary>
    public class AvilysDataInitParams
    {
        private byte[] initData;
        private DataCommandType commandType;
        private List<AvilysDbParam> dataParams;
        private bool returnNewId;
        /// <summary>
        /// NewId and RowsAffected are results written back after the command, not inputs; both
        /// start at their defaults (null and 0).
        /// </summary>
        private object newId;
        private int rowsAffected;
        private int resultLimit;
        /// <summary>
        /// This tells Avilys if it needs to wrap your command in a transaction or not.
        /// Default is 'true', meaning, it will wrap the command call in a transaction.
        /// </summary>
        private bool useTransactions;
        private string clientTimeZoneId;
        private int userId;

        public AvilysDataInitParams()
        {
            // Starts as an empty array rather than null, so InitData can be read without a null
            // check until a caller assigns its own value; the setter does not stop null being
            // assigned later.
            initData = new byte[0];
            commandType = DataCommandType.ServerSideProcessing;
            // Starts as an empty list so callers can add parameters straight away; like InitData,
            // the setter accepts null.
            dataParams = new List<AvilysDbParam>();
            returnNewId = false;
            newId = null;
            rowsAffected = 0;
            resultLimit = 0;
            useTransactions = true;
            // An empty string means no client time zone was given; nothing here checks that a set
            // value is a valid zone id.
            clientTimeZoneId = "";
            // -1 stands for no user set; callers that need a real user must assign UserId before
            // the command runs.
            userId = -1;
        }
        /// <summary>
        /// Data used to initialize stuff
        /// </summary>
        public byte[] InitData { get { return initData; } set { initData = value; } }

        /// <summary>
        /// One of the available command types, see <see cref="DataCommandType"/>
        /// </summary>
        public DataCommandType CommandType { get { return commandType; } set { commandType = value; } }

        /// <summary>
        /// Params used for every command. This can be empty.
        /// </summary>
        public List<AvilysDbParam> DataParams { get { return dataParams; } set { dataParams = value; } }

        /// <summary>
        /// Tells if the database should return a new ID after finishing the command.
        /// Specify this if your command creates a new row and you want the newly generated ID
        /// back so you can use it. In this case Avilys returns this ID in the 'newId' value.
        /// Default is false.
        /// </summary>
        public bool NeedNewId { get { return returnNewId; } set { returnNewId = value; } }

        /// <summary>
        /// Tells the server to return N or less results - this is used to achieve pagination.
        /// Default is 0, meaning all results.
        /// </summary>
        public int ResultLimit { get { return resultLimit; } set { resultLimit = value; } }

        /// <summary>
        /// If newly created ID is returned, it will be stored in this value.
        /// Default is null.
        /// </summary>
        public object NewId { get { return newId; } set { newId = value; } }

        /// <summary>
        /// If rows are affected, this value will contain that number.
        /// Default is 0.
        /// </summary>
        public int RowsAffected { get { return rowsAffected; } set { rowsAffected = value; } }

        /// <summary>
        /// Specifies if the command should be wrapped in a transaction
        /// Default is 'true'
        /// </summary>
        public bool UseTransactions { get { return useTransactions; } set { useTransactions = value; } }

        /// <summary>
        /// Time zone id of the client making the call. Default is an empty string.
        /// </summary>
        public string ClientTimeZoneId { get { return clientTimeZoneId; } set { clientTimeZoneId = value; } }

        /// <summary>
        /// Id of the calling user. Default is -1 until assigned.
        /// </summary>
        public int UserId { get { return userId; } set { userId = value; } }
    }
}
