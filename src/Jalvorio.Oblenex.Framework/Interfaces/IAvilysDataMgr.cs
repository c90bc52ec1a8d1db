using System;
using System.Collections.Generic;
using System.Data;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// Runs data commands against the selected database (directly or through the web service).
    /// ResultCode, Result, ErrMsg and NewId describe the last Execute.
    /// </summary>
    public interface IAvilysDataMgr : IDisposable
    {
        DataSet Execute(string commandText, DataCommandType commandType);
        DataSet Execute(string commandText, DataCommandType commandType, List<AvilysDbParam> dataParams);
        DataSet Execute(string commandText, DataCommandType commandType, List<AvilysDbParam> dataParams, int resultLimit);
        DataSet Execute(string commandText, DataCommandType commandType, List<AvilysDbParam> dataParams, int resultLimit, bool returnNewId);

        AvilysDataResultCode ResultCode { get; }
        bool Result { get; }
        string ErrMsg { get; }
        object NewId { get; }

        void SetUserID(int userid);

        event BeforeExecuteDataCommandEventHandler BeforeExecuteCommand;
        event AfterExecuteDataCommandEventHandler AfterExecuteCommand;
    }
}
