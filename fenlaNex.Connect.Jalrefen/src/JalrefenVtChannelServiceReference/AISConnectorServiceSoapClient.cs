namespace fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AISConnectorServiceSoapClient : System.ServiceModel.ClientBase<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap>, fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap {
        
        public AISConnectorServiceSoapClient() {
        }
        
        public AISConnectorServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AISConnectorServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AISConnectorServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AISConnectorServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldResponse fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.HelloWorld(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequestBody();
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldResponse retVal = ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldResponse> fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.HelloWorldAsync(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest request) {
            return base.Channel.HelloWorldAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldResponse> HelloWorldAsync() {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.HelloWorldRequestBody();
            return ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).HelloWorldAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenResponse fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestAuthenticationToken(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest request) {
            return base.Channel.RequestAuthenticationToken(request);
        }
        
        public fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenResult RequestAuthenticationToken(string CustomerKey, string Username, string Password) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequestBody();
            inValue.Body.CustomerKey = CustomerKey;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenResponse retVal = ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestAuthenticationToken(inValue);
            return retVal.Body.RequestAuthenticationTokenResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenResponse> fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestAuthenticationTokenAsync(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest request) {
            return base.Channel.RequestAuthenticationTokenAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenResponse> RequestAuthenticationTokenAsync(string CustomerKey, string Username, string Password) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestAuthenticationTokenRequestBody();
            inValue.Body.CustomerKey = CustomerKey;
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            return ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestAuthenticationTokenAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineResponse fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestChannelURIWithClientMachine(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest request) {
            return base.Channel.RequestChannelURIWithClientMachine(request);
        }
        
        public fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResult RequestChannelURIWithClientMachine(string token, string LDTContent, string ExtSysId, string ExtPatId, string StartupForm, string ClientMachineName) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequestBody();
            inValue.Body.token = token;
            inValue.Body.LDTContent = LDTContent;
            inValue.Body.ExtSysId = ExtSysId;
            inValue.Body.ExtPatId = ExtPatId;
            inValue.Body.StartupForm = StartupForm;
            inValue.Body.ClientMachineName = ClientMachineName;
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineResponse retVal = ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestChannelURIWithClientMachine(inValue);
            return retVal.Body.RequestChannelURIWithClientMachineResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineResponse> fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestChannelURIWithClientMachineAsync(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest request) {
            return base.Channel.RequestChannelURIWithClientMachineAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineResponse> RequestChannelURIWithClientMachineAsync(string token, string LDTContent, string ExtSysId, string ExtPatId, string StartupForm, string ClientMachineName) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIWithClientMachineRequestBody();
            inValue.Body.token = token;
            inValue.Body.LDTContent = LDTContent;
            inValue.Body.ExtSysId = ExtSysId;
            inValue.Body.ExtPatId = ExtPatId;
            inValue.Body.StartupForm = StartupForm;
            inValue.Body.ClientMachineName = ClientMachineName;
            return ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestChannelURIWithClientMachineAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResponse fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestChannelURI(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest request) {
            return base.Channel.RequestChannelURI(request);
        }
        
        public fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResult RequestChannelURI(string token, string LDTContent, string ExtSysId, string ExtPatId, string StartupForm) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequestBody();
            inValue.Body.token = token;
            inValue.Body.LDTContent = LDTContent;
            inValue.Body.ExtSysId = ExtSysId;
            inValue.Body.ExtPatId = ExtPatId;
            inValue.Body.StartupForm = StartupForm;
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResponse retVal = ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestChannelURI(inValue);
            return retVal.Body.RequestChannelURIResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResponse> fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestChannelURIAsync(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest request) {
            return base.Channel.RequestChannelURIAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIResponse> RequestChannelURIAsync(string token, string LDTContent, string ExtSysId, string ExtPatId, string StartupForm) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestChannelURIRequestBody();
            inValue.Body.token = token;
            inValue.Body.LDTContent = LDTContent;
            inValue.Body.ExtSysId = ExtSysId;
            inValue.Body.ExtPatId = ExtPatId;
            inValue.Body.StartupForm = StartupForm;
            return ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestChannelURIAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataResponse fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestLDTData(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest request) {
            return base.Channel.RequestLDTData(request);
        }
        
        public fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataResult RequestLDTData(string SecurityT, string LegacyToken) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequestBody();
            inValue.Body.SecurityT = SecurityT;
            inValue.Body.LegacyToken = LegacyToken;
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataResponse retVal = ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestLDTData(inValue);
            return retVal.Body.RequestLDTDataResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataResponse> fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap.RequestLDTDataAsync(fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest request) {
            return base.Channel.RequestLDTDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataResponse> RequestLDTDataAsync(string SecurityT, string LegacyToken) {
            fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest inValue = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequest();
            inValue.Body = new fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.RequestLDTDataRequestBody();
            inValue.Body.SecurityT = SecurityT;
            inValue.Body.LegacyToken = LegacyToken;
            return ((fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference.AISConnectorServiceSoap)(this)).RequestLDTDataAsync(inValue);
        }
    }
}
