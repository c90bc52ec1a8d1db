namespace Jalvorio.AvilysWebService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    /// <summary>
    /// Service contract of the data web service that AvilysServiceSoapClient talks to: Execute runs
    /// one data command (AvilysWSHeader in the SOAP header, AvilysDataInitParams in the body) and
    /// GetCurrentWSVersion gives the service version the client compares with its own.
    /// The operations use the DataContract formatter (as KeyMakerWSSoap does): Mono's WCF does not
    /// read message-contract headers back under XmlSerializerFormat.
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://jalvorio.ro/webservices/AvilysService", ConfigurationName = "AvilysServiceSoap")]
    public interface AvilysServiceSoap
    {
        [OperationContract(Action = "http://jalvorio.ro/webservices/AvilysService/Execute", ReplyAction = "*")]
        ExecuteResponse Execute(ExecuteRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://jalvorio.ro/webservices/AvilysService/Execute", ReplyAction = "*")]
        IAsyncResult BeginExecute(ExecuteRequest request, AsyncCallback callback, object asyncState);

        ExecuteResponse EndExecute(IAsyncResult result);

        [OperationContract(Action = "http://jalvorio.ro/webservices/AvilysService/GetCurrentWSVersion", ReplyAction = "*")]
        int GetCurrentWSVersion();
    }
}
