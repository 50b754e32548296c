using System.Xml;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.SignatureService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://uri.etsi.org/02231/v2#")]
    public class AdditionalServiceInformationType {
        
        private NonEmptyMultiLangURIType uRIField;
        
        private string informationValueField;
        
        private System.Xml.XmlNode otherInformationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public NonEmptyMultiLangURIType URI {
            get {
                return this.uRIField;
            }
            set {
                this.uRIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InformationValue {
            get {
                return this.informationValueField;
            }
            set {
                this.informationValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Xml.XmlNode OtherInformation {
            get {
                return this.otherInformationField;
            }
            set {
                this.otherInformationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlType(Namespace="http://uri.etsi.org/02231/v2#")]
    public class TrustStatusListType {
        
        private TSLSchemeInformationType schemeInformationField;
        private TSPType[] trustServiceProviderListField;
        private SignatureType signatureField;
        private TSLTagType tSLTagField;
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TSLSchemeInformationType SchemeInformation {
            get { return this.schemeInformationField; }
            set { this.schemeInformationField = value; }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TrustServiceProvider", IsNullable=false)]
        public TSPType[] TrustServiceProviderList {
            get { return this.trustServiceProviderListField; }
            set { this.trustServiceProviderListField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", Order=2)]
        public SignatureType Signature {
            get { return this.signatureField; }
            set { this.signatureField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TSLTagType TSLTag {
            get { return this.tSLTagField; }
            set { this.tSLTagField = value; }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id {
            get { return this.idField; }
            set { this.idField = value; }
        }
    }
}
