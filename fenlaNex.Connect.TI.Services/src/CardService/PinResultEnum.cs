namespace fenlaNex.Connect.TI.Services.CardService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
    public enum PinResultEnum {
        
        /// <remarks/>
        ERROR,
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        REJECTED,
        
        /// <remarks/>
        WASBLOCKED,
        
        /// <remarks/>
        NOWBLOCKED,
        
        /// <remarks/>
        TRANSPORT_PIN,
    }
}
