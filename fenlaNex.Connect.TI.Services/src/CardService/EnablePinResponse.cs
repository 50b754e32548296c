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
    public partial class EnablePinResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="EnablePinResponse", Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=0)]
        public PinResponseType EnablePinResponse1;
        
        public EnablePinResponse() {
        }
        
        public EnablePinResponse(PinResponseType EnablePinResponse1) {
            this.EnablePinResponse1 = EnablePinResponse1;
        }
    }
}
