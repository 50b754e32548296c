namespace fenlaNex.Connect.TI.Services.CardService
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public enum Result
    {

        /// <remarks/>
        OK,

        /// <remarks/>
        Warning,
    }
}
