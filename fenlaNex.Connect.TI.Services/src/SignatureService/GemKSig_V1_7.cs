namespace fenlaNex.Connect.TI.Services.SignatureService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/SignatureService/v7.4")]
    public enum TvMode {
        
        NONE,
        
        UNCONFIRMED,
        
        CONFIRMED,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.gematik.de/conn/SignatureService/WSDL/v7.4", ConfigurationName="fenlaNex.Connect.TI.Services.SignatureService.SignatureServicePortType")]
    public interface SignatureServicePortType {
        
        // CODEGEN: Generating message contract since the wrapper name (VerifyDocumentRequest) of message VerifyDocumentRequest does not match the default value (VerifyDocument)
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/SignatureService/v7.4#VerifyDocument", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/SignatureService/v7.4#VerifyDocument", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrustStatusListType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SPUserNoticeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesReferenceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericTimeStampType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DHKeyValueType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AgreementMethodType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttributeDesignatorType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EncryptedType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifiedUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifyUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SignaturePropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ManifestType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SigningTimeInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateSignatureInstructionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EvidenceRecordValidityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailedSignatureReportType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Property[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<VerifyDocumentResponse1> VerifyDocumentAsync(VerifyDocumentRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SignDocumentRequest) of message SignDocumentRequest does not match the default value (SignDocument)
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/SignatureService/v7.4#SignDocument", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/SignatureService/v7.4#SignDocument", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrustStatusListType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SPUserNoticeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesReferenceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericTimeStampType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DHKeyValueType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AgreementMethodType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttributeDesignatorType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EncryptedType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifiedUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifyUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SignaturePropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ManifestType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SigningTimeInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateSignatureInstructionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EvidenceRecordValidityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailedSignatureReportType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Property[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SignDocumentResponse> SignDocumentAsync(SignDocumentRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetJobNumberRequest) of message GetJobNumberRequest does not match the default value (GetJobNumber)
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/SignatureService/v7.4#GetJobNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/SignatureService/v7.4#GetJobNumber", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrustStatusListType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SPUserNoticeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesReferenceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericTimeStampType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DHKeyValueType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AgreementMethodType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttributeDesignatorType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EncryptedType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifiedUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifyUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SignaturePropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ManifestType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SigningTimeInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateSignatureInstructionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EvidenceRecordValidityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailedSignatureReportType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Property[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetJobNumberResponse1> GetJobNumberAsync(GetJobNumberRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (StopSignatureRequest) of message StopSignatureRequest does not match the default value (StopSignature)
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.gematik.de/conn/SignatureService/v7.4#StopSignature", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://ws.gematik.de/conn/SignatureService/v7.4#StopSignature", Name="Error", Namespace="http://ws.gematik.de/tel/error/v2.0")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TrustStatusListType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SPUserNoticeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesReferenceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QualifyingPropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericTimeStampType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DHKeyValueType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AgreementMethodType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttributeDesignatorType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EncryptedType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifiedUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VerifyUnderSignaturePolicyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SignaturePropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ManifestType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SigningTimeInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UpdateSignatureInstructionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResponseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RequestBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EvidenceRecordValidityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailedSignatureReportType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Property[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StopSignatureResponse1> StopSignatureAsync(StopSignatureRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/SignatureService/v7.4")]
    public enum VerificationResultTypeTimestampType {
        
        SIGNATURE_EMBEDDED_TIMESTAMP,
        
        QUALIFIED_TIMESTAMP,
        
        USER_DEFINED_TIMESTAMP,
        
        SYSTEM_TIMESTAMP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/SignatureService/v7.4")]
    public enum VerificationResultTypeHighLevelResult {
        
        VALID,
        
        INCONCLUSIVE,
        
        INVALID,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DecisionType", Namespace="urn:oasis:names:tc:SAML:1.0:assertion")]
    public enum DecisionType1 {
        
        Permit,
        
        Deny,
        
        Indeterminate,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2001/04/xmlenc#", IncludeInSchema=false)]
    public enum ItemsChoiceType4 {
        
        DataReference,
        
        KeyReference,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uri.etsi.org/02231/v2#", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        Other,
        
        X509Certificate,
        
        X509SKI,
        
        X509SubjectName,
        
        [System.Xml.Serialization.XmlEnumAttribute("http://www.w3.org/2000/09/xmldsig#:KeyValue")]
        KeyValue,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uri.etsi.org/02231/v2#")]
    public enum TSLTagType {
        
        [System.Xml.Serialization.XmlEnumAttribute("http://uri.etsi.org/02231/TSLTag")]
        httpurietsiorg02231TSLTag,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        KeyName,
        
        KeyValue,
        
        MgmtData,
        
        PGPData,
        
        RetrievalMethod,
        
        SPKIData,
        
        X509Data,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uri.etsi.org/01903/v1.3.2#")]
    public enum QualifierType {
        
        OIDAsURI,
        
        OIDAsURN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:oasis:names:tc:dss-x:1.0:profiles:verificationreport:schema#", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        
        [System.Xml.Serialization.XmlEnumAttribute("http://uri.etsi.org/01903/v1.3.2#:AttributeCertificateRefs")]
        AttributeCertificateRefs,
        
        [System.Xml.Serialization.XmlEnumAttribute("http://uri.etsi.org/01903/v1.3.2#:AttributeRevocationRefs")]
        AttributeRevocationRefs,
        
        [System.Xml.Serialization.XmlEnumAttribute("http://uri.etsi.org/01903/v1.3.2#:CompleteCertificateRefs")]
        CompleteCertificateRefs,
        
        [System.Xml.Serialization.XmlEnumAttribute("http://uri.etsi.org/01903/v1.3.2#:CompleteRevocationRefs")]
        CompleteRevocationRefs,
        
        ArchiveTimeStamp,
        
        AttrAuthoritiesCertValues,
        
        AttributeRevocationValues,
        
        CertificateValues,
        
        CounterSignature,
        
        RefsOnlyTimeStamp,
        
        RevocationValues,
        
        SigAndRefsTimeStamp,
        
        SignatureTimeStamp,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uri.etsi.org/01903/v1.3.2#", IncludeInSchema=false)]
    public enum ItemsChoiceType8 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        ArchiveTimeStamp,
        
        AttrAuthoritiesCertValues,
        
        AttributeCertificateRefs,
        
        AttributeRevocationRefs,
        
        AttributeRevocationValues,
        
        CertificateValues,
        
        CompleteCertificateRefs,
        
        CompleteRevocationRefs,
        
        CounterSignature,
        
        RefsOnlyTimeStamp,
        
        RevocationValues,
        
        SigAndRefsTimeStamp,
        
        SignatureTimeStamp,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public enum Result1 {
        
        OK,
        
        Warning,
    }
}
