using System;
using System.Threading;
using System.Windows.Forms;
using Jalvorio.Oblenex.Data;
using System.Data;
using Jalvorio.Oblenex.Common.Types;
using System.Security.Permissions;
using Jalvorio.Oblenex.Common.Interfaces;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using Jalvorio.Oblenex.Security;

namespace Jalvorio.Oblenex.Data
{
    public class AvilysDataManager : IAvilysDataMgr, IDisposable
    {
        #region Web service communication vars
        /// <summary>
        /// Highest web service version this client accepts; ExecuteThread refuses to send commands
        /// when the service reports a higher one.
        /// </summary>
        public const int webServiceClientVersion = 2;
        /// <summary>
        /// Zero means the service has not been asked yet. A version read successfully is kept for
        /// the life of the instance, while a failed read leaves zero, so the next command asks
        /// again.
        /// </summary>
        private int webServiceVersion = 0;
        #endregion

        #region Member declarations
        private bool disposed = false;

        // Db access
        public static volatile int UserID = -1;
        /// <summary>
        /// In direct mode this goes to AvilysDbHandler; in web service mode it is encrypted into
        /// Field1 of the request header.
        /// </summary>
        private string connectionStr;
        private DatabaseConnectionType dbConnectType;
        /// <summary>
        /// Used only in web service mode, as the endpoint URI; a value starting with "https" in any
        /// letter case switches on transport security.
        /// </summary>
        private string remoteAddress = null;

        // Status
        private AvilysDataResultCode resultCode;
        private string errMsg;
        /// <summary>
        /// Set by the handler, or taken from the NewId the service returns; Execute resets it to
        /// null before each command.
        /// </summary>
        private object newId;
        /// <summary>
        /// Set by the handler or taken from the service response; Execute resets it to 0 before
        /// each command.
        /// </summary>
        private int rowsAffected;

        // Other
        private bool useTransactions = true;
        #endregion

        /// <summary>
        /// UserID is static, so this sets the user for every instance in the process; each later
        /// command passes it to the handler or sends it to the service.
        /// </summary>
        public void SetUserID(int userid)
        {
            UserID = userid;
        }

        #region Constructor(s)
        public AvilysDataManager(DatabaseConnectionType dbConnectType, string connectionStr, string remoteAddress)
        {
            // The mutex is static, so commands from all instances run one at a time; the first
            // constructor creates it.
            if(mutex == null)
            {
                mutex = new System.Threading.Mutex();
            }

            this.dbConnectType = dbConnectType;
            this.connectionStr = connectionStr;
            this.remoteAddress = remoteAddress;

            // Starts as None, so Result is false until a command has run.
            this.resultCode = AvilysDataResultCode.None;
            this.errMsg = "";
            this.useTransactions = true;

        }
        #endregion


        /// <summary>
        /// Exact, case-sensitive match on the enum member name, e.g. "Success" gives Success; null or any
        /// unknown name gives None.
        /// </summary>
        private AvilysDataResultCode StringToAvilysDataResultCode(string resCode)
        {
            Array allCodes = Enum.GetValues(typeof(AvilysDataResultCode));
            foreach (AvilysDataResultCode code in allCodes)
            {
                if (code.ToString() == resCode)
                    return code;
            }

            return AvilysDataResultCode.None;
        }


        #region Soap casting functions
        /// <summary>
        /// Copies the five header fields from the service proxy type into the type that
        /// OblenexWSCommHelper.HeaderOk checks.
        /// </summary>
        private Jalvorio.Oblenex.Net.OblenexWSHeader CastSoapHeader(Jalvorio.AvilysWebService.AvilysWSHeader header)
        {
            Jalvorio.Oblenex.Net.OblenexWSHeader newHeader = new Jalvorio.Oblenex.Net.OblenexWSHeader();
            newHeader.Field1 = header.Field1;
            newHeader.Field2 = header.Field2;
            newHeader.Field3 = header.Field3;
            newHeader.Field4 = header.Field4;
            newHeader.Field5 = header.Field5;

            return newHeader;
        }
        private Jalvorio.AvilysWebService.AvilysDbParam[] CastDbParams(System.Collections.Generic.List<AvilysDbParam> dbParams)
        {
            // A null list passes through as null; an empty list gives an empty array.
            if (dbParams == null)
            {
                return null;
            }

            // The array keeps the list's order and length, copying each parameter's type, name and
            // value into the proxy type.
            Jalvorio.AvilysWebService.AvilysDbParam[] casted = new Jalvorio.AvilysWebService.AvilysDbParam[dbParams.Count];
            for (int i = 0; i < casted.Length; i++)
            {
                Jalvorio.AvilysWebService.AvilysDbParam param = new Jalvorio.AvilysWebService.AvilysDbParam();
                param.AvilysDbType = dbParams[i].AvilysDbType;
                param.ParameterName = dbParams[i].ParameterName;
                param.Value = dbParams[i].Value;
                casted[i] = param;
            }

            return casted;
        }
        #endregion

        /// <summary>
        /// A Mutex is owned per thread and can be taken again by the thread that holds it, each
        /// WaitOne needing its own ReleaseMutex; this lets a nested call on the UI thread enter
        /// while the outer call waits.
        /// </summary>
        private static volatile System.Threading.Mutex mutex;
        // The worker of the call running on this instance, and that call's status while a call
        // made during its wait holds the fields.
        private Thread worker;
        /// <summary>
        /// Layout is result code, error message, new id, rows affected, in the order Execute saves
        /// and restores them.
        /// </summary>
        private object[] workerStatus;

        /// <summary>
        /// Runs one command, on the worker thread or on the caller's thread when a debugger is
        /// attached. It writes the status straight into resultCode, errMsg, newId and rowsAffected
        /// and the DataSet into the DataExecParam, which Execute reads once the thread has stopped.
        /// </summary>
        private void ExecuteThread(Object dataExecParam)
        {
            DataExecParam self = (DataExecParam)dataExecParam;

            if (this.dbConnectType == DatabaseConnectionType.Direct || this.dbConnectType == DatabaseConnectionType.DirectWithSsl)
            {
                // The handler is created per command with the current static UserID and the local
                // time zone id, and the finally block disposes it even when Execute throws.
                AvilysDbHandler dbh = new AvilysDbHandler(connectionStr, UserID, TimeZoneInfo.Local.Id);
                try
                {

                    if (!useTransactions)
                        dbh.TransactionsOff();

                    // The status fields are passed by ref, so the handler sets the result code,
                    // message, new id and row count directly.
                    self.ResultDataSet = dbh.Execute(self.CommandType, self.CommandText, self.DataParams, ref resultCode, ref errMsg, self.ReturnNewId, ref newId, ref rowsAffected, self.ResultLimit);
                }
                finally
                {
                    dbh.Dispose();
                }
            }
            else
            {
                // A new binding and client are built for each command; 30-minute send and receive
                // timeouts and maximal buffer, message and string sizes let large results through.
                System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                binding.Name = "AvilysServiceSoap";
                binding.ReceiveTimeout = new TimeSpan(0, 30, 0);
                binding.SendTimeout = new TimeSpan(0, 30, 0);
                binding.MaxBufferSize = int.MaxValue;
                binding.MaxReceivedMessageSize = 2147483647;
                binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

                bool isHttps = (this.remoteAddress.ToLower().IndexOf("https") == 0);
                if (isHttps)
                {
                    // Need this for HTTPS - don't ask me why...
                    binding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                    // ServicePointManager settings are process-wide, so this callback and the
                    // protocol list below also apply to other HTTPS connections the process makes.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ServerCertificateValidation);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                }

                System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(new Uri(this.remoteAddress));

                Jalvorio.AvilysWebService.AvilysServiceSoapClient client = new Jalvorio.AvilysWebService.AvilysServiceSoapClient(binding, endpoint);

                // Field1 carries the encrypted connection string, Field2 and Field3 the logon;
                // Field4 and Field5 are read from the header the service returns.
                Jalvorio.AvilysWebService.AvilysWSHeader header = new Jalvorio.AvilysWebService.AvilysWSHeader();
                header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
                header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
                header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

                Jalvorio.AvilysWebService.AvilysDataInitParams dataParams = new Jalvorio.AvilysWebService.AvilysDataInitParams();
                dataParams.CommandType = self.CommandType;
                // Only the command text is encrypted here; parameter values are sent as
                // CastDbParams copied them.
                dataParams.InitData = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(self.CommandText);
                dataParams.DataParams = CastDbParams(self.DataParams);
                dataParams.NeedNewId = self.ReturnNewId;
                // Execute has already reset newId to null and rowsAffected to 0, so these send
                // those starting values.
                dataParams.NewId = newId;
                dataParams.RowsAffected = rowsAffected;
                dataParams.ResultLimit = self.ResultLimit;
                dataParams.UseTransactions = useTransactions;
                dataParams.ClientTimeZoneId = TimeZoneInfo.Local.Id;
                dataParams.UserId = UserID;

                bool ok = false;

                if (webServiceVersion == 0)
                {
                    try
                    {
                        // If this call throws, the command is not sent, the status becomes
                        // WebServiceConnectError with the exception message, and webServiceVersion
                        // stays 0.
                        webServiceVersion = client.GetCurrentWSVersion();
                    }
                    catch (Exception ex)
                    {
                        self.ResultDataSet = null;
                        this.resultCode = AvilysDataResultCode.WebServiceConnectError;
                        this.errMsg = ex.Message;
                        return;
                    }

                }

                // With the client at version 2, a service reporting 3 gives "Module version too
                // old" without sending the command; since the version is cached, every later
                // command on this instance fails the same way.
                if (webServiceVersion > webServiceClientVersion)
                {
                    self.ResultDataSet = null;
                    this.resultCode = AvilysDataResultCode.WebServiceConnectError;
                    this.errMsg = "Module version too old";
                    return;
                }

                try
                {

                    // header and dataParams are passed by ref and come back holding the service's
                    // response header, new id and row count.
                    DataSet dataSet = client.Execute(ref header, ref dataParams);
                    RepairDatasetStrings(ref dataSet);
                    self.ResultDataSet = dataSet;
                    // The client is closed only on this success path.
                    client.Close();
                    ok = true;
                }
                catch (Exception ex)
                {
                    // Any exception from the call, the string repair or Close leaves a null
                    // DataSet and WebServiceConnectError with the exception message.
                    self.ResultDataSet = null;
                    this.resultCode = AvilysDataResultCode.WebServiceConnectError;
                    this.errMsg = ex.Message;
                }

                if (ok)
                {
                    this.newId = dataParams.NewId;
                    this.rowsAffected = dataParams.RowsAffected;

                    // If HeaderOk rejects the header, resultCode stays None from Execute's reset,
                    // so Result is false, and errMsg keeps whatever HeaderOk left in it by ref.
                    Jalvorio.Oblenex.Net.OblenexWSHeader myHead = CastSoapHeader(header);
                    string challenge = "";
                    // When HeaderOk accepts the response header (signed by the service), the result
                    // code and message come from the encrypted Field4 and Field5 of that header.
                    if (OblenexWSCommHelper.HeaderOk(myHead, ref challenge, ref errMsg))
                    {
                        DateTime ctx = new DateTime().ToUniversalTime();
                        this.resultCode = StringToAvilysDataResultCode(OblenexWSCommHelper.Decrypt(myHead.Field4, ref ctx));
                        DateTime ctx1 = new DateTime().ToUniversalTime();
                        this.errMsg = OblenexWSCommHelper.Decrypt(myHead.Field5, ref ctx1);
                    }
                }
            }
        }

        #region Dataset repair functions
        /// <summary>
        /// For each table, collects the indexes of string-typed columns and then rewrites those
        /// values in every row through ReplaceCRLF; a null DataSet or one with no tables is left as
        /// is.
        /// </summary>
        private void RepairDatasetStrings(ref DataSet ds)
        {
            if (ds == null) return;
            if (ds.Tables.Count == 0) return;

            System.Collections.Generic.List<int> stringCols = new System.Collections.Generic.List<int>();

            // Loop all tables in dataset
            foreach (DataTable table in ds.Tables)
            {
                // The index list is reused across tables, so it is cleared per table.
                stringCols.Clear();

                // Loop all columns in table
                foreach (DataColumn col in table.Columns)
                {
                    // Add to list if string column
                    if (col.DataType == typeof(System.String))
                    {
                        stringCols.Add(table.Columns.IndexOf(col));
                    }
                }

                // Exec repair if string columns found
                if (stringCols.Count > 0)
                {
                    // Loop all rows
                    foreach (DataRow row in table.Rows)
                    {
                        // Loop all string columns
                        foreach (int strCol in stringCols)
                        {
                            // Convert.ToString turns DBNull into an empty string, so null values
                            // in string columns come back as "" after this step.
                            row[strCol] = ReplaceCRLF(Convert.ToString(row[strCol]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes every line break to CR LF, but only when the string holds at least one LF; a
        /// string with only lone CRs is returned unchanged.
        /// </summary>
        private string ReplaceCRLF(string str)
        {
            string res = str;
            if (res.IndexOf("\n") < 0) return res;
            // Order matters: CR LF and lone CR are folded to LF first, then every LF is expanded.
            // "a\r\nb\rc\nd" becomes "a\nb\nc\nd" and then "a\r\nb\r\nc\r\nd"; expanding first
            // would turn CR LF into CR CR LF.
            res = res.Replace("\r\n", "\n");
            res = res.Replace("\r", "\n");
            res = res.Replace("\n", "\r\n");
            return res;
        }
        #endregion





        /// <summary>
        /// Static because it is registered on the process-wide ServicePointManager; any SSL policy
        /// error, such as a name mismatch or chain error, makes it return false, and the connection
        /// then fails.
        /// </summary>
        private static bool ServerCertificateValidation(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }


        #region Execute overloads
        /// <summary>
        /// The shorter overloads pass null parameters, a result limit of 0 and no new id to the
        /// full overload.
        /// </summary>
        public DataSet Execute(string commandText, DataCommandType commandType)
        {
            return this.Execute(commandText, commandType, null, 0, false);
        }
        public DataSet Execute(string commandText, DataCommandType commandType, int resultLimit)
        {
            return this.Execute(commandText, commandType, null, resultLimit, false);
        }
        public DataSet Execute(string commandText, DataCommandType commandType, int resultLimit, bool returnNewId)
        {
            return this.Execute(commandText, commandType, null, resultLimit, returnNewId);
        }
        public DataSet Execute(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams)
        {
            return this.Execute(commandText, commandType, dataParams, 0, false);
        }
        public DataSet Execute(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit)
        {
            return this.Execute(commandText, commandType, dataParams, resultLimit, false);
        }
        /// <summary>
        /// Every Execute and ExecuteUnhandled overload ends here: take the mutex, settle any
        /// running outer worker, raise the before event, reset the status, run the command, restore
        /// a saved status, raise the after event and release.
        /// </summary>
        public DataSet Execute(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit, bool returnNewId)
        {
            DataSet dataSet = null;
            Thread outerWorker = null;
            object[] outerStatus = null;

            try
            {
                // Blocks other threads until the ReleaseMutex in the finally below; a nested call
                // on the thread that already holds the mutex passes straight through.
                mutex.WaitOne();

                // A call made from a UI event pumped below enters the mutex again on this thread.
                // It lets the running call's worker finish and keeps that call's status, which the
                // running call takes back when its wait ends.
                outerWorker = worker;
                if (outerWorker != null)
                {
                    // Waiting until the outer worker has stopped ensures that its status is in the
                    // fields before they are saved; pumping messages keeps the window responsive
                    // meanwhile.
                    while (outerWorker.IsAlive)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    // A non-null workerStatus means a deeper nested call already saved the outer
                    // status, and the fields now hold that nested call's result, so the saved copy
                    // is kept; otherwise the fields still hold the outer worker's status and are
                    // copied.
                    outerStatus = workerStatus ?? new object[] { resultCode, errMsg, newId, rowsAffected };
                    workerStatus = null;
                }

                // Before handlers run ahead of the status reset, so they still see the previous
                // command's status.
                this.RaiseBeforeExecute();

                this.resultCode = AvilysDataResultCode.None;
                this.errMsg = "";
                this.newId = null;
                this.rowsAffected = 0;

                DataExecParam param = new DataExecParam(commandText, commandType, dataParams, returnNewId, resultLimit);

                // With a debugger attached the command runs on the calling thread and no worker is
                // recorded.
                if (System.Diagnostics.Debugger.IsAttached)
                    this.ExecuteThread(param);
                else
                {
                    // Start the thread
                    Thread t = new Thread(new ParameterizedThreadStart(ExecuteThread));
                    worker = t;
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start(param);

                    // Wait until done
                    while (t.ThreadState != ThreadState.Stopped && t.ThreadState != ThreadState.Aborted)
                    {
                        // Pumping here lets UI events, including nested Execute calls, run while
                        // the command is in flight; the 10 ms sleep keeps the loop from spinning.
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }

                    // Set only when a nested call ran during the wait: it holds this call's own
                    // status, which the nested call's reset overwrote in the fields.
                    if (workerStatus != null)
                    {
                        this.resultCode = (AvilysDataResultCode)workerStatus[0];
                        this.errMsg = (string)workerStatus[1];
                        this.newId = workerStatus[2];
                        this.rowsAffected = (int)workerStatus[3];
                        workerStatus = null;
                    }
                }

                try
                {
                    dataSet = param.ResultDataSet;
                }
                finally
                {
                    // After handlers run once the result has been read, so they see this command's
                    // final status.
                    RaiseAfterExecute();
                }
            }
            finally
            {
                // Gives back the outer call's worker and saved status, which that call reads when
                // its wait ends; for a top-level call both return to null.
                worker = outerWorker;
                workerStatus = outerStatus;
                // Matches the WaitOne above, so a nested call gives back only its own hold on the
                // mutex.
                mutex.ReleaseMutex();
            }

            return dataSet;
        }
        /// <summary>
        /// The ref overloads hand the DataSet out through the parameter and return Result, true
        /// only for Success, using the same defaults as the DataSet overloads.
        /// </summary>
        public bool Execute(ref DataSet dataSet, string commandText, DataCommandType commandType)
        {
            return this.Execute(ref dataSet, commandText, commandType, null, 0, false);
        }
        public bool Execute(ref DataSet dataSet, string commandText, DataCommandType commandType, int resultLimit, bool needNewId)
        {
            return this.Execute(ref dataSet, commandText, commandType, null, resultLimit, needNewId);
        }
        public bool Execute(ref DataSet dataSet, string commandText, DataCommandType commandType, int resultLimit)
        {
            return this.Execute(ref dataSet, commandText, commandType, null, resultLimit, false);
        }
        public bool Execute(ref DataSet dataSet, string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit)
        {
            return this.Execute(ref dataSet, commandText, commandType, dataParams, resultLimit, false);
        }
        public bool Execute(ref DataSet dataSet, string commandText, DataCommandType commandType, 
            System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit, bool needNewId)
        {
            dataSet = this.Execute(commandText, commandType, dataParams, resultLimit, needNewId);
            return this.Result;
        }
        /// <summary>
        /// Turns any result code other than Success, including None, into a plain Exception
        /// carrying ErrMsg; the other ExecuteUnhandled overloads do the same with their arguments.
        /// </summary>
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType)
        {
            DataSet retSet = this.Execute(commandText, commandType);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType, int resultLimit)
        {
            DataSet retSet = this.Execute(commandText, commandType, resultLimit);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType, int resultLimit, bool returnNewId)
        {
            DataSet retSet = this.Execute(commandText, commandType, resultLimit, returnNewId);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams)
        {
            DataSet retSet = this.Execute(commandText, commandType, dataParams);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit)
        {
            DataSet retSet = this.Execute(commandText, commandType, dataParams, resultLimit);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        public DataSet ExecuteUnhandled(string commandText, DataCommandType commandType, System.Collections.Generic.List<AvilysDbParam> dataParams, int resultLimit, bool returnNewId)
        {
            DataSet retSet = this.Execute(commandText, commandType, dataParams, resultLimit, returnNewId);
            if (this.Result)
            {
                return retSet;
            }
            else
            {
                throw new Exception(this.errMsg);
            }
        }
        #endregion

        #region IDisposeable members
        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Use SuppressFinalize in case a subclass implements a finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">If true, class is being disposed explicitly.</param>
        /// <remarks>
        /// CA1063 indicates to *not* create a finalizer in a class that does not have
        /// unmanaged resources.
        /// </remarks>
        private void Dispose(bool disposing)
        {
            // Always make sure the object has not already
            // been disposed.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all
                // managed resources.
                if (disposing)
                {
                }

                // Only the flag is set; the static mutex stays in use by other instances.
                this.disposed = true;
            }
        }
        #endregion IDisposeable members

        public AvilysDataResultCode ResultCode
        {
            get
            {
                return resultCode;
            }
        }
        /// <summary>
        /// False before any command, while the code is still None, and after a rejected response
        /// header.
        /// </summary>
        public bool Result
        {
            get
            {
                return this.resultCode == AvilysDataResultCode.Success;
            }
        }
        public string ErrMsg
        {
            get
            {
                return errMsg;
            }
        }
        public object NewId
        {
            get
            {
                // Reset to null at the start of each command.
                return this.newId;
            }
        }
        public int RowsAffected
        {
            get
            {
                return this.rowsAffected;
            }
        }

        #region Data utility functions
        /// <summary>
        /// Unboxes directly, so the value must be an Int32, unlike GetSmallInt, which converts;
        /// DBNull gives 0.
        /// </summary>
        public int GetInt(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (int)reader[fieldName];
            else
                return 0;
        }
        /// <summary>
        /// The value is converted, so the byte the provider returns for a tinyint column reads as
        /// well.
        /// </summary>
        public short GetTinyInt(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return Convert.ToInt16(reader[fieldName]);
            else
                return 0;
        }
        /// <summary>
        /// The value is converted, so the Int16 the provider returns for a smallint column reads
        /// as well.
        /// </summary>
        public int GetSmallInt(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return Convert.ToInt32(reader[fieldName]);
            else
                return 0;
        }
        /// <summary>
        /// Unboxes directly, so the value must be an Int64; DBNull gives 0.
        /// </summary>
        public long GetBigInt(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (long)reader[fieldName];
            else
                return (long)0;
        }
        public decimal GetDecimal(System.Data.DataTableReader reader, string fieldName)
        {
            // Unboxes directly, so the value must be a decimal; DBNull gives 0.
            if (reader[fieldName] != DBNull.Value)
                return (decimal)reader[fieldName];
            else
                return new decimal(0);
        }
        public string GetString(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (string)reader[fieldName];
            else
                return "";
        }
        /// <summary>
        /// Only a value that converts to 1 reads true, such as 1, true or "1"; 0, 2 and DBNull read
        /// false.
        /// </summary>
        public bool GetBool(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (Convert.ToInt32(reader[fieldName]) == 1);
            else
                return false;
        }
        public DateTime GetDateTime(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (DateTime)reader[fieldName];
            else
                return DateTime.MinValue;
        }
        public byte[] GetBlob(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return (byte[])reader[fieldName];
            else
                return new byte[0];
        }
        public object GetObject(System.Data.DataTableReader reader, string fieldName)
        {
            if (reader[fieldName] != DBNull.Value)
                return reader[fieldName];

            // Unlike the typed getters, DBNull becomes null here.
            return null;
        }
        #endregion

        #region Static functions
        public static string BuildConnectionString(string provider, string server, string database, string user, string password, 
            bool unicode, bool ssl)
        {
            // Delegates entirely to AvilysDbHandler.BuildConnectionString.
            return AvilysDbHandler.BuildConnectionString(provider, server, database, user, password, unicode, ssl);
        }
        public static string GetDatabaseProviderString(DatabaseProvider provider)
        {
            // MySql maps to "MySQL" and MsSql to "SQL Server"; any other provider gives an empty
            // string.
            if (provider == DatabaseProvider.MySql)
                return "MySQL";
            else if (provider == DatabaseProvider.MsSql)
                return "SQL Server";
            else
                return "";
        }
        #endregion

        #region Events

        public event BeforeExecuteDataCommandEventHandler BeforeExecuteCommand;
        public virtual void RaiseBeforeExecute()
        {
            // The handler is copied to a local so that a subscriber removed on another thread
            // between the null check and the call does not cause a NullReferenceException; Execute
            // calls this with the mutex held.
            BeforeExecuteDataCommandEventHandler handler = BeforeExecuteCommand;
            if (handler != null)
            {
                handler(this);
            }
        }

        public event AfterExecuteDataCommandEventHandler AfterExecuteCommand;
        public virtual void RaiseAfterExecute()
        {
            // Execute calls this with the mutex held after the result is read, so handlers can
            // read ResultCode, ErrMsg, NewId and RowsAffected for that command.
            AfterExecuteDataCommandEventHandler handler = AfterExecuteCommand;
            if (handler != null)
            {
                handler(this);
            }
        }
        #endregion

        #region Transactions
        /// <summary>
        /// Per instance and read at each command: the direct path calls TransactionsOff on the
        /// handler when this is off, and the web path sends the flag as UseTransactions. The
        /// constructor starts with transactions on.
        /// </summary>
        public void TransactionsOn()
        {
            useTransactions = true;
        }
        public void TransactionsOff()
        {
            useTransactions = false;
        }
        #endregion
    }
}
