namespace fenlaNex.Connect.TI.Services.CardService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public enum PinStatusEnum {
        
        /// <remarks/>
        VERIFIED,
        
        /// <remarks/>
        TRANSPORT_PIN,
        
        /// <remarks/>
        EMPTY_PIN,
        
        /// <remarks/>
        BLOCKED,
        
        /// <remarks/>
        VERIFIABLE,

        /// <remarks/>
        DISABLED,
    }
}
