#pragma warning disable 1591

namespace fenlaNex.Connect.TI.Services.EventService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.gematik.de/conn/EventService/WSDL/v7.2", ConfigurationName="fenlaNex.Connect.TI.Services.EventService.EventServicePortType")]
    public interface EventServicePortType
    {
        
        // CODEGEN: Generating message contract since the operation Subscribe is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#Subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#Subscribe", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<SubscribeResponse1> SubscribeAsync(SubscribeRequest request);
        
        // CODEGEN: Generating message contract since the operation Unsubscribe is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#Unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#Unsubscribe", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<UnsubscribeResponse1> UnsubscribeAsync(UnsubscribeRequest request);
        
        // CODEGEN: Generating message contract since the operation GetSubscription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#GetSubscription", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#GetSubscription", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<GetSubscriptionResponse1> GetSubscriptionAsync(GetSubscriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetResourceInformation is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#GetResourceInformation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#GetResourceInformation", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<GetResourceInformationResponse1> GetResourceInformationAsync(GetResourceInformationRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCardTerminals is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#GetCardTerminals", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#GetCardTerminals", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<GetCardTerminalsResponse1> GetCardTerminalsAsync(GetCardTerminalsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCards is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#GetCards", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#GetCards", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<GetCardsResponse1> GetCardsAsync(GetCardsRequest request);
        
        // CODEGEN: Generating message contract since the operation RenewSubscriptions is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/EventService/v7.2#RenewSubscriptions", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/EventService/v7.2#RenewSubscriptions", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardInfoErrType))]
        System.Threading.Tasks.Task<RenewSubscriptionsResponse1> RenewSubscriptionsAsync(RenewSubscriptionsRequest request);
    }

    public enum EventTopic
    {
        [StringValue("UNKNOWN")]
        Unknown,
        
        [StringValue("CARD/INSERTED")]
        CardInserted,
        
        [StringValue("CARD/REMOVED")]
        CardRemoved,
        
        [StringValue("CARD/PIN/VERIFY_STARTED")]
        CardPinVerifyStarted,
        
        [StringValue("CARD/PIN/VERIFY_FINISHED")]
        CardPinVerifyFinished,
        
        [StringValue("CT/DISCONNECTED")]
        CtDisconnected,

        [StringValue("CT/CONNECTED")]
        CtConnected,
        
        [StringValue("BOOTUP/BOOTUP_COMPLETE")]
        BootupComplete,
        
        [StringValue("SIG/SIGNDOC/NEXT_SUCCESSFUL")]
        SignDocNextSuccessful,
        
        [StringValue("OPERATIONAL_STATE/EC_CardTerminal_Not_Available")]
        CtNotAvailable,
        
        [StringValue("OPERATIONAL_STATE/EC_No_Online_Connection")]
        NoOnlineConnection,
        
        [StringValue("OPERATIONAL_STATE/EC_Secure_KeyStore_Not_Available")]
        SecureKeystoreNotAvailable,
        
        [StringValue("CARD/PIN/CHANGE_STARTED")]
        CardPinChangeStarted,
        
        [StringValue("CARD/PIN/CHANGE_FINISHED")]
        CardPinChangeFinished,
    }
}
#pragma warning restore 1591
