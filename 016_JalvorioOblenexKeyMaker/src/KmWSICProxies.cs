using System.Xml.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler;


namespace Jalvorio.Oblenex.KeyMaker
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateOblenexWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivateOblenexWebStoreUser_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 2)]
        public string activationKey;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 3)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public ActivateOblenexWebStoreUser_2_0Request()
        {
        }

        public ActivateOblenexWebStoreUser_2_0Request(OblenexWSHeader OblenexWSHeader, string language, string email, string activationKey, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.language = language;
            this.email = email;
            this.activationKey = activationKey;
            this.accountStatus = accountStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateOblenexWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivateOblenexWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public bool ActivateOblenexWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public ActivateOblenexWebStoreUser_2_0Response()
        {
        }

        public ActivateOblenexWebStoreUser_2_0Response(OblenexWSHeader OblenexWSHeader, bool ActivateOblenexWebStoreUser_2_0Result, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.ActivateOblenexWebStoreUser_2_0Result = ActivateOblenexWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RegisterOblenexWebStoreUser_2_0", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterOblenexWebStoreUser_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 2)]
        public string password;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 3)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public RegisterOblenexWebStoreUser_2_0Request()
        {
        }

        public RegisterOblenexWebStoreUser_2_0Request(OblenexWSHeader OblenexWSHeader, string language, string email, string password, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.language = language;
            this.email = email;
            this.password = password;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "RegisterOblenexWebStoreUser_2_0Response", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RegisterOblenexWebStoreUser_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public bool RegisterOblenexWebStoreUser_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public RegisterOblenexWebStoreUser_2_0Response()
        {
        }

        public RegisterOblenexWebStoreUser_2_0Response(OblenexWSHeader OblenexWSHeader, bool RegisterOblenexWebStoreUser_2_0Result, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.RegisterOblenexWebStoreUser_2_0Result = RegisterOblenexWebStoreUser_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResendOblenexWebStoreUserActivationKey_2_0", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResendOblenexWebStoreUserActivationKey_2_0Request
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public string language;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public string email;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 2)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public ResendOblenexWebStoreUserActivationKey_2_0Request()
        {
        }

        public ResendOblenexWebStoreUserActivationKey_2_0Request(OblenexWSHeader OblenexWSHeader, string language, string email, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.language = language;
            this.email = email;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ResendOblenexWebStoreUserActivationKey_2_0Response", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResendOblenexWebStoreUserActivationKey_2_0Response
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public bool ResendOblenexWebStoreUserActivationKey_2_0Result;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 1)]
        public OblenexWebStoreUserAccountStatus accountStatus;

        public ResendOblenexWebStoreUserActivationKey_2_0Response()
        {
        }

        public ResendOblenexWebStoreUserActivationKey_2_0Response(OblenexWSHeader OblenexWSHeader, bool ResendOblenexWebStoreUserActivationKey_2_0Result, OblenexWebStoreUserAccountStatus accountStatus)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.ResendOblenexWebStoreUserActivationKey_2_0Result = ResendOblenexWebStoreUserActivationKey_2_0Result;
            this.accountStatus = accountStatus;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrentWSVersion", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetCurrentWSVersionRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        public GetCurrentWSVersionRequest()
        {
        }

        public GetCurrentWSVersionRequest(OblenexWSHeader OblenexWSHeader)
        {
            this.OblenexWSHeader = OblenexWSHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetCurrentWSVersionResponse", WrapperNamespace = "http://jalvorio.example/webservices/KeyMaker", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetCurrentWSVersionResponse
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker")]
        public OblenexWSHeader OblenexWSHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://jalvorio.example/webservices/KeyMaker", Order = 0)]
        public int GetCurrentWSVersionResult;

        public GetCurrentWSVersionResponse()
        {
        }

        public GetCurrentWSVersionResponse(OblenexWSHeader OblenexWSHeader, int GetCurrentWSVersionResult)
        {
            this.OblenexWSHeader = OblenexWSHeader;
            this.GetCurrentWSVersionResult = GetCurrentWSVersionResult;
        }
    }
}
