namespace fenlaNex.Connect.TI.Services.EventService
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class SubscriptionRenewal
    {
        
        private string subscriptionIDField;
        
        private System.DateTime terminationTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SubscriptionID
        {
            get
            {
                return this.subscriptionIDField;
            }
            set
            {
                this.subscriptionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime TerminationTime
        {
            get
            {
                return this.terminationTimeField;
            }
            set
            {
                this.terminationTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RenewSubscriptionsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/EventService/v7.2", Order=0)]
        public RenewSubscriptions RenewSubscriptions;
        
        public RenewSubscriptionsRequest()
        {
        }

        public RenewSubscriptionsRequest(RenewSubscriptions RenewSubscriptions)
        {
            this.RenewSubscriptions = RenewSubscriptions;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RenewSubscriptionsResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/EventService/v7.2", Order=0)]
        public RenewSubscriptionsResponse RenewSubscriptionsResponse;
        
        public RenewSubscriptionsResponse1()
        {
        }

        public RenewSubscriptionsResponse1(RenewSubscriptionsResponse RenewSubscriptionsResponse)
        {
            this.RenewSubscriptionsResponse = RenewSubscriptionsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    public interface EventServicePortTypeChannel : fenlaNex.Connect.TI.Services.EventService.EventServicePortType, System.ServiceModel.IClientChannel
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class EventServicePortTypeClient : System.ServiceModel.ClientBase<fenlaNex.Connect.TI.Services.EventService.EventServicePortType>, fenlaNex.Connect.TI.Services.EventService.EventServicePortType
    {
        /// <summary>
        /// Defines the endpoint configurations. Add new endpoints here.
        /// </summary>
        public enum EndpointConfiguration
        {
            EventServicePort,
            
            EventServicePortSslBasicAuth,
            
            EventServicePortSslCert,
        }

        public void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials)
        {
        }
        
        public EventServicePortTypeClient() : 
                base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EventServicePortTypeClient.EndpointConfiguration.EventServicePort.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public EventServicePortTypeClient(EventServicePortTypeClient.EndpointConfiguration endpointConfiguration) : 
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public EventServicePortTypeClient(EventServicePortTypeClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public EventServicePortTypeClient(EventServicePortTypeClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public EventServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.SubscribeResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.SubscribeAsync(fenlaNex.Connect.TI.Services.EventService.SubscribeRequest request)
        {
            return base.Channel.SubscribeAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.SubscribeResponse1> SubscribeAsync(fenlaNex.Connect.TI.Services.EventService.Subscribe Subscribe)
        {
            fenlaNex.Connect.TI.Services.EventService.SubscribeRequest inValue = new fenlaNex.Connect.TI.Services.EventService.SubscribeRequest();
            inValue.Subscribe = Subscribe;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).SubscribeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.UnsubscribeResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.UnsubscribeAsync(fenlaNex.Connect.TI.Services.EventService.UnsubscribeRequest request)
        {
            return base.Channel.UnsubscribeAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.UnsubscribeResponse1> UnsubscribeAsync(fenlaNex.Connect.TI.Services.EventService.Unsubscribe Unsubscribe)
        {
            fenlaNex.Connect.TI.Services.EventService.UnsubscribeRequest inValue = new fenlaNex.Connect.TI.Services.EventService.UnsubscribeRequest();
            inValue.Unsubscribe = Unsubscribe;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).UnsubscribeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetSubscriptionResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.GetSubscriptionAsync(fenlaNex.Connect.TI.Services.EventService.GetSubscriptionRequest request)
        {
            return base.Channel.GetSubscriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetSubscriptionResponse1> GetSubscriptionAsync(fenlaNex.Connect.TI.Services.EventService.GetSubscription GetSubscription)
        {
            fenlaNex.Connect.TI.Services.EventService.GetSubscriptionRequest inValue = new fenlaNex.Connect.TI.Services.EventService.GetSubscriptionRequest();
            inValue.GetSubscription = GetSubscription;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).GetSubscriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetResourceInformationResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.GetResourceInformationAsync(fenlaNex.Connect.TI.Services.EventService.GetResourceInformationRequest request)
        {
            return base.Channel.GetResourceInformationAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetResourceInformationResponse1> GetResourceInformationAsync(fenlaNex.Connect.TI.Services.EventService.GetResourceInformation GetResourceInformation)
        {
            fenlaNex.Connect.TI.Services.EventService.GetResourceInformationRequest inValue = new fenlaNex.Connect.TI.Services.EventService.GetResourceInformationRequest();
            inValue.GetResourceInformation = GetResourceInformation;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).GetResourceInformationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetCardTerminalsResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.GetCardTerminalsAsync(fenlaNex.Connect.TI.Services.EventService.GetCardTerminalsRequest request)
        {
            return base.Channel.GetCardTerminalsAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetCardTerminalsResponse1> GetCardTerminalsAsync(fenlaNex.Connect.TI.Services.EventService.GetCardTerminals GetCardTerminals)
        {
            fenlaNex.Connect.TI.Services.EventService.GetCardTerminalsRequest inValue = new fenlaNex.Connect.TI.Services.EventService.GetCardTerminalsRequest();
            inValue.GetCardTerminals = GetCardTerminals;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).GetCardTerminalsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetCardsResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.GetCardsAsync(fenlaNex.Connect.TI.Services.EventService.GetCardsRequest request)
        {
            return base.Channel.GetCardsAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.GetCardsResponse1> GetCardsAsync(fenlaNex.Connect.TI.Services.EventService.GetCards GetCards)
        {
            fenlaNex.Connect.TI.Services.EventService.GetCardsRequest inValue = new fenlaNex.Connect.TI.Services.EventService.GetCardsRequest();
            inValue.GetCards = GetCards;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).GetCardsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.RenewSubscriptionsResponse1> fenlaNex.Connect.TI.Services.EventService.EventServicePortType.RenewSubscriptionsAsync(fenlaNex.Connect.TI.Services.EventService.RenewSubscriptionsRequest request)
        {
            return base.Channel.RenewSubscriptionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<fenlaNex.Connect.TI.Services.EventService.RenewSubscriptionsResponse1> RenewSubscriptionsAsync(fenlaNex.Connect.TI.Services.EventService.RenewSubscriptions RenewSubscriptions)
        {
            fenlaNex.Connect.TI.Services.EventService.RenewSubscriptionsRequest inValue = new fenlaNex.Connect.TI.Services.EventService.RenewSubscriptionsRequest();
            inValue.RenewSubscriptions = RenewSubscriptions;
            return ((fenlaNex.Connect.TI.Services.EventService.EventServicePortType)(this)).RenewSubscriptionsAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EventServicePortTypeClient.EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EventServicePortTypeClient.EndpointConfiguration.EventServicePort))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EventServicePortTypeClient.EndpointConfiguration.EventServicePortSslBasicAuth))
            {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic;
                return result;
            }
            if ((endpointConfiguration == EventServicePortTypeClient.EndpointConfiguration.EventServicePortSslCert))
            {
                System.ServiceModel.BasicHttpsBinding result = new System.ServiceModel.BasicHttpsBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EventServicePortTypeClient.EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EventServicePortTypeClient.EndpointConfiguration.EventServicePort))
            {
                return new System.ServiceModel.EndpointAddress("http://ti-konnektor/eventservice");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return GetBindingForEndpoint(EventServicePortTypeClient.EndpointConfiguration.EventServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return GetEndpointAddress(EventServicePortTypeClient.EndpointConfiguration.EventServicePort);
        }
    }
}
