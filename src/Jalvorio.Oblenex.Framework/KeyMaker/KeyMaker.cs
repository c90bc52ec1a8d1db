/*
 * Wraps a SOAP license-key web service behind client calls for license detail, license
 * inactivation, update XML, price lists, web store user accounts and license purchases. Each
 * public method builds its own BasicHttpBinding and generated client against the stored endpoint.
 * It then fills the first three header fields with the encrypted connection string and the shared
 * logon name and password. Each method other than GetWSVersion asks the server for its version
 * only while the cached value is 0, and stops with a Fail result when that version is above the
 * client's own number. After its operation returns, each method other than GetWSVersion copies the
 * response header to the type HeaderOk accepts, checks it, and decrypts Field4 into ResultCode and
 * Field5 into the caller's error message. The endpoint, connection string, cached server version
 * and last result code are instance state, so one instance reused across calls fetches the version
 * only once.
 */
#pragma warning disable 1591

using System;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.KeyMaker {

    public class KeyMaker
    {
        /// <summary>
        /// Default endpoint, which the constructor replaces only with a non-blank address. Each
        /// call tests for https at index 0 with a case-sensitive match, so an address written with
        /// HTTPS in capitals does not get the transport-security binding.
        /// </summary>
        private string remoteAddress = "https://www.jalvorio.example/AvilysKeyMakerWS/AvilysKeyMakerWS.asmx";
        /// <summary>
        /// Encrypted into header Field1 on every call. It stays empty unless the constructor
        /// receives a non-blank connection string.
        /// </summary>
        private string connectionStr = String.Empty;

        private int rowsAffected = 0;
        /// <summary>
        /// Cached server version, where 0 means not yet fetched. The operation methods query it
        /// only while it is 0, and GetWSVersion overwrites it on every successful call. If the
        /// server itself reports 0, every operation asks again.
        /// </summary>
        private int webServiceVersion = 0;
        /// <summary>
        /// Highest server version this client accepts. A reported version of 11 or more makes every
        /// operation fail with the too-old message, while 10 or less lets it go on.
        /// </summary>
        private int webServiceClientVersion = 10; // this client

        /// <summary>
        /// Last result code, never cleared when a call starts. A call whose header check fails
        /// keeps the value left by an earlier call, so read it together with the return value and
        /// errMsg.
        /// </summary>
        private AvilysDataResultCode resultCode = AvilysDataResultCode.None;

        /// <summary>
        /// Null, empty or whitespace-only arguments keep the field defaults, so passing null for
        /// either argument is accepted and selects the built-in endpoint or an empty connection
        /// string.
        /// </summary>
        public KeyMaker(string remoteAddress, string connectionString)
        {
            if(!String.IsNullOrWhiteSpace(remoteAddress))
            {
                this.remoteAddress = remoteAddress;
            }

            if(!String.IsNullOrWhiteSpace(connectionString))
            {
                connectionStr = connectionString;
            }
        }

        /// <summary>
        /// Fail is set locally on transport errors, version lookup errors and version rejection.
        /// Otherwise this holds whatever enum name the reply header's Field4 decrypts to, or None
        /// when that name matches no value.
        /// </summary>
        public AvilysDataResultCode ResultCode
        {
            get
            {
                return resultCode;
            }
        }

        /// <summary>
        /// Sends licenseStatus and status by reference to the license-info operation, which fills
        /// them. Unlike most methods here, the boolean comes from errMsg and not from the service:
        /// it is true only when errMsg ends up equal to the empty string after the reply is
        /// decoded. If HeaderOk returns false without writing errMsg, the value the caller passed
        /// in decides the result, so callers should pass an empty string.
        /// </summary>
        public bool GetLicenseDetail(ref string errMsg, string language, ref ClientModuleLicenseStatus licenseStatus, 
                                    ref AvilysWebStoreUserAccountStatus status)
        {
            // The binding is rebuilt on every call and never shared. The 30-minute send and
            // receive timeouts and the maximum buffer, message and string quotas lift the
            // binding's default limits for large replies.
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            // 2147483647 is int.MaxValue, the same as MaxBufferSize. In the default buffered
            // transfer mode the binding requires these two values to be equal.
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                // ServicePointManager settings are static and process-wide, so this callback and
                // the protocol choice also apply to other HTTP connections the process opens
                // afterwards.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            // A malformed address throws here, outside every try block, so the exception reaches
            // the caller instead of being turned into errMsg and a Fail code.
            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            // Field1 carries the encrypted connection string, and Field2 and Field3 carry the
            // shared logon name and password. The header goes to the service by ref, so the
            // reply's fields come back in this same variable.
            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            AvilysDataInitParams initParams = new AvilysDataInitParams();
            initParams.CommandType = DataCommandType.Query;
            initParams.NeedNewId = false;
            initParams.NewId = null;
            initParams.RowsAffected = rowsAffected;
            initParams.ResultLimit = 0;
            initParams.UseTransactions = true;
            initParams.ClientTimeZoneId = System.TimeZoneInfo.Local.Id;
            initParams.UserId = licenseStatus.RequestedUserId;

            bool ok = false;

            // The version lookup happens at most once per instance while the cache holds 0. On
            // failure the method returns false with Fail and the exception text before the license
            // operation is tried, and the cache stays 0 so the next call retries.
            if(webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            // Example: the server reports 12, 12 > 10, so the method returns false with the
            // too-old message. A reported 10 passes, and the cached value is kept for later calls.
            if(webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // Close runs only when the operation returns without throwing. Any exception from
                // the operation or from Close lands in the catch below as Fail with the exception
                // message.
                service.GetLicenseInfo_2_0(ref header, language, ref licenseStatus, ref status);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if(ok)
            {
                this.rowsAffected = initParams.RowsAffected;

                // HeaderOk and Decrypt take the other header type, so the five reply fields are
                // copied across first. HeaderOk can also write serverMachineName and errMsg.
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                // When the check fails, resultCode keeps its earlier value and errMsg keeps
                // whatever HeaderOk left in it. The decrypted server code and message are then not
                // applied.
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    // Each Decrypt call gets its own current UTC time by reference. Field4
                    // decrypts to an enum name that is mapped back to a value, and Field5 decrypts
                    // to the message text that replaces errMsg.
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4, 
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }
            
            // A null message also compares unequal to the empty string, so a null errMsg at this
            // point yields false as well.
            if(errMsg != "") 
                return false;

            return true;
        }

        /// <summary>
        /// Certificate validation callback used by every https call in this class. It returns true
        /// only when the platform reports no SSL policy errors, so a name mismatch, a chain error
        /// or a missing certificate still rejects the connection.
        /// </summary>
        private static bool ServerCertificateBypass(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Follows the same request path as GetLicenseDetail but calls the inactivation operation.
        /// Once that operation succeeds it returns true whatever message the reply decodes to, so
        /// callers must check errMsg and ResultCode to see a refusal from the server.
        /// </summary>
        public bool InactivateLicense(ref string errMsg, string language, ref ClientModuleLicenseStatus licenseStatus, 
                                        ref AvilysWebStoreUserAccountStatus status)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            AvilysDataInitParams initParams = new AvilysDataInitParams();
            initParams.CommandType = DataCommandType.Query;
            initParams.NeedNewId = false;
            initParams.NewId = null;
            initParams.RowsAffected = rowsAffected;
            initParams.ResultLimit = 0;
            initParams.UseTransactions = true;
            initParams.ClientTimeZoneId = System.TimeZoneInfo.Local.Id;
            initParams.UserId = licenseStatus.RequestedUserId;

            bool ok = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            // The same version gate as the other calls, and it runs before anything is sent to the
            // inactivation operation. A too-new server therefore leaves licenseStatus and status
            // exactly as the caller passed them.
            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // licenseStatus and status come back filled by reference from the inactivation
                // operation. A failure here returns false and leaves them as the caller supplied
                // them.
                service.InactivateLicense_2_0(ref header, language, ref licenseStatus, ref status);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                this.rowsAffected = initParams.RowsAffected;

                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return true;
        }

        /// <summary>
        /// Requests update information. The server receives the language, update URL, fingerprint
        /// list, inactivated module list and maintenance list, and returns module and group XML
        /// plus its own date. The method returns false on transport, version lookup or version
        /// check failure and true on success, and it throws when the decoded server message is
        /// non-blank.
        /// </summary>
        public bool GetUpdateXML(ref string errMsg, string language, ref string updateURL, 
            ref string[] hwFingerprintList, ref string[] inactivatedModuleList, 
            ref int PartnerId, ref ClientModuleMaintenance[] clientModuleMaintenanceList,
            out DateTime serverDate, out System.Xml.XmlNode modulesXML, out System.Xml.XmlNode groupsXML)
        {
            // The out parameters are assigned first, so every early return leaves them defined:
            // null XML nodes and DateTime.MinValue.
            modulesXML = null;
            groupsXML = null;
            serverDate = DateTime.MinValue;

            // A null or blank updateURL is replaced by a built-in default, and through ref the
            // replacement also reaches the caller.
            if (String.IsNullOrWhiteSpace(updateURL))
            {
                updateURL = "https://www.jalvorio.example/products/avilys/general/";
            }

            // The module and group XML nodes arrive in one reply, and these quotas set the size
            // limit for that reply.
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;
            // This is the only method here that also sends the encrypted local machine name, in
            // Field5 of the request header. After the reply, Field5 is read back and decrypted as
            // the server message.
            header.Field5 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(System.Environment.MachineName);

            AvilysDataInitParams initParams = new AvilysDataInitParams();
            initParams.CommandType = DataCommandType.Query;
            initParams.NeedNewId = false;
            initParams.NewId = null;
            initParams.RowsAffected = rowsAffected;
            initParams.ResultLimit = 0;
            initParams.UseTransactions = true;
            initParams.ClientTimeZoneId = System.TimeZoneInfo.Local.Id;
            initParams.UserId = 0;

            bool ok = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    // When this returns false the caller still sees the defaults set at the top:
                    // null XML nodes and DateTime.MinValue.
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }


            try
            {
                // hwFingerprintList is passed by value here, so only inactivatedModuleList and
                // clientModuleMaintenanceList can be replaced through ref. The module XML, group
                // XML and server date come straight from the service's out values.
                service.GetUpdateXML_2_0(ref header, language, updateURL, hwFingerprintList, 
                    ref inactivatedModuleList, ref clientModuleMaintenanceList,
                    out modulesXML, out groupsXML, out serverDate);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                this.rowsAffected = initParams.RowsAffected;

                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);

                    // The throw happens after Close and outside the try block, so the exception
                    // reaches the caller with the decoded server text as its message. A blank or
                    // null message lets the method return true.
                    if (!String.IsNullOrWhiteSpace(errMsg))
                        throw new Exception(errMsg);
                }
            }

            return true;
        }

        /// <summary>
        /// Always asks the server, even when a version is already cached, and stores a successful
        /// answer in the cache the other calls read. A later operation call therefore skips its own
        /// lookup. On failure it returns 0 with Fail and the exception text, and the cache keeps
        /// its previous value.
        /// </summary>
        public int GetWSVersion(ref string errMsg)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            AvilysDataInitParams initParams = new AvilysDataInitParams();
            initParams.CommandType = DataCommandType.Query;
            initParams.NeedNewId = false;
            initParams.NewId = null;
            initParams.RowsAffected = rowsAffected;
            initParams.ResultLimit = 0;
            initParams.UseTransactions = true;
            initParams.ClientTimeZoneId = System.TimeZoneInfo.Local.Id;
            initParams.UserId = 0;

            try
            {
                // No version gate runs here. The raw server number is returned even when it is
                // above the client's own version, which makes this the way to learn what the
                // server reports.
                webServiceVersion = service.GetCurrentWSVersion(ref header);
                service.Close();
            }
            catch(Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return 0;
            }

            // A server answer of 0 looks the same as the failure return, so check ResultCode and
            // errMsg to tell the two apart.
            return webServiceVersion;
        }

        /// <summary>
        /// Fetches a price list for the language lng. inactivatedModuleList is sent by value and
        /// PriceList comes back by reference. Like InactivateLicense, it returns true after a
        /// successful call even when the decoded server message is non-empty.
        /// </summary>
        public bool GetPricelist(ref string errMsg, ref string[] inactivatedModuleList, string lng, ref priceinfo[] PriceList)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            AvilysDataInitParams initParams = new AvilysDataInitParams();
            initParams.CommandType = DataCommandType.Query;
            initParams.NeedNewId = false;
            initParams.NewId = null;
            initParams.RowsAffected = rowsAffected;
            initParams.ResultLimit = 0;
            initParams.UseTransactions = true;
            initParams.ClientTimeZoneId = System.TimeZoneInfo.Local.Id;
            initParams.UserId = 0;

            bool ok = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    // Price list calls share the instance's cached version with the other methods,
                    // so an earlier GetWSVersion or operation call means this lookup is skipped.
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // lng and inactivatedModuleList are sent as given, and PriceList is overwritten by
                // the service's reply.
                service.GetLicensePriceList_2_0(ref header, lng, inactivatedModuleList, ref PriceList);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                this.rowsAffected = initParams.RowsAffected;

                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    // The decoded message lands in errMsg but does not change the true return
                    // below.
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the five fields one by one into a new instance of the header type HeaderOk and
        /// Decrypt accept. The source header is read and left unchanged.
        /// </summary>
        private Jalvorio.Oblenex.Net.OblenexWSHeader CastSoapHeader(AvilysWSHeader header)
        {
            Jalvorio.Oblenex.Net.OblenexWSHeader result = new Jalvorio.Oblenex.Net.OblenexWSHeader();
            result.Field1 = header.Field1;
            result.Field2 = header.Field2;
            result.Field3 = header.Field3;
            result.Field4 = header.Field4;
            result.Field5 = header.Field5;

            return result;
        }

        /// <summary>
        /// Maps a decrypted name back to the enum by comparing each value's ToString with resCode,
        /// case-sensitively and in declaration order, and returns the first match. Example: "Fail"
        /// gives Fail, while "fail" or null match nothing and give None.
        /// </summary>
        private AvilysDataResultCode StringToAvilysDataResultCode(string resCode)
        {
            Array allVals = Enum.GetValues(typeof(AvilysDataResultCode));

            foreach(AvilysDataResultCode avilysResultCode in allVals)
            {
                if (avilysResultCode.ToString() == resCode)
                    return avilysResultCode;
            }

            return AvilysDataResultCode.None;
        }

        /// <summary>
        /// First of the web store account calls, which all share one shape. The caller supplies the
        /// header by ref and its first three fields are overwritten here. The bool returned is the
        /// service's own answer, not transport success. A false return means either a transport or
        /// version failure, with ResultCode Fail and the exception text, or a server-side refusal,
        /// with the decoded code and message.
        /// </summary>
        public bool ActivateAvilysWebStoreUser(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, string activationKey, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            // These writes go into the caller's header object. After the call the caller holds
            // both the credentials set here and the reply's Field4 and Field5.
            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            // A version lookup failure returns false, just like a refused activation. ResultCode
            // Fail together with an exception message tells the two apart.
            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // email and activationKey are sent as given, and accountStatus is filled by
                // reference. The service's bool is kept in result and returned after the header is
                // decoded.
                result = service.ActivateAvilysWebStoreUser_2_0(ref header, language, email, activationKey, ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                // No rows-affected copy happens in the account calls. Only the reply header is
                // decoded, and only when HeaderOk passes.
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same shape as the other account calls, with the old and new passwords
        /// forwarded to the change-password operation.
        /// </summary>
        public bool ChangeAvilysWebStoreUserPassword(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, string oldPassword, string newPassword, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // Both passwords travel in the SOAP body. Transport security is applied only when
                // the endpoint starts with https.
                result = service.ChangeAvilysWebStoreUserPassword_2_0(ref header, language, email, oldPassword, 
                    newPassword, ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up an account by email. A true return comes from the server, and accountStatus is
        /// filled by reference.
        /// </summary>
        public bool FindAvilysWebStoreUser(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // result is false both when the server finds no match and when it refuses. The
                // decoded ResultCode and errMsg are what distinguish those cases.
                result = service.FindAvilysWebStoreUser_2_0(ref header, language, email, ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Registers an account with email and password and returns the server's boolean once the
        /// header is decoded.
        /// </summary>
        public bool RegisterAvilysWebStoreUser(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, string password, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // accountStatus is written by the service through ref. On an exception the method
                // returns false before any header decode.
                result = service.RegisterAvilysWebStoreUser_2_0(ref header, language, email, password, ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Differs from the other account calls in two ways: errMsg is also passed by ref to the
        /// service, and when the service returns false the header is decoded inside the try, before
        /// Close. The decode after Close then runs again on the same header, so when HeaderOk
        /// passes, that second pass sets the values the caller finally sees.
        /// </summary>
        public bool ResendActivationAvilysWebStoreUser(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // The service can write errMsg directly. The header decode overwrites it whenever
                // HeaderOk passes.
                result = service.ResendAvilysWebStoreUserActivationKey_2_0(ref header, language, email, ref accountStatus, ref errMsg);

                if (!result)
                {                    
                    string serverMachineName = String.Empty;
                    Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                    // This inner decode reads Field4 and Field5 from the original header rather
                    // than from the copy. Both hold the same strings, because the copy was made
                    // from this header just above.
                    if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                    {
                        DateTime codeTime = DateTime.Now.ToUniversalTime();
                        this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(header.Field4,
                            ref codeTime));
                        DateTime messageTime = DateTime.Now.ToUniversalTime();
                        errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(header.Field5, ref messageTime);
                    }
                }

                // An exception thrown by the inner decode or by Close is caught below and becomes
                // Fail with its message, so result is then not returned.
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Starts a password reset for email. No key is sent, and accountStatus comes back by
        /// reference.
        /// </summary>
        public bool RequestAvilysWebStoreUserPasswordReset(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // The server's answer is kept in result. A transport failure returns false before
                // it is used.
                result = service.RequestAvilysWebStoreUserPasswordReset_2_0(ref header, language, email, ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Completes a password reset with the key the user received and the new password.
        /// </summary>
        public bool ResetAvilysWebStoreUserPassword(ref string errMsg, ref AvilysWSHeader header, string language, 
            string email, string passwordResetKey, string newPassword, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // passwordResetKey and newPassword are forwarded unchanged, with no local check on
                // either value.
                result = service.ResetAvilysWebStoreUserPassword_2_0(ref header, language, email, passwordResetKey, newPassword, 
                    ref accountStatus);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Logs in with email and password. A false return with a ResultCode other than Fail means
        /// the server refused the login, not that the connection failed.
        /// </summary>
        public bool LoginAvilysWebStoreUser(ref string errMsg, ref AvilysWSHeader header, string language,
            string email, string password, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;
            bool result = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            try
            {
                // password is sent in the SOAP body as given, and accountStatus is filled by
                // reference from the login reply.
                result = service.LoginAvilysWebStoreUser_2_0(ref header, language, email, password, ref accountStatus);                    

                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }

        /// <summary>
        /// Places a license order. The moduleCodeQtyList and dsOrderPartner DataSets are sent by
        /// value, and orderID and accountStatus come back by reference. Returns the service's
        /// answer, or false with Fail after a transport or version failure.
        /// </summary>
        public bool PurchaseLicenses(ref string errMsg, ref AvilysWSHeader header, 
                                    string language, System.Data.DataSet moduleCodeQtyList, string email, string password, 
                                    ref int orderID, ref AvilysWebStoreUserAccountStatus accountStatus,
                                    System.Data.DataSet dsOrderPartner)
        {
            System.ServiceModel.BasicHttpBinding soapBinding = new System.ServiceModel.BasicHttpBinding();
            soapBinding.Name = "KeyMakerServiceSoap";
            soapBinding.ReceiveTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.SendTimeout = new System.TimeSpan(0, 30, 0);
            soapBinding.MaxBufferSize = int.MaxValue;
            soapBinding.MaxReceivedMessageSize = 2147483647;
            soapBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            if (remoteAddress.IndexOf("https") == 0)
            {
                soapBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ServerCertificateBypass;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls;
            }

            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(new Uri(remoteAddress));
            KeyMakerWSSoapClient service = new KeyMakerWSSoapClient(soapBinding, endPoint);

            header.Field1 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Encrypt(connectionStr);
            header.Field2 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = Jalvorio.Oblenex.Security.OblenexWSCommHelper.WSLogonPassword;

            bool ok = false;

            if (webServiceVersion == 0)
            {
                try
                {
                    webServiceVersion = service.GetCurrentWSVersion(ref header);
                }
                catch (Exception ex)
                {
                    resultCode = AvilysDataResultCode.Fail;
                    errMsg = ex.Message;

                    return false;
                }
            }

            if (webServiceVersion > webServiceClientVersion)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = "Module version too old";
                return false;
            }

            bool result = false;

            try
            {
                // orderID is both sent and received by reference, and the service's boolean
                // decides the method's return value.
                result = service.PurchaseLicenses_2_0(ref header, language, moduleCodeQtyList, email, password, 
                    ref orderID, ref accountStatus, dsOrderPartner);
                service.Close();
                ok = true;
            }
            catch (Exception ex)
            {
                resultCode = AvilysDataResultCode.Fail;
                errMsg = ex.Message;

                return false;
            }

            if (ok)
            {
                Jalvorio.Oblenex.Net.OblenexWSHeader soapHeader = CastSoapHeader(header);
                string serverMachineName = String.Empty;
                // As in the other account calls, ResultCode and errMsg come from the reply header
                // only when HeaderOk passes.
                if (Jalvorio.Oblenex.Security.OblenexWSCommHelper.HeaderOk(soapHeader, ref serverMachineName, ref errMsg))
                {
                    DateTime codeTime = DateTime.Now.ToUniversalTime();
                    this.resultCode = StringToAvilysDataResultCode(Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field4,
                        ref codeTime));
                    DateTime messageTime = DateTime.Now.ToUniversalTime();
                    errMsg = Jalvorio.Oblenex.Security.OblenexWSCommHelper.Decrypt(soapHeader.Field5, ref messageTime);
                }
            }

            return result;
        }
    }
}
