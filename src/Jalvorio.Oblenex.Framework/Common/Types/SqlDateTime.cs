/*
 * Declares delegate signatures for data-command, help, language, license and module-request
 * callbacks. It also declares SqlDateTime, whose MinValue is a fixed early date.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvorio.Oblenex.Common.Types
{
    public delegate void AfterExecuteDataCommandEventHandler(object sender);
    public delegate void BeforeExecuteDataCommandEventHandler(object sender);
    public delegate void HelpRequestedEventHandler(Guid moduleId, string moduleFileName, object contextInfo);
    public delegate void LanguageChangedEventHandler(string language);
    public delegate void LanguageExportingEventHandler();
    public delegate LicenseRequestResultType LicenseRequestedEventHandler(Guid moduleId, Boolean silent);
    public delegate LicenseRequestResultType LicenseRequestedEventHandlerEx(Guid moduleId, Boolean silent, ref string ErrMsg);

    public delegate bool AvilysModuleRequestedEventHandler(string moduleId);

    /// <summary>
    /// Runs a command and returns a DataSet. The result code, error message, new id and affected
    /// row count come back through the ref parameters, and resultLimit is passed in.
    /// </summary>
    public delegate DataSet DataExecuteCallbackHandler(DataCommandType commandType, string cmd, List<AvilysDbParam> dataParams, ref AvilysDataResultCode resultCode, ref string errMsg, bool needNewId, ref Object newId, ref int rowsAffected, int resultLimit);



    public static class SqlDateTime
    {
        /// <summary>
        /// Builds a new DateTime on each call, fixed at 1 January 1800, which differs from
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime MinValue { get { return new DateTime(1800, 1, 1); } }
    }
}
