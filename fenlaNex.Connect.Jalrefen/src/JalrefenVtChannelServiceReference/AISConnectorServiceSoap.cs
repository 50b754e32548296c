namespace fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://www.vision4health.de/", ConfigurationName="JalrefenVtChannelServiceReference.AISConnectorServiceSoap")]
    public interface AISConnectorServiceSoap
    {
        [OperationContract(Action="http://www.vision4health.de/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        [OperationContract(Action="http://www.vision4health.de/HelloWorld", ReplyAction="*")]
        Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request);

        [OperationContract(Action="http://www.vision4health.de/RequestAuthenticationToken", ReplyAction="*")]
        RequestAuthenticationTokenResponse RequestAuthenticationToken(RequestAuthenticationTokenRequest request);
        [OperationContract(Action="http://www.vision4health.de/RequestAuthenticationToken", ReplyAction="*")]
        Task<RequestAuthenticationTokenResponse> RequestAuthenticationTokenAsync(RequestAuthenticationTokenRequest request);

        [OperationContract(Action="http://www.vision4health.de/RequestChannelURIWithClientMachine", ReplyAction="*")]
        RequestChannelURIWithClientMachineResponse RequestChannelURIWithClientMachine(RequestChannelURIWithClientMachineRequest request);
        [OperationContract(Action="http://www.vision4health.de/RequestChannelURIWithClientMachine", ReplyAction="*")]
        Task<RequestChannelURIWithClientMachineResponse> RequestChannelURIWithClientMachineAsync(RequestChannelURIWithClientMachineRequest request);

        [OperationContract(Action="http://www.vision4health.de/RequestChannelURI", ReplyAction="*")]
        RequestChannelURIResponse RequestChannelURI(RequestChannelURIRequest request);
        [OperationContract(Action="http://www.vision4health.de/RequestChannelURI", ReplyAction="*")]
        Task<RequestChannelURIResponse> RequestChannelURIAsync(RequestChannelURIRequest request);

        [OperationContract(Action="http://www.vision4health.de/RequestLDTData", ReplyAction="*")]
        RequestLDTDataResponse RequestLDTData(RequestLDTDataRequest request);
        [OperationContract(Action="http://www.vision4health.de/RequestLDTData", ReplyAction="*")]
        Task<RequestLDTDataResponse> RequestLDTDataAsync(RequestLDTDataRequest request);
    }
}
