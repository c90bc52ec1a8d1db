namespace Jalvorio.AvilysWebService
{
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Diagnostics;
    using System.ServiceModel;

    /// <summary>
    /// Request of AvilysServiceSoap.Execute: the AvilysWSHeader SOAP header and the command's
    /// AvilysDataInitParams.
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName = "Execute", WrapperNamespace = "http://jalvorio.ro/webservices/AvilysService", IsWrapped = true)]
    public class ExecuteRequest
    {
        [MessageHeader(Namespace = "http://jalvorio.ro/webservices/AvilysService")]
        public AvilysWSHeader AvilysWSHeader;

        [MessageBodyMember(Namespace = "http://jalvorio.ro/webservices/AvilysService", Order = 0)]
        public AvilysDataInitParams initParams;

        public ExecuteRequest()
        {
        }
    }

    /// <summary>
    /// Response of AvilysServiceSoap.Execute: the reply header (result code and message in
    /// Field4/Field5), the result DataSet and the initParams with NewId and RowsAffected.
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(WrapperName = "ExecuteResponse", WrapperNamespace = "http://jalvorio.ro/webservices/AvilysService", IsWrapped = true)]
    public class ExecuteResponse
    {
        [MessageHeader(Namespace = "http://jalvorio.ro/webservices/AvilysService")]
        public AvilysWSHeader AvilysWSHeader;

        [MessageBodyMember(Namespace = "http://jalvorio.ro/webservices/AvilysService", Order = 0)]
        public DataSet ExecuteResult;

        [MessageBodyMember(Namespace = "http://jalvorio.ro/webservices/AvilysService", Order = 1)]
        public AvilysDataInitParams initParams;

        public ExecuteResponse()
        {
        }
    }
}
