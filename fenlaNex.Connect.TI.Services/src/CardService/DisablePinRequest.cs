namespace fenlaNex.Connect.TI.Services.CardService {
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DisablePinRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=0)]
        public fenlaNex.Connect.TI.Services.CardService.DisablePin DisablePin;
        
        public DisablePinRequest() {
        }
        
        public DisablePinRequest(fenlaNex.Connect.TI.Services.CardService.DisablePin DisablePin) {
            this.DisablePin = DisablePin;
        }
    }
}
