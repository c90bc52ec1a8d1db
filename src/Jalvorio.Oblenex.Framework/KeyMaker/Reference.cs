#pragma warning disable 1591

namespace Jalvorio.Oblenex.KeyMaker {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public enum AvilysDbType {
        
        Array,
        
        BigInt,
        
        Binary,
        
        Bit,
        
        Blob,
        
        Boolean,
        
        Byte,
        
        Char,
        
        Clob,
        
        Currency,
        
        Cursor,
        
        Date,
        
        DateTime,
        
        Decimal,
        
        Double,
        
        Guid,
        
        Int,
        
        IntervalDS,
        
        IntervalYM,
        
        NChar,
        
        NClob,
        
        NVarChar,
        
        Object,
        
        Single,
        
        SmallInt,
        
        TinyInt,
        
        Time,
        
        TimeStamp,
        
        VarChar,
        
        Xml,
        
        Unknown,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public enum AvilysWebStoreUserAccountStatus {
        
        NotFound,
        
        ActivationPending,
        
        Active,
        
        PasswordResetPending,
        
        LockedByAdmin,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker")]
    public enum DataCommandType {
        
        Query,
        
        QueryByGuid,
        
        NonQuery,
        
        NonQueryByGuid,
        
        ServerSideProcessing,
    }
    
    // Operations use the DataContract formatter: Mono's WCF writes message-contract headers with the
    // DataContractSerializer and does not read them back under XmlSerializerFormat, so the
    // AvilysWSHeader would be lost on both sides.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://jalvorio.ro/webservices/KeyMaker", ConfigurationName="KeyMakerWSSoap")]
    public interface KeyMakerWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicenseInfo", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetLicenseInfoResponse GetLicenseInfo(GetLicenseInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicenseInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicenseInfoResponse> GetLicenseInfoAsync(GetLicenseInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicenseInfo_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetLicenseInfo_2_0Response GetLicenseInfo_2_0(GetLicenseInfo_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicenseInfo_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicenseInfo_2_0Response> GetLicenseInfo_2_0Async(GetLicenseInfo_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/InactivateLicense", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        InactivateLicenseResponse InactivateLicense(InactivateLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/InactivateLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<InactivateLicenseResponse> InactivateLicenseAsync(InactivateLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/InactivateLicense_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        InactivateLicense_2_0Response InactivateLicense_2_0(InactivateLicense_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/InactivateLicense_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<InactivateLicense_2_0Response> InactivateLicense_2_0Async(InactivateLicense_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetUpdateXML", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetUpdateXMLResponse GetUpdateXML(GetUpdateXMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetUpdateXML", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUpdateXMLResponse> GetUpdateXMLAsync(GetUpdateXMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetUpdateXML_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetUpdateXML_2_0Response GetUpdateXML_2_0(GetUpdateXML_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetUpdateXML_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUpdateXML_2_0Response> GetUpdateXML_2_0Async(GetUpdateXML_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicensePriceList_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetLicensePriceList_2_0Response GetLicensePriceList_2_0(GetLicensePriceList_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetLicensePriceList_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicensePriceList_2_0Response> GetLicensePriceList_2_0Async(GetLicensePriceList_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/PurchaseLicenses_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        PurchaseLicenses_2_0Response PurchaseLicenses_2_0(PurchaseLicenses_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/PurchaseLicenses_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<PurchaseLicenses_2_0Response> PurchaseLicenses_2_0Async(PurchaseLicenses_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/FindAvilysWebStoreUser_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        FindAvilysWebStoreUser_2_0Response FindAvilysWebStoreUser_2_0(FindAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/FindAvilysWebStoreUser_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<FindAvilysWebStoreUser_2_0Response> FindAvilysWebStoreUser_2_0Async(FindAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/LoginAvilysWebStoreUser_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        LoginAvilysWebStoreUser_2_0Response LoginAvilysWebStoreUser_2_0(LoginAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/LoginAvilysWebStoreUser_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<LoginAvilysWebStoreUser_2_0Response> LoginAvilysWebStoreUser_2_0Async(LoginAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ChangeAvilysWebStoreUserPassword_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        ChangeAvilysWebStoreUserPassword_2_0Response ChangeAvilysWebStoreUserPassword_2_0(ChangeAvilysWebStoreUserPassword_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ChangeAvilysWebStoreUserPassword_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangeAvilysWebStoreUserPassword_2_0Response> ChangeAvilysWebStoreUserPassword_2_0Async(ChangeAvilysWebStoreUserPassword_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/RequestAvilysWebStoreUserPasswordReset_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        RequestAvilysWebStoreUserPasswordReset_2_0Response RequestAvilysWebStoreUserPasswordReset_2_0(RequestAvilysWebStoreUserPasswordReset_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/RequestAvilysWebStoreUserPasswordReset_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<RequestAvilysWebStoreUserPasswordReset_2_0Response> RequestAvilysWebStoreUserPasswordReset_2_0Async(RequestAvilysWebStoreUserPasswordReset_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ResetAvilysWebStoreUserPassword_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        ResetAvilysWebStoreUserPassword_2_0Response ResetAvilysWebStoreUserPassword_2_0(ResetAvilysWebStoreUserPassword_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ResetAvilysWebStoreUserPassword_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<ResetAvilysWebStoreUserPassword_2_0Response> ResetAvilysWebStoreUserPassword_2_0Async(ResetAvilysWebStoreUserPassword_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ActivateAvilysWebStoreUser_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        ActivateAvilysWebStoreUser_2_0Response ActivateAvilysWebStoreUser_2_0(ActivateAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ActivateAvilysWebStoreUser_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateAvilysWebStoreUser_2_0Response> ActivateAvilysWebStoreUser_2_0Async(ActivateAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/RegisterAvilysWebStoreUser_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        RegisterAvilysWebStoreUser_2_0Response RegisterAvilysWebStoreUser_2_0(RegisterAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/RegisterAvilysWebStoreUser_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<RegisterAvilysWebStoreUser_2_0Response> RegisterAvilysWebStoreUser_2_0Async(RegisterAvilysWebStoreUser_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ResendAvilysWebStoreUserActivationKey_2_0", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        ResendAvilysWebStoreUserActivationKey_2_0Response ResendAvilysWebStoreUserActivationKey_2_0(ResendAvilysWebStoreUserActivationKey_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/ResendAvilysWebStoreUserActivationKey_2_0", ReplyAction="*")]
        System.Threading.Tasks.Task<ResendAvilysWebStoreUserActivationKey_2_0Response> ResendAvilysWebStoreUserActivationKey_2_0Async(ResendAvilysWebStoreUserActivationKey_2_0Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetCurrentWSVersion", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvilysDbParam[]))]
        [System.ServiceModel.DataContractFormatAttribute()]
        GetCurrentWSVersionResponse GetCurrentWSVersion(GetCurrentWSVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalvorio.ro/webservices/KeyMaker/GetCurrentWSVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCurrentWSVersionResponse> GetCurrentWSVersionAsync(GetCurrentWSVersionRequest request);
    }
}
#pragma warning restore 1591
