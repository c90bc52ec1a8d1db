namespace Jalvorio.AvilysWebService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class AvilysServiceSoapClient : ClientBase<AvilysServiceSoap>, AvilysServiceSoap
    {
        public AvilysServiceSoapClient()
        {
        }

        public AvilysServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public AvilysServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AvilysServiceSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AvilysServiceSoapClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ExecuteResponse AvilysServiceSoap.Execute(ExecuteRequest request)
        {
            try
            {
                return base.Channel.Execute(request);
            }
            catch(Exception ex1)
            {
                ex1.ToString();
                throw;
            }
        }

        public DataSet Execute(ref AvilysWSHeader AvilysWSHeader, ref AvilysDataInitParams initParams)
        {
            ExecuteRequest request = new ExecuteRequest();
            request.AvilysWSHeader = AvilysWSHeader;
            request.initParams = initParams;
            ExecuteResponse retVal = ((AvilysServiceSoap)(this)).Execute(request);
            AvilysWSHeader = retVal.AvilysWSHeader;
            initParams = retVal.initParams;
            return retVal.ExecuteResult;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult AvilysServiceSoap.BeginExecute(ExecuteRequest request, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginExecute(request, callback, asyncState);
        }

        public IAsyncResult BeginExecute(AvilysWSHeader AvilysWSHeader, AvilysDataInitParams initParams, AsyncCallback callback, object asyncState)
        {
            ExecuteRequest request = new ExecuteRequest();
            request.AvilysWSHeader = AvilysWSHeader;
            request.initParams = initParams;
            return ((AvilysServiceSoap)(this)).BeginExecute(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ExecuteResponse AvilysServiceSoap.EndExecute(IAsyncResult result)
        {
            return base.Channel.EndExecute(result);
        }

        public AvilysWSHeader EndExecute(IAsyncResult result, out DataSet ExecuteResult, out AvilysDataInitParams initParams)
        {
            ExecuteResponse retVal = ((AvilysServiceSoap)(this)).EndExecute(result);
            ExecuteResult = retVal.ExecuteResult;
            initParams = retVal.initParams;
            return retVal.AvilysWSHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        int AvilysServiceSoap.GetCurrentWSVersion()
        {
            return base.Channel.GetCurrentWSVersion();
        }

        public int GetCurrentWSVersion()
        {
            int retVal = 0;
            try
            {
                retVal = ((AvilysServiceSoap)(this)).GetCurrentWSVersion();
            }
            catch
            {
                retVal = 1;                
            }

            return retVal;
            
        }
    }
}
