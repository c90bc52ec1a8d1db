// Message contracts of the KeyMaker web service (KeyMakerWSSoap, Reference.cs) that the proxy
// fragments KeyMakerDataTypes.cs and KmWSICProxies.cs do not hold. Same shape and XML namespace as
// those: the AvilysWSHeader SOAP header and the operation's parameters as wrapped body members,
// ref/out parameters of KeyMaker.cs's calls coming back in the response.
namespace Jalvorio.Oblenex.KeyMaker
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetUpdateXMLResponse", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUpdateXMLResponse
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool GetUpdateXMLResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysDataInitParams initParams;

        public GetUpdateXMLResponse()
        {
        }

        public GetUpdateXMLResponse(AvilysWSHeader AvilysWSHeader, bool GetUpdateXMLResult, AvilysDataInitParams initParams)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetUpdateXMLResult = GetUpdateXMLResult;
            this.initParams = initParams;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetUpdateXML_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUpdateXML_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string updateURL;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string[] reqestedHWFingerprintList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public string[] inactivatedModuleList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 4)]
        public ClientModuleMaintenance[] clientModuleMaintenance;

        public GetUpdateXML_2_0Request()
        {
        }

        public GetUpdateXML_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string updateURL, string[] reqestedHWFingerprintList, string[] inactivatedModuleList, ClientModuleMaintenance[] clientModuleMaintenance)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.updateURL = updateURL;
            this.reqestedHWFingerprintList = reqestedHWFingerprintList;
            this.inactivatedModuleList = inactivatedModuleList;
            this.clientModuleMaintenance = clientModuleMaintenance;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetUpdateXML_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUpdateXML_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool GetUpdateXML_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string[] inactivatedModuleList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public ClientModuleMaintenance[] clientModuleMaintenance;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public System.Xml.XmlElement modulesXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 4)]
        public System.Xml.XmlElement groupsXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 5)]
        public System.DateTime serverDate;

        public GetUpdateXML_2_0Response()
        {
        }

        public GetUpdateXML_2_0Response(AvilysWSHeader AvilysWSHeader, bool GetUpdateXML_2_0Result, string[] inactivatedModuleList, ClientModuleMaintenance[] clientModuleMaintenance, System.Xml.XmlElement modulesXML, System.Xml.XmlElement groupsXML, System.DateTime serverDate)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetUpdateXML_2_0Result = GetUpdateXML_2_0Result;
            this.inactivatedModuleList = inactivatedModuleList;
            this.clientModuleMaintenance = clientModuleMaintenance;
            this.modulesXML = modulesXML;
            this.groupsXML = groupsXML;
            this.serverDate = serverDate;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLicensePriceList_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetLicensePriceList_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string[] itemIdList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public priceinfo[] priceList;

        public GetLicensePriceList_2_0Request()
        {
        }

        public GetLicensePriceList_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string[] itemIdList, priceinfo[] priceList)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.itemIdList = itemIdList;
            this.priceList = priceList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLicensePriceList_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetLicensePriceList_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool GetLicensePriceList_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public priceinfo[] priceList;

        public GetLicensePriceList_2_0Response()
        {
        }

        public GetLicensePriceList_2_0Response(AvilysWSHeader AvilysWSHeader, bool GetLicensePriceList_2_0Result, priceinfo[] priceList)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetLicensePriceList_2_0Result = GetLicensePriceList_2_0Result;
            this.priceList = priceList;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "PurchaseLicenses_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PurchaseLicenses_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public System.Data.DataSet moduleCodeQtyList;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public string password;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 4)]
        public int orderID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 5)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 6)]
        public System.Data.DataSet dsOrderPartner;

        public PurchaseLicenses_2_0Request()
        {
        }

        public PurchaseLicenses_2_0Request(AvilysWSHeader AvilysWSHeader, string language, System.Data.DataSet moduleCodeQtyList, string email, string password, int orderID, AvilysWebStoreUserAccountStatus accountStatus, System.Data.DataSet dsOrderPartner)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.moduleCodeQtyList = moduleCodeQtyList;
            this.email = email;
            this.password = password;
            this.orderID = orderID;
            this.accountStatus = accountStatus;
            this.dsOrderPartner = dsOrderPartner;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "PurchaseLicenses_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PurchaseLicenses_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool PurchaseLicenses_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public int orderID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public PurchaseLicenses_2_0Response()
        {
        }

        public PurchaseLicenses_2_0Response(AvilysWSHeader AvilysWSHeader, bool PurchaseLicenses_2_0Result, int orderID, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.PurchaseLicenses_2_0Result = PurchaseLicenses_2_0Result;
            this.orderID = orderID;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "FindAvilysWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FindAvilysWebStoreUser_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public FindAvilysWebStoreUser_2_0Request()
        {
        }

        public FindAvilysWebStoreUser_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "FindAvilysWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FindAvilysWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool FindAvilysWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public FindAvilysWebStoreUser_2_0Response()
        {
        }

        public FindAvilysWebStoreUser_2_0Response(AvilysWSHeader AvilysWSHeader, bool FindAvilysWebStoreUser_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.FindAvilysWebStoreUser_2_0Result = FindAvilysWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LoginAvilysWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LoginAvilysWebStoreUser_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string password;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public LoginAvilysWebStoreUser_2_0Request()
        {
        }

        public LoginAvilysWebStoreUser_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, string password, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.password = password;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LoginAvilysWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LoginAvilysWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool LoginAvilysWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public LoginAvilysWebStoreUser_2_0Response()
        {
        }

        public LoginAvilysWebStoreUser_2_0Response(AvilysWSHeader AvilysWSHeader, bool LoginAvilysWebStoreUser_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.LoginAvilysWebStoreUser_2_0Result = LoginAvilysWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ChangeAvilysWebStoreUserPassword_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ChangeAvilysWebStoreUserPassword_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string oldPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public string newPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 4)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ChangeAvilysWebStoreUserPassword_2_0Request()
        {
        }

        public ChangeAvilysWebStoreUserPassword_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, string oldPassword, string newPassword, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ChangeAvilysWebStoreUserPassword_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ChangeAvilysWebStoreUserPassword_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool ChangeAvilysWebStoreUserPassword_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ChangeAvilysWebStoreUserPassword_2_0Response()
        {
        }

        public ChangeAvilysWebStoreUserPassword_2_0Response(AvilysWSHeader AvilysWSHeader, bool ChangeAvilysWebStoreUserPassword_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.ChangeAvilysWebStoreUserPassword_2_0Result = ChangeAvilysWebStoreUserPassword_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RequestAvilysWebStoreUserPasswordReset_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RequestAvilysWebStoreUserPasswordReset_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public RequestAvilysWebStoreUserPasswordReset_2_0Request()
        {
        }

        public RequestAvilysWebStoreUserPasswordReset_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RequestAvilysWebStoreUserPasswordReset_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RequestAvilysWebStoreUserPasswordReset_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool RequestAvilysWebStoreUserPasswordReset_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public RequestAvilysWebStoreUserPasswordReset_2_0Response()
        {
        }

        public RequestAvilysWebStoreUserPasswordReset_2_0Response(AvilysWSHeader AvilysWSHeader, bool RequestAvilysWebStoreUserPasswordReset_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.RequestAvilysWebStoreUserPasswordReset_2_0Result = RequestAvilysWebStoreUserPasswordReset_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResetAvilysWebStoreUserPassword_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResetAvilysWebStoreUserPassword_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string passwordResetKey;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public string newPassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 4)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ResetAvilysWebStoreUserPassword_2_0Request()
        {
        }

        public ResetAvilysWebStoreUserPassword_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, string passwordResetKey, string newPassword, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.passwordResetKey = passwordResetKey;
            this.newPassword = newPassword;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResetAvilysWebStoreUserPassword_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResetAvilysWebStoreUserPassword_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool ResetAvilysWebStoreUserPassword_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ResetAvilysWebStoreUserPassword_2_0Response()
        {
        }

        public ResetAvilysWebStoreUserPassword_2_0Response(AvilysWSHeader AvilysWSHeader, bool ResetAvilysWebStoreUserPassword_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.ResetAvilysWebStoreUserPassword_2_0Result = ResetAvilysWebStoreUserPassword_2_0Result;
            this.accountStatus = accountStatus;
        }
    }
}
