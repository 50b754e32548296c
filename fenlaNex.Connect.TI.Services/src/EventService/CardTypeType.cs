namespace fenlaNex.Connect.TI.Services.EventService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3-preview3.21351.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
    public enum CardTypeType {
        
        /// <remarks/>
        EGK,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HBA-qSig")]
        HBAqSig,
        
        /// <remarks/>
        HBA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SMC-B")]
        SMCB,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HSM-B")]
        HSMB,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SMC-KT")]
        SMCKT,
        
        /// <remarks/>
        KVK,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ZOD_2.0")]
        ZOD_20,
        
        /// <remarks/>
        UNKNOWN,
        
        /// <remarks/>
        HBAx,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SM-B")]
        SMB,
    }
}
