using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.CardService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UnblockPinResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UnblockPinResponse", Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=0)]
        public PinResponseType UnblockPinResponse1;
        
        public UnblockPinResponse() {
        }
        
        public UnblockPinResponse(PinResponseType UnblockPinResponse1) {
            this.UnblockPinResponse1 = UnblockPinResponse1;
        }
    }
}
