namespace fenlaNex.Connect.TI.Services.CardTerminalService
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class VersionInfoType
    {
        private ushort majorField;
        
        private ushort minorField;

        private ushort revisionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ushort Major
        {
            get
            {
                return this.majorField;
            }
            set
            {
                this.majorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort Minor
        {
            get
            {
                return this.minorField;
            }
            set
            {
                this.minorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort Revision
        {
            get
            {
                return this.revisionField;
            }
            set
            {
                this.revisionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CardInfoErrType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class CardInfoType
    {
        
        private string cardHandleField;
        
        private CardTypeType cardTypeField;
        
        private CardInfoTypeCardVersion cardVersionField;
        
        private string iccsnField;
        
        private string ctIdField;
        
        private string slotIdField;
        
        private System.DateTime insertTimeField;
        
        private string cardHolderNameField;
        
        private string kvnrField;
        
        private System.DateTime certificateExpirationDateField;

        private bool certificateExpirationDateFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order=0)]
        public string CardHandle
        {
            get
            {
                return this.cardHandleField;
            }
            set
            {
                this.cardHandleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=1)]
        public CardTypeType CardType
        {
            get
            {
                return this.cardTypeField;
            }
            set
            {
                this.cardTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CardInfoTypeCardVersion CardVersion
        {
            get
            {
                return this.cardVersionField;
            }
            set
            {
                this.cardVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=3)]
        public string Iccsn
        {
            get
            {
                return this.iccsnField;
            }
            set
            {
                this.iccsnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=4)]
        public string CtId
        {
            get
            {
                return this.ctIdField;
            }
            set
            {
                this.ctIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", DataType="positiveInteger", Order=5)]
        public string SlotId
        {
            get
            {
                return this.slotIdField;
            }
            set
            {
                this.slotIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime InsertTime
        {
            get
            {
                return this.insertTimeField;
            }
            set
            {
                this.insertTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CardHolderName
        {
            get
            {
                return this.cardHolderNameField;
            }
            set
            {
                this.cardHolderNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Kvnr
        {
            get
            {
                return this.kvnrField;
            }
            set
            {
                this.kvnrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=9)]
        public System.DateTime CertificateExpirationDate
        {
            get
            {
                return this.certificateExpirationDateField;
            }
            set
            {
                this.certificateExpirationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CertificateExpirationDateSpecified
        {
            get
            {
                return this.certificateExpirationDateFieldSpecified;
            }
            set
            {
                this.certificateExpirationDateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class CardInfoTypeCardVersion
    {
        private VersionInfoType cOSVersionField;
        
        private VersionInfoType objectSystemVersionField;

        private VersionInfoType cardPTPersVersionField;
        
        private VersionInfoType dataStructureVersionField;
        
        private VersionInfoType loggingVersionField;
        
        private VersionInfoType aTRVersionField;

        private VersionInfoType gDOVersionField;
        
        private VersionInfoType keyInfoVersionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VersionInfoType COSVersion
        {
            get
            {
                return this.cOSVersionField;
            }
            set
            {
                this.cOSVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VersionInfoType ObjectSystemVersion
        {
            get
            {
                return this.objectSystemVersionField;
            }
            set
            {
                this.objectSystemVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public VersionInfoType CardPTPersVersion
        {
            get
            {
                return this.cardPTPersVersionField;
            }
            set
            {
                this.cardPTPersVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public VersionInfoType DataStructureVersion
        {
            get
            {
                return this.dataStructureVersionField;
            }
            set
            {
                this.dataStructureVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public VersionInfoType LoggingVersion
        {
            get
            {
                return this.loggingVersionField;
            }
            set
            {
                this.loggingVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public VersionInfoType ATRVersion
        {
            get
            {
                return this.aTRVersionField;
            }
            set
            {
                this.aTRVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public VersionInfoType GDOVersion
        {
            get
            {
                return this.gDOVersionField;
            }
            set
            {
                this.gDOVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public VersionInfoType KeyInfoVersion
        {
            get
            {
                return this.keyInfoVersionField;
            }
            set
            {
                this.keyInfoVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class CardInfoErrType : CardInfoType
    {
        
        private Error errorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/tel/error/v2.0", Order=0)]
        public Error Error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1")]
    public partial class RequestCard
    {
        private ContextType contextField;

        private Slot slotField;

        private CardTypeType cardTypeField;

        private bool cardTypeFieldSpecified;

        private string displayMsgField;

        private string timeOutField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/ConnectorContext/v2.0", Order=0)]
        public ContextType Context
        {
            get
            {
                return this.contextField;
            }
            set
            {
                this.contextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Slot Slot
        {
            get
            {
                return this.slotField;
            }
            set
            {
                this.slotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=2)]
        public CardTypeType CardType
        {
            get
            {
                return this.cardTypeField;
            }
            set
            {
                this.cardTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardTypeSpecified
        {
            get
            {
                return this.cardTypeFieldSpecified;
            }
            set
            {
                this.cardTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DisplayMsg
        {
            get
            {
                return this.displayMsgField;
            }
            set
            {
                this.displayMsgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4, DataType="nonNegativeInteger")]
        public string TimeOut
        {
            get
            {
                return this.timeOutField;
            }
            set
            {
                this.timeOutField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/CardTerminalService/v1.1")]
    public partial class Slot
    {
        private string ctIdField;

        private string slotIdField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order=0)]
        public string CtId
        {
            get
            {
                return this.ctIdField;
            }
            set
            {
                this.ctIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ws.gematik.de/conn/CardServiceCommon/v2.0", DataType="positiveInteger", Order=1)]
        public string SlotId
        {
            get
            {
                return this.slotIdField;
            }
            set
            {
                this.slotIdField = value;
            }
        }
    }
}
