namespace fenlaNex.Connect.TI.Services.CardTerminalService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://ws.gematik.de/conn/CardTerminalService/WSDL/v1.1", ConfigurationName = "fenlaNex.Connect.TI.Services.CardTerminalService.CardTerminalServicePortType")]
    public interface CardTerminalServicePortType
    {

        // CODEGEN: Generating message contract since element name RequestCard from namespace http://ws.gematik.de/conn/CardTerminalService/v1.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardTerminalService/v1.1#RequestCard", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardTerminalService/v1.1#RequestCard", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<RequestCardResponse1> RequestCardAsync(RequestCardRequest request);

        // CODEGEN: Generating message contract since element name EjectCard from namespace http://ws.gematik.de/conn/CardTerminalService/v1.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardTerminalService/v1.1#EjectCard", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardTerminalService/v1.1#EjectCard", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<EjectCardResponse1> EjectCardAsync(EjectCardRequest request);
    }
}
