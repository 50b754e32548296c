namespace fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // Message contracts of the CHANNEL SOAP service (ASMX, SOAP 1.1, document/literal wrapped,
    // namespace http://www.vision4health.de/): each operation element wraps its parameters, the
    // response element wraps "<Operation>Result".

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RequestAuthenticationTokenResult", Namespace = "http://www.vision4health.de/")]
    public class RequestAuthenticationTokenResult
    {
        [DataMember(IsRequired = true, Order = 0)]
        public bool Succeeded { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string Token { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string ErrorMessage { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string CreationDate { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RequestChannelURIResult", Namespace = "http://www.vision4health.de/")]
    public class RequestChannelURIResult
    {
        [DataMember(IsRequired = true, Order = 0)]
        public bool Succeeded { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string ErrorMessage { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string CGMChannelURI { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RequestLDTDataResult", Namespace = "http://www.vision4health.de/")]
    public class RequestLDTDataResult
    {
        [DataMember(IsRequired = true, Order = 0)]
        public bool Succeeded { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string ErrorMessage { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public ArrayOfString LDTData { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public bool SessionDone { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(Name = "ArrayOfString", Namespace = "http://www.vision4health.de/", ItemName = "string")]
    public class ArrayOfString : List<string>
    {
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HelloWorldRequest
    {
        [MessageBodyMember(Name = "HelloWorld", Namespace = "http://www.vision4health.de/", Order = 0)]
        public HelloWorldRequestBody Body;
    }

    [DataContract]
    public class HelloWorldRequestBody
    {
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HelloWorldResponse
    {
        [MessageBodyMember(Name = "HelloWorldResponse", Namespace = "http://www.vision4health.de/", Order = 0)]
        public HelloWorldResponseBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class HelloWorldResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string HelloWorldResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestAuthenticationTokenRequest
    {
        [MessageBodyMember(Name = "RequestAuthenticationToken", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestAuthenticationTokenRequestBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestAuthenticationTokenRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string CustomerKey;
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string Username;
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string Password;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestAuthenticationTokenResponse
    {
        [MessageBodyMember(Name = "RequestAuthenticationTokenResponse", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestAuthenticationTokenResponseBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestAuthenticationTokenResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RequestAuthenticationTokenResult RequestAuthenticationTokenResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestChannelURIWithClientMachineRequest
    {
        [MessageBodyMember(Name = "RequestChannelURIWithClientMachine", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestChannelURIWithClientMachineRequestBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestChannelURIWithClientMachineRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string token;
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string LDTContent;
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string ExtSysId;
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string ExtPatId;
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string StartupForm;
        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string ClientMachineName;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestChannelURIWithClientMachineResponse
    {
        [MessageBodyMember(Name = "RequestChannelURIWithClientMachineResponse", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestChannelURIWithClientMachineResponseBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestChannelURIWithClientMachineResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RequestChannelURIResult RequestChannelURIWithClientMachineResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestChannelURIRequest
    {
        [MessageBodyMember(Name = "RequestChannelURI", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestChannelURIRequestBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestChannelURIRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string token;
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string LDTContent;
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string ExtSysId;
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string ExtPatId;
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string StartupForm;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestChannelURIResponse
    {
        [MessageBodyMember(Name = "RequestChannelURIResponse", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestChannelURIResponseBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestChannelURIResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RequestChannelURIResult RequestChannelURIResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestLDTDataRequest
    {
        [MessageBodyMember(Name = "RequestLDTData", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestLDTDataRequestBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestLDTDataRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string SecurityT;
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string LegacyToken;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class RequestLDTDataResponse
    {
        [MessageBodyMember(Name = "RequestLDTDataResponse", Namespace = "http://www.vision4health.de/", Order = 0)]
        public RequestLDTDataResponseBody Body;
    }

    [DataContract(Namespace = "http://www.vision4health.de/")]
    public class RequestLDTDataResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public RequestLDTDataResult RequestLDTDataResult;
    }
}
