using System.Xml.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler;


namespace Jalvorio.Oblenex.KeyMaker
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateAvilysWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivateAvilysWebStoreUser_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string activationKey;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ActivateAvilysWebStoreUser_2_0Request()
        {
        }

        public ActivateAvilysWebStoreUser_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, string activationKey, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.activationKey = activationKey;
            this.accountStatus = accountStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateAvilysWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivateAvilysWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool ActivateAvilysWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public ActivateAvilysWebStoreUser_2_0Response()
        {
        }

        public ActivateAvilysWebStoreUser_2_0Response(AvilysWSHeader AvilysWSHeader, bool ActivateAvilysWebStoreUser_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.ActivateAvilysWebStoreUser_2_0Result = ActivateAvilysWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RegisterAvilysWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterAvilysWebStoreUser_2_0Request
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

        public RegisterAvilysWebStoreUser_2_0Request()
        {
        }

        public RegisterAvilysWebStoreUser_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, string password, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.password = password;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RegisterAvilysWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterAvilysWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool RegisterAvilysWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        public RegisterAvilysWebStoreUser_2_0Response()
        {
        }

        public RegisterAvilysWebStoreUser_2_0Response(AvilysWSHeader AvilysWSHeader, bool RegisterAvilysWebStoreUser_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.RegisterAvilysWebStoreUser_2_0Result = RegisterAvilysWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResendAvilysWebStoreUserActivationKey_2_0", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResendAvilysWebStoreUserActivationKey_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 3)]
        public string errMsg;

        public ResendAvilysWebStoreUserActivationKey_2_0Request()
        {
        }

        public ResendAvilysWebStoreUserActivationKey_2_0Request(AvilysWSHeader AvilysWSHeader, string language, string email, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.language = language;
            this.email = email;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResendAvilysWebStoreUserActivationKey_2_0Response", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResendAvilysWebStoreUserActivationKey_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public bool ResendAvilysWebStoreUserActivationKey_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 1)]
        public AvilysWebStoreUserAccountStatus accountStatus;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 2)]
        public string errMsg;

        public ResendAvilysWebStoreUserActivationKey_2_0Response()
        {
        }

        public ResendAvilysWebStoreUserActivationKey_2_0Response(AvilysWSHeader AvilysWSHeader, bool ResendAvilysWebStoreUserActivationKey_2_0Result, AvilysWebStoreUserAccountStatus accountStatus)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.ResendAvilysWebStoreUserActivationKey_2_0Result = ResendAvilysWebStoreUserActivationKey_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrentWSVersion", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetCurrentWSVersionRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        public GetCurrentWSVersionRequest()
        {
        }

        public GetCurrentWSVersionRequest(AvilysWSHeader AvilysWSHeader)
        {
            this.AvilysWSHeader = AvilysWSHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrentWSVersionResponse", WrapperNamespace = "http://jalvorio.ro/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetCurrentWSVersionResponse
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker")]
        public AvilysWSHeader AvilysWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.ro/webservices/KeyMaker", Order = 0)]
        public int GetCurrentWSVersionResult;

        public GetCurrentWSVersionResponse()
        {
        }

        public GetCurrentWSVersionResponse(AvilysWSHeader AvilysWSHeader, int GetCurrentWSVersionResult)
        {
            this.AvilysWSHeader = AvilysWSHeader;
            this.GetCurrentWSVersionResult = GetCurrentWSVersionResult;
        }
    }
}
