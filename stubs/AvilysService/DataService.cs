// Stand-in for the vendor's data web service (AvilysServiceSoap), written from the client's calls
// (AvilysServiceSoapClient / AvilysDataManager). Execute checks the request header with the
// framework's OblenexWSCommHelper.HeaderOk, runs the command through AvilysDbHandler on the
// connection string in Field1, and answers with a signed header carrying the result code (Field4)
// and the error text (Field5), the result DataSet and initParams with NewId and RowsAffected.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using Jalvorio.AvilysWebService;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex.Net;
using Jalvorio.Oblenex.Security;

namespace AvilysService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class DataService : AvilysServiceSoap
    {
        /// <summary>
        /// The version this service speaks; AvilysDataManager refuses a service newer than its
        /// webServiceClientVersion.
        /// </summary>
        public const int WSVersion = 2;

        private readonly TextWriter log;

        public DataService(TextWriter log)
        {
            this.log = log;
        }

        public int GetCurrentWSVersion()
        {
            return WSVersion;
        }

        public ExecuteResponse Execute(ExecuteRequest request)
        {
            ExecuteResponse response = new ExecuteResponse();
            Jalvorio.AvilysWebService.AvilysDataInitParams initParams = request.initParams ?? new Jalvorio.AvilysWebService.AvilysDataInitParams();
            response.initParams = initParams;

            AvilysDataResultCode resultCode = AvilysDataResultCode.None;
            string errMsg = "";
            string connectionStr = "";
            string commandText = "";
            string field4 = "";

            if (request.AvilysWSHeader == null || !OblenexWSCommHelper.HeaderOk(ToOblenexHeader(request.AvilysWSHeader), ref connectionStr, ref field4))
            {
                resultCode = AvilysDataResultCode.InvalidRequest;
                errMsg = "Request header refused (logon or time stamp not valid).";
            }
            else
            {
                DateTime stamp = DateTime.UtcNow;
                commandText = OblenexWSCommHelper.Decrypt(initParams.InitData, ref stamp);
                object newId = initParams.NewId;
                int rowsAffected = 0;
                try
                {
                    AvilysDbHandler dbh = new AvilysDbHandler(connectionStr, initParams.UserId, initParams.ClientTimeZoneId);
                    try
                    {
                        if (!initParams.UseTransactions)
                            dbh.TransactionsOff();
                        response.ExecuteResult = dbh.Execute(initParams.CommandType, commandText, ToDbParams(initParams.DataParams),
                            ref resultCode, ref errMsg, initParams.NeedNewId, ref newId, ref rowsAffected, initParams.ResultLimit);
                    }
                    finally
                    {
                        dbh.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.DatabaseConnectError;
                    errMsg = ex.Message;
                }
                initParams.NewId = newId;
                initParams.RowsAffected = rowsAffected;
            }

            response.AvilysWSHeader = new AvilysWSHeader();
            response.AvilysWSHeader.Field1 = OblenexWSCommHelper.Encrypt(Environment.MachineName);
            response.AvilysWSHeader.Field2 = OblenexWSCommHelper.WSLogonUserName;
            response.AvilysWSHeader.Field3 = OblenexWSCommHelper.WSLogonPassword;
            response.AvilysWSHeader.Field4 = OblenexWSCommHelper.Encrypt(resultCode.ToString());
            response.AvilysWSHeader.Field5 = OblenexWSCommHelper.Encrypt(errMsg ?? "");

            log.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2} [{3}] {4}{5}", DateTime.Now, resultCode, initParams.CommandType,
                initParams.DataParams == null ? 0 : initParams.DataParams.Length, OneLine(commandText),
                string.IsNullOrEmpty(errMsg) ? "" : " | " + OneLine(errMsg));
            return response;
        }

        public IAsyncResult BeginExecute(ExecuteRequest request, AsyncCallback callback, object asyncState)
        {
            TaskCompletionSource<ExecuteResponse> done = new TaskCompletionSource<ExecuteResponse>(asyncState);
            done.SetResult(Execute(request));
            if (callback != null)
                callback(done.Task);
            return done.Task;
        }

        public ExecuteResponse EndExecute(IAsyncResult result)
        {
            return ((Task<ExecuteResponse>)result).Result;
        }

        private static OblenexWSHeader ToOblenexHeader(AvilysWSHeader header)
        {
            OblenexWSHeader h = new OblenexWSHeader();
            h.Field1 = header.Field1;
            h.Field2 = header.Field2;
            h.Field3 = header.Field3;
            h.Field4 = header.Field4;
            h.Field5 = header.Field5;
            return h;
        }

        private static List<Jalvorio.Oblenex.Common.Types.AvilysDbParam> ToDbParams(Jalvorio.AvilysWebService.AvilysDbParam[] wire)
        {
            if (wire == null)
                return null;
            List<Jalvorio.Oblenex.Common.Types.AvilysDbParam> list = new List<Jalvorio.Oblenex.Common.Types.AvilysDbParam>();
            foreach (Jalvorio.AvilysWebService.AvilysDbParam p in wire)
                list.Add(new Jalvorio.Oblenex.Common.Types.AvilysDbParam(p.ParameterName, p.AvilysDbType, p.Value));
            return list;
        }

        private static string OneLine(string text)
        {
            return (text ?? "").Replace("\r", " ").Replace("\n", " ").Trim();
        }
    }
}
