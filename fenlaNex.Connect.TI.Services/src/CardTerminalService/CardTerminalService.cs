namespace fenlaNex.Connect.TI.Services.CardTerminalService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1")]
    public class RequestCardResponse {
        
        private Status statusField;
        
        private bool alreadyInsertedField;
        
        private bool alreadyInsertedFieldSpecified;
        
        private CardInfoType cardField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order=0)]
        public Status Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool AlreadyInserted {
            get {
                return this.alreadyInsertedField;
            }
            set {
                this.alreadyInsertedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlreadyInsertedSpecified {
            get {
                return this.alreadyInsertedFieldSpecified;
            }
            set {
                this.alreadyInsertedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=2)]
        public CardInfoType Card {
            get {
                return this.cardField;
            }
            set {
                this.cardField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class Status {
        
        private Result resultField;
        
        private Error errorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Result Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/tel/error/v2.0", Order=1)]
        public Error Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RequestCardRequest {
        
        [System.ServiceModel.MessageBodyMember(Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1", Order=0)]
        public RequestCard RequestCard;
        
        public RequestCardRequest() {
        }
        
        public RequestCardRequest(RequestCard RequestCard) {
            this.RequestCard = RequestCard;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RequestCardResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1", Order=0)]
        public RequestCardResponse RequestCardResponse;
        
        public RequestCardResponse1() {
        }
        
        public RequestCardResponse1(RequestCardResponse RequestCardResponse) {
            this.RequestCardResponse = RequestCardResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1")]
    public class EjectCard {
        
        private ContextType contextField;
        
        private object itemField;
        
        private string displayMsgField;
        
        private string timeOutField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorContext/v2.0", Order=0)]
        public ContextType Context {
            get {
                return this.contextField;
            }
            set {
                this.contextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Slot", typeof(Slot), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("CardHandle", typeof(string), Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order=1)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string DisplayMsg {
            get {
                return this.displayMsgField;
            }
            set {
                this.displayMsgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger", Order=3)]
        public string TimeOut {
            get {
                return this.timeOutField;
            }
            set {
                this.timeOutField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1")]
    public class EjectCardResponse {
        
        private Status statusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order=0)]
        public Status Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class EjectCardRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1", Order=0)]
        public EjectCard EjectCard;
        
        public EjectCardRequest() {
        }
        
        public EjectCardRequest(EjectCard EjectCard) {
            this.EjectCard = EjectCard;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class EjectCardResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1", Order=0)]
        public EjectCardResponse EjectCardResponse;
        
        public EjectCardResponse1() {
        }
        
        public EjectCardResponse1(EjectCardResponse EjectCardResponse) {
            this.EjectCardResponse = EjectCardResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class CardTerminalServicePortTypeClient : System.ServiceModel.ClientBase<CardTerminalServicePortType>, CardTerminalServicePortType {

        public enum EndpointConfiguration {

            CardTerminalServicePort,
        
            CardServicePortSslBasicAuth,
        
            CardTerminalServicePortSslCert,
        }

        /// <summary>
        /// Konstruiert einen Client für den angegebenen Endpunkt 
        /// </summary>
        public CardTerminalServicePortTypeClient() : 
                base(CardTerminalServicePortTypeClient.GetDefaultBinding(), CardTerminalServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.CardTerminalServicePort.ToString();
        }

        /// <summary>
        /// Konstruiert einen Client für den angegebenen Endpunkt 
        /// </summary>
        /// <param name="endpointConfiguration"> der in der Konfigurationsdatei enthaltene und an den der Client gebunden wird </param>
        public CardTerminalServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(CardTerminalServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), CardTerminalServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// Konstruiert einen Client für den angegebenen Endpunkt 
        /// </summary>
        /// <param name="endpointConfiguration">der in der Konfigurationsdatei enthaltene und an den der Client gebunden wird</param>
        /// <param name="remoteAddress">die Remoteadresse des Endpunkts</param>
        public CardTerminalServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(CardTerminalServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Konstruiert einen Client für den angegebenen Endpunkt 
        /// </summary>
        /// <param name="endpointConfiguration">der in der Konfigurationsdatei enthaltene und an den der Client gebunden wird</param>
        /// <param name="remoteAddress">die Remoteadresse des Endpunkts</param>
        public CardTerminalServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(CardTerminalServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Konstruiert einen Client für den angegebenen Endpunkt
        /// </summary>
        /// <param name="binding">Die von allen Endpunkten verwendete Bindung</param>
        /// <param name="remoteAddress">die Remoteadresse des Endpunkts</param>
        public CardTerminalServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestCardResponse1> CardTerminalServicePortType.RequestCardAsync(RequestCardRequest request) {
            return base.Channel.RequestCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<RequestCardResponse1> RequestCardAsync(RequestCard RequestCard) {
            RequestCardRequest inValue = new RequestCardRequest();
            inValue.RequestCard = RequestCard;
            return ((CardTerminalServicePortType)(this)).RequestCardAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EjectCardResponse1> CardTerminalServicePortType.EjectCardAsync(EjectCardRequest request) {
            return base.Channel.EjectCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<EjectCardResponse1> EjectCardAsync(EjectCard EjectCard) {
            EjectCardRequest inValue = new EjectCardRequest();
            inValue.EjectCard = EjectCard;
            return ((CardTerminalServicePortType)(this)).EjectCardAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.CardTerminalServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.CardServicePortSslBasicAuth)) {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.CardTerminalServicePortSslCert)) {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.CardTerminalServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ti-konnektor/cardterminalservice");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return CardTerminalServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.CardTerminalServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return CardTerminalServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.CardTerminalServicePort);
        }
    }
}
