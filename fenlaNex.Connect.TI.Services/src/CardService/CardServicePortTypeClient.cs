namespace fenlaNex.Connect.TI.Services.CardService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class CardServicePortTypeClient : System.ServiceModel.ClientBase<fenlaNex.Connect.TI.Services.CardService.CardServicePortType>, fenlaNex.Connect.TI.Services.CardService.CardServicePortType {
        
        public CardServicePortTypeClient() : 
                base(GetDefaultBinding(), GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.CardServicePort.ToString();
        }
        
        public CardServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CardServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CardServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CardServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.VerifyPinResponse> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.VerifyPinAsync(fenlaNex.Connect.TI.Services.CardService.VerifyPinRequest request) {
            return base.Channel.VerifyPinAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.VerifyPinResponse> VerifyPinAsync(fenlaNex.Connect.TI.Services.CardService.VerifyPin VerifyPin) {
            fenlaNex.Connect.TI.Services.CardService.VerifyPinRequest inValue = new fenlaNex.Connect.TI.Services.CardService.VerifyPinRequest();
            inValue.VerifyPin = VerifyPin;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).VerifyPinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.ChangePinResponse> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.ChangePinAsync(fenlaNex.Connect.TI.Services.CardService.ChangePinRequest request) {
            return base.Channel.ChangePinAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.ChangePinResponse> ChangePinAsync(fenlaNex.Connect.TI.Services.CardService.ChangePin ChangePin) {
            fenlaNex.Connect.TI.Services.CardService.ChangePinRequest inValue = new fenlaNex.Connect.TI.Services.CardService.ChangePinRequest();
            inValue.ChangePin = ChangePin;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).ChangePinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.UnblockPinResponse> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.UnblockPinAsync(fenlaNex.Connect.TI.Services.CardService.UnblockPinRequest request) {
            return base.Channel.UnblockPinAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.UnblockPinResponse> UnblockPinAsync(fenlaNex.Connect.TI.Services.CardService.UnblockPin UnblockPin) {
            fenlaNex.Connect.TI.Services.CardService.UnblockPinRequest inValue = new fenlaNex.Connect.TI.Services.CardService.UnblockPinRequest();
            inValue.UnblockPin = UnblockPin;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).UnblockPinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.GetPinStatusResponse1> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.GetPinStatusAsync(fenlaNex.Connect.TI.Services.CardService.GetPinStatusRequest request) {
            return base.Channel.GetPinStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.GetPinStatusResponse1> GetPinStatusAsync(fenlaNex.Connect.TI.Services.CardService.GetPinStatus GetPinStatus) {
            fenlaNex.Connect.TI.Services.CardService.GetPinStatusRequest inValue = new fenlaNex.Connect.TI.Services.CardService.GetPinStatusRequest();
            inValue.GetPinStatus = GetPinStatus;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).GetPinStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.EnablePinResponse> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.EnablePinAsync(fenlaNex.Connect.TI.Services.CardService.EnablePinRequest request) {
            return base.Channel.EnablePinAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.EnablePinResponse> EnablePinAsync(fenlaNex.Connect.TI.Services.CardService.EnablePin EnablePin) {
            fenlaNex.Connect.TI.Services.CardService.EnablePinRequest inValue = new fenlaNex.Connect.TI.Services.CardService.EnablePinRequest();
            inValue.EnablePin = EnablePin;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).EnablePinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.DisablePinResponse> fenlaNex.Connect.TI.Services.CardService.CardServicePortType.DisablePinAsync(fenlaNex.Connect.TI.Services.CardService.DisablePinRequest request) {
            return base.Channel.DisablePinAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.CardService.DisablePinResponse> DisablePinAsync(fenlaNex.Connect.TI.Services.CardService.DisablePin DisablePin) {
            fenlaNex.Connect.TI.Services.CardService.DisablePinRequest inValue = new fenlaNex.Connect.TI.Services.CardService.DisablePinRequest();
            inValue.DisablePin = DisablePin;
            return ((fenlaNex.Connect.TI.Services.CardService.CardServicePortType)(this)).DisablePinAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.CardServicePort))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            else if ((endpointConfiguration == EndpointConfiguration.CardServicePortSslBasicAuth))
            {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic;
                return result;
            }
            else if ((endpointConfiguration == EndpointConfiguration.CardServicePortSslCert))
            {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.CardServicePort))
            {
                return new System.ServiceModel.EndpointAddress("http://ti-konnektor/cardservice");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return CardServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.CardServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return CardServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.CardServicePort);
        }
        
        public enum EndpointConfiguration {
            
            CardServicePort,
            
            CardServicePortSslBasicAuth,
            
            CardServicePortSslCert,
        }
    }
}
