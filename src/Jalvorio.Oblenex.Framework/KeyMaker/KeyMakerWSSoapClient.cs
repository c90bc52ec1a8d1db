// WCF client of the KeyMaker web service (svcutil shape): KeyMaker.cs builds one per call with a
// BasicHttpBinding and the KeyMakerURL endpoint and calls the operations below with the
// AvilysWSHeader passed by ref; ref/out parameters come back from the response message.
namespace Jalvorio.Oblenex.KeyMaker
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class KeyMakerWSSoapClient : System.ServiceModel.ClientBase<KeyMakerWSSoap>, KeyMakerWSSoap
    {
        public KeyMakerWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Runs a call without the calling thread's SynchronizationContext: Mono's HTTP client
        /// hands parts of a request to that context, and on the UI thread, which is waiting for
        /// the answer, they would never run (the forms call the service from their buttons).
        /// </summary>
        private static T WithoutContext<T>(System.Func<T> call)
        {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseInfoResponse KeyMakerWSSoap.GetLicenseInfo(GetLicenseInfoRequest request)
        {
            return base.Channel.GetLicenseInfo(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLicenseInfoResponse> KeyMakerWSSoap.GetLicenseInfoAsync(GetLicenseInfoRequest request)
        {
            return base.Channel.GetLicenseInfoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseInfo_2_0Response KeyMakerWSSoap.GetLicenseInfo_2_0(GetLicenseInfo_2_0Request request)
        {
            return base.Channel.GetLicenseInfo_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLicenseInfo_2_0Response> KeyMakerWSSoap.GetLicenseInfo_2_0Async(GetLicenseInfo_2_0Request request)
        {
            return base.Channel.GetLicenseInfo_2_0Async(request);
        }

        public bool GetLicenseInfo_2_0(ref AvilysWSHeader AvilysWSHeader, string language, ref ClientModuleLicenseStatus licenseStatus, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            GetLicenseInfo_2_0Request inValue = new GetLicenseInfo_2_0Request(AvilysWSHeader, language, licenseStatus, accountStatus);
            GetLicenseInfo_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).GetLicenseInfo_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            licenseStatus = retVal.licenseStatus;
            accountStatus = retVal.accountStatus;
            return retVal.GetLicenseInfo_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InactivateLicenseResponse KeyMakerWSSoap.InactivateLicense(InactivateLicenseRequest request)
        {
            return base.Channel.InactivateLicense(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<InactivateLicenseResponse> KeyMakerWSSoap.InactivateLicenseAsync(InactivateLicenseRequest request)
        {
            return base.Channel.InactivateLicenseAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InactivateLicense_2_0Response KeyMakerWSSoap.InactivateLicense_2_0(InactivateLicense_2_0Request request)
        {
            return base.Channel.InactivateLicense_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<InactivateLicense_2_0Response> KeyMakerWSSoap.InactivateLicense_2_0Async(InactivateLicense_2_0Request request)
        {
            return base.Channel.InactivateLicense_2_0Async(request);
        }

        public bool InactivateLicense_2_0(ref AvilysWSHeader AvilysWSHeader, string language, ref ClientModuleLicenseStatus licenseStatus, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            InactivateLicense_2_0Request inValue = new InactivateLicense_2_0Request(AvilysWSHeader, language, licenseStatus, accountStatus);
            InactivateLicense_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).InactivateLicense_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            licenseStatus = retVal.licenseStatus;
            accountStatus = retVal.accountStatus;
            return retVal.InactivateLicense_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUpdateXMLResponse KeyMakerWSSoap.GetUpdateXML(GetUpdateXMLRequest request)
        {
            return base.Channel.GetUpdateXML(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUpdateXMLResponse> KeyMakerWSSoap.GetUpdateXMLAsync(GetUpdateXMLRequest request)
        {
            return base.Channel.GetUpdateXMLAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUpdateXML_2_0Response KeyMakerWSSoap.GetUpdateXML_2_0(GetUpdateXML_2_0Request request)
        {
            return base.Channel.GetUpdateXML_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUpdateXML_2_0Response> KeyMakerWSSoap.GetUpdateXML_2_0Async(GetUpdateXML_2_0Request request)
        {
            return base.Channel.GetUpdateXML_2_0Async(request);
        }

        public bool GetUpdateXML_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string updateURL, string[] reqestedHWFingerprintList, ref string[] inactivatedModuleList, ref ClientModuleMaintenance[] clientModuleMaintenance, out System.Xml.XmlNode modulesXML, out System.Xml.XmlNode groupsXML, out System.DateTime serverDate)
        {
            GetUpdateXML_2_0Request inValue = new GetUpdateXML_2_0Request(AvilysWSHeader, language, updateURL, reqestedHWFingerprintList, inactivatedModuleList, clientModuleMaintenance);
            GetUpdateXML_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).GetUpdateXML_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            inactivatedModuleList = retVal.inactivatedModuleList;
            clientModuleMaintenance = retVal.clientModuleMaintenance;
            modulesXML = retVal.modulesXML;
            groupsXML = retVal.groupsXML;
            serverDate = retVal.serverDate;
            return retVal.GetUpdateXML_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicensePriceList_2_0Response KeyMakerWSSoap.GetLicensePriceList_2_0(GetLicensePriceList_2_0Request request)
        {
            return base.Channel.GetLicensePriceList_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLicensePriceList_2_0Response> KeyMakerWSSoap.GetLicensePriceList_2_0Async(GetLicensePriceList_2_0Request request)
        {
            return base.Channel.GetLicensePriceList_2_0Async(request);
        }

        public bool GetLicensePriceList_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string[] itemIdList, ref priceinfo[] priceList)
        {
            GetLicensePriceList_2_0Request inValue = new GetLicensePriceList_2_0Request(AvilysWSHeader, language, itemIdList, priceList);
            GetLicensePriceList_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).GetLicensePriceList_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            priceList = retVal.priceList;
            return retVal.GetLicensePriceList_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PurchaseLicenses_2_0Response KeyMakerWSSoap.PurchaseLicenses_2_0(PurchaseLicenses_2_0Request request)
        {
            return base.Channel.PurchaseLicenses_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PurchaseLicenses_2_0Response> KeyMakerWSSoap.PurchaseLicenses_2_0Async(PurchaseLicenses_2_0Request request)
        {
            return base.Channel.PurchaseLicenses_2_0Async(request);
        }

        public bool PurchaseLicenses_2_0(ref AvilysWSHeader AvilysWSHeader, string language, System.Data.DataSet moduleCodeQtyList, string email, string password, ref int orderID, ref AvilysWebStoreUserAccountStatus accountStatus, System.Data.DataSet dsOrderPartner)
        {
            PurchaseLicenses_2_0Request inValue = new PurchaseLicenses_2_0Request(AvilysWSHeader, language, moduleCodeQtyList, email, password, orderID, accountStatus, dsOrderPartner);
            PurchaseLicenses_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).PurchaseLicenses_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            orderID = retVal.orderID;
            accountStatus = retVal.accountStatus;
            return retVal.PurchaseLicenses_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindAvilysWebStoreUser_2_0Response KeyMakerWSSoap.FindAvilysWebStoreUser_2_0(FindAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.FindAvilysWebStoreUser_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindAvilysWebStoreUser_2_0Response> KeyMakerWSSoap.FindAvilysWebStoreUser_2_0Async(FindAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.FindAvilysWebStoreUser_2_0Async(request);
        }

        public bool FindAvilysWebStoreUser_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            FindAvilysWebStoreUser_2_0Request inValue = new FindAvilysWebStoreUser_2_0Request(AvilysWSHeader, language, email, accountStatus);
            FindAvilysWebStoreUser_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).FindAvilysWebStoreUser_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.FindAvilysWebStoreUser_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginAvilysWebStoreUser_2_0Response KeyMakerWSSoap.LoginAvilysWebStoreUser_2_0(LoginAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.LoginAvilysWebStoreUser_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoginAvilysWebStoreUser_2_0Response> KeyMakerWSSoap.LoginAvilysWebStoreUser_2_0Async(LoginAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.LoginAvilysWebStoreUser_2_0Async(request);
        }

        public bool LoginAvilysWebStoreUser_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, string password, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            LoginAvilysWebStoreUser_2_0Request inValue = new LoginAvilysWebStoreUser_2_0Request(AvilysWSHeader, language, email, password, accountStatus);
            LoginAvilysWebStoreUser_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).LoginAvilysWebStoreUser_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.LoginAvilysWebStoreUser_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ChangeAvilysWebStoreUserPassword_2_0Response KeyMakerWSSoap.ChangeAvilysWebStoreUserPassword_2_0(ChangeAvilysWebStoreUserPassword_2_0Request request)
        {
            return base.Channel.ChangeAvilysWebStoreUserPassword_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangeAvilysWebStoreUserPassword_2_0Response> KeyMakerWSSoap.ChangeAvilysWebStoreUserPassword_2_0Async(ChangeAvilysWebStoreUserPassword_2_0Request request)
        {
            return base.Channel.ChangeAvilysWebStoreUserPassword_2_0Async(request);
        }

        public bool ChangeAvilysWebStoreUserPassword_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, string oldPassword, string newPassword, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            ChangeAvilysWebStoreUserPassword_2_0Request inValue = new ChangeAvilysWebStoreUserPassword_2_0Request(AvilysWSHeader, language, email, oldPassword, newPassword, accountStatus);
            ChangeAvilysWebStoreUserPassword_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).ChangeAvilysWebStoreUserPassword_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.ChangeAvilysWebStoreUserPassword_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestAvilysWebStoreUserPasswordReset_2_0Response KeyMakerWSSoap.RequestAvilysWebStoreUserPasswordReset_2_0(RequestAvilysWebStoreUserPasswordReset_2_0Request request)
        {
            return base.Channel.RequestAvilysWebStoreUserPasswordReset_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestAvilysWebStoreUserPasswordReset_2_0Response> KeyMakerWSSoap.RequestAvilysWebStoreUserPasswordReset_2_0Async(RequestAvilysWebStoreUserPasswordReset_2_0Request request)
        {
            return base.Channel.RequestAvilysWebStoreUserPasswordReset_2_0Async(request);
        }

        public bool RequestAvilysWebStoreUserPasswordReset_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            RequestAvilysWebStoreUserPasswordReset_2_0Request inValue = new RequestAvilysWebStoreUserPasswordReset_2_0Request(AvilysWSHeader, language, email, accountStatus);
            RequestAvilysWebStoreUserPasswordReset_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).RequestAvilysWebStoreUserPasswordReset_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.RequestAvilysWebStoreUserPasswordReset_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResetAvilysWebStoreUserPassword_2_0Response KeyMakerWSSoap.ResetAvilysWebStoreUserPassword_2_0(ResetAvilysWebStoreUserPassword_2_0Request request)
        {
            return base.Channel.ResetAvilysWebStoreUserPassword_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResetAvilysWebStoreUserPassword_2_0Response> KeyMakerWSSoap.ResetAvilysWebStoreUserPassword_2_0Async(ResetAvilysWebStoreUserPassword_2_0Request request)
        {
            return base.Channel.ResetAvilysWebStoreUserPassword_2_0Async(request);
        }

        public bool ResetAvilysWebStoreUserPassword_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, string passwordResetKey, string newPassword, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            ResetAvilysWebStoreUserPassword_2_0Request inValue = new ResetAvilysWebStoreUserPassword_2_0Request(AvilysWSHeader, language, email, passwordResetKey, newPassword, accountStatus);
            ResetAvilysWebStoreUserPassword_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).ResetAvilysWebStoreUserPassword_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.ResetAvilysWebStoreUserPassword_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivateAvilysWebStoreUser_2_0Response KeyMakerWSSoap.ActivateAvilysWebStoreUser_2_0(ActivateAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.ActivateAvilysWebStoreUser_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateAvilysWebStoreUser_2_0Response> KeyMakerWSSoap.ActivateAvilysWebStoreUser_2_0Async(ActivateAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.ActivateAvilysWebStoreUser_2_0Async(request);
        }

        public bool ActivateAvilysWebStoreUser_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, string activationKey, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            ActivateAvilysWebStoreUser_2_0Request inValue = new ActivateAvilysWebStoreUser_2_0Request(AvilysWSHeader, language, email, activationKey, accountStatus);
            ActivateAvilysWebStoreUser_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).ActivateAvilysWebStoreUser_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.ActivateAvilysWebStoreUser_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterAvilysWebStoreUser_2_0Response KeyMakerWSSoap.RegisterAvilysWebStoreUser_2_0(RegisterAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.RegisterAvilysWebStoreUser_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RegisterAvilysWebStoreUser_2_0Response> KeyMakerWSSoap.RegisterAvilysWebStoreUser_2_0Async(RegisterAvilysWebStoreUser_2_0Request request)
        {
            return base.Channel.RegisterAvilysWebStoreUser_2_0Async(request);
        }

        public bool RegisterAvilysWebStoreUser_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, string password, ref AvilysWebStoreUserAccountStatus accountStatus)
        {
            RegisterAvilysWebStoreUser_2_0Request inValue = new RegisterAvilysWebStoreUser_2_0Request(AvilysWSHeader, language, email, password, accountStatus);
            RegisterAvilysWebStoreUser_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).RegisterAvilysWebStoreUser_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            return retVal.RegisterAvilysWebStoreUser_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResendAvilysWebStoreUserActivationKey_2_0Response KeyMakerWSSoap.ResendAvilysWebStoreUserActivationKey_2_0(ResendAvilysWebStoreUserActivationKey_2_0Request request)
        {
            return base.Channel.ResendAvilysWebStoreUserActivationKey_2_0(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResendAvilysWebStoreUserActivationKey_2_0Response> KeyMakerWSSoap.ResendAvilysWebStoreUserActivationKey_2_0Async(ResendAvilysWebStoreUserActivationKey_2_0Request request)
        {
            return base.Channel.ResendAvilysWebStoreUserActivationKey_2_0Async(request);
        }

        public bool ResendAvilysWebStoreUserActivationKey_2_0(ref AvilysWSHeader AvilysWSHeader, string language, string email, ref AvilysWebStoreUserAccountStatus accountStatus, ref string errMsg)
        {
            ResendAvilysWebStoreUserActivationKey_2_0Request inValue = new ResendAvilysWebStoreUserActivationKey_2_0Request(AvilysWSHeader, language, email, accountStatus);
            inValue.errMsg = errMsg;
            ResendAvilysWebStoreUserActivationKey_2_0Response retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).ResendAvilysWebStoreUserActivationKey_2_0(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            accountStatus = retVal.accountStatus;
            errMsg = retVal.errMsg;
            return retVal.ResendAvilysWebStoreUserActivationKey_2_0Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCurrentWSVersionResponse KeyMakerWSSoap.GetCurrentWSVersion(GetCurrentWSVersionRequest request)
        {
            return base.Channel.GetCurrentWSVersion(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCurrentWSVersionResponse> KeyMakerWSSoap.GetCurrentWSVersionAsync(GetCurrentWSVersionRequest request)
        {
            return base.Channel.GetCurrentWSVersionAsync(request);
        }

        public int GetCurrentWSVersion(ref AvilysWSHeader AvilysWSHeader)
        {
            GetCurrentWSVersionRequest inValue = new GetCurrentWSVersionRequest(AvilysWSHeader);
            GetCurrentWSVersionResponse retVal = WithoutContext(() => ((KeyMakerWSSoap)(this)).GetCurrentWSVersion(inValue));
            AvilysWSHeader = retVal.AvilysWSHeader;
            return retVal.GetCurrentWSVersionResult;
        }
    }
}
