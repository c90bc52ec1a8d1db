using System.Collections.Generic;
using System.Data;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Data
{
    /// <summary>
    /// One data command handed by AvilysDataManager to its worker thread, and the DataSet the
    /// worker hands back.
    /// </summary>
    public class DataExecParam
    {
        private string commandText;
        private DataCommandType commandType;
        private List<AvilysDbParam> dataParams;
        private bool returnNewId;
        private int resultLimit;
        private DataSet resultDataSet;

        public DataExecParam(string commandText, DataCommandType commandType, List<AvilysDbParam> dataParams, bool returnNewId, int resultLimit)
        {
            this.commandText = commandText;
            this.commandType = commandType;
            this.dataParams = dataParams;
            this.returnNewId = returnNewId;
            this.resultLimit = resultLimit;
        }

        public string CommandText
        {
            get { return commandText; }
        }

        public DataCommandType CommandType
        {
            get { return commandType; }
        }

        public List<AvilysDbParam> DataParams
        {
            get { return dataParams; }
        }

        public bool ReturnNewId
        {
            get { return returnNewId; }
        }

        public int ResultLimit
        {
            get { return resultLimit; }
        }

        public DataSet ResultDataSet
        {
            get { return resultDataSet; }
            set { resultDataSet = value; }
        }
    }
}
