namespace fenlaNex.Connect.TI.Services.CardService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://ws.gematik.de/conn/CardService/WSDL/v8.1", ConfigurationName = "fenlaNex.Connect.TI.Services.CardService.CardServicePortType")]
    public interface CardServicePortType
    {

        // CODEGEN: Generating message contract since element name VerifyPin from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#VerifyPin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#VerifyPin", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<VerifyPinResponse> VerifyPinAsync(VerifyPinRequest request);

        // CODEGEN: Generating message contract since element name ChangePin from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#ChangePin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#ChangePin", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<ChangePinResponse> ChangePinAsync(ChangePinRequest request);

        // CODEGEN: Generating message contract since element name UnblockPin from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#UnblockPin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#UnblockPin", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<UnblockPinResponse> UnblockPinAsync(UnblockPinRequest request);

        // CODEGEN: Generating message contract since element name GetPinStatus from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#GetPinStatus", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#GetPinStatus", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<GetPinStatusResponse1> GetPinStatusAsync(GetPinStatusRequest request);

        // CODEGEN: Generating message contract since element name EnablePin from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#EnablePin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#EnablePin", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<EnablePinResponse> EnablePinAsync(EnablePinRequest request);

        // CODEGEN: Generating message contract since element name DisablePin from namespace http://ws.gematik.de/conn/CardService/v8.1 is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "http://ws.gematik.de/conn/CardService/v8.1#DisablePin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action = "http://ws.gematik.de/conn/CardService/v8.1#DisablePin", Name = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<DisablePinResponse> DisablePinAsync(DisablePinRequest request);
    }
}
