using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.CardService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class GetPinStatus {
        
        private ContextType contextField;
        
        private string cardHandleField;
        
        private string pinTypField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorContext/v2.0", Order=0)]
        public ContextType Context {
            get {
                return this.contextField;
            }
            set {
                this.contextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order=1)]
        public string CardHandle {
            get {
                return this.cardHandleField;
            }
            set {
                this.cardHandleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=2)]
        public string PinTyp {
            get {
                return this.pinTypField;
            }
            set {
                this.pinTypField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPinStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=0)]
        public GetPinStatus GetPinStatus;
        
        public GetPinStatusRequest() {
        }
        
        public GetPinStatusRequest(GetPinStatus GetPinStatus) {
            this.GetPinStatus = GetPinStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class GetPinStatusResponse {
        
        private Status statusField;
        
        private PinStatusEnum pinStatusField;
        
        private bool pinStatusFieldSpecified;
        
        private string leftTriesField;
        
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
        public PinStatusEnum PinStatus {
            get {
                return this.pinStatusField;
            }
            set {
                this.pinStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PinStatusSpecified {
            get {
                return this.pinStatusFieldSpecified;
            }
            set {
                this.pinStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger", Order=2)]
        public string LeftTries {
            get {
                return this.leftTriesField;
            }
            set {
                this.leftTriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetPinStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1", Order=0)]
        public GetPinStatusResponse GetPinStatusResponse;
        
        public GetPinStatusResponse1() {
        }
        
        public GetPinStatusResponse1(GetPinStatusResponse GetPinStatusResponse) {
            this.GetPinStatusResponse = GetPinStatusResponse;
        }
    }
}
