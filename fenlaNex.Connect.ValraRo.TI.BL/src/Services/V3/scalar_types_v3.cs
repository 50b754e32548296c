using System.Reflection;using System.Runtime.CompilerServices;using System.IO;using System.Text;using System.Linq;using System.Collections.Generic;using System.CodeDom.Compiler;using Newtonsoft.Json;using System.ComponentModel.DataAnnotations;using System;using System.Net;using System.Net.Http;using System.Threading.Tasks;using fenlaNex.Connect.ValraRo.BL.Server;
namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3{/// <summary>
/// Abrechnung: 0 = GKV-LS 1 = GKV-KoopPart 2 = PKV-LS 3 = PKV-KoopPart 4 = Select 5 = IGEL 6 = OeT 7 = ASV 8 = GKV-LS-Praeventiv 9 = GKV-Koop-Praeventiv 10 = Keine Zuordnung 11 = Abgebrochen
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum OrderRequestInfoBillingInformation
{[System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialist")]GkvLaboratorySpecialist = 0,[System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratory")]GkvCollaborativeLaboratory = 1,[System.Runtime.Serialization.EnumMember(Value = @"PkvLaboratorySpecialist")]PkvLaboratorySpecialist = 2,[System.Runtime.Serialization.EnumMember(Value = @"PkvCollaborativeLaboratory")]PkvCollaborativeLaboratory = 3,[System.Runtime.Serialization.EnumMember(Value = @"SelectiveContract")]SelectiveContract = 4,[System.Runtime.Serialization.EnumMember(Value = @"Igel")]Igel = 5,[System.Runtime.Serialization.EnumMember(Value = @"OtherCostTakeover")]OtherCostTakeover = 6,[System.Runtime.Serialization.EnumMember(Value = @"Asv")]Asv = 7,[System.Runtime.Serialization.EnumMember(Value = @"GkvLaboratorySpecialistPreventive")]GkvLaboratorySpecialistPreventive = 8,[System.Runtime.Serialization.EnumMember(Value = @"GkvCollaborativeLaboratoryPreventive")]GkvCollaborativeLaboratoryPreventive = 9,[System.Runtime.Serialization.EnumMember(Value = @"NoAllocation")]NoAllocation = 10,[System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]Cancelled = 11,}
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum OrderShoppingCartSectionSettlementType
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"PrivateLg")]PrivateLg = 1,[System.Runtime.Serialization.EnumMember(Value = @"PrivateGoae")]PrivateGoae = 2,[System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceLg")]HealthInsuranceLg = 3,[System.Runtime.Serialization.EnumMember(Value = @"HzvContractComplexService")]HzvContractComplexService = 4,[System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbm")]HealthInsuranceEbm = 5,[System.Runtime.Serialization.EnumMember(Value = @"CollectiveInvoice")]CollectiveInvoice = 6,[System.Runtime.Serialization.EnumMember(Value = @"IgelInPrivateLg")]IgelInPrivateLg = 7,[System.Runtime.Serialization.EnumMember(Value = @"Igel")]Igel = 8,[System.Runtime.Serialization.EnumMember(Value = @"IgelPvs")]IgelPvs = 9,[System.Runtime.Serialization.EnumMember(Value = @"MibiPanelPatient")]MibiPanelPatient = 10,[System.Runtime.Serialization.EnumMember(Value = @"MibiPrivatePatient")]MibiPrivatePatient = 11,[System.Runtime.Serialization.EnumMember(Value = @"MibiSender")]MibiSender = 12,[System.Runtime.Serialization.EnumMember(Value = @"MibiOtherInvoiceRecipient")]MibiOtherInvoiceRecipient = 13,[System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPreventive")]HealthInsuranceEbmPreventive = 14,[System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPattern6")]HealthInsuranceEbmPattern6 = 15,[System.Runtime.Serialization.EnumMember(Value = @"HealthInsuranceEbmPattern39")]HealthInsuranceEbmPattern39 = 16,[System.Runtime.Serialization.EnumMember(Value = @"MibiIgel")]MibiIgel = 17,[System.Runtime.Serialization.EnumMember(Value = @"MiBiIgelPVS")]MiBiIgelPVS = 18,}
/// <summary>
/// Dokument: 0 = Unbekannt 1 = Auftragsschein 2 = Probenetikett 3 = Labelseite für Auftragsschein 4 = Kumulative Auftragsübersicht 5 = Zusatzdokument 6 = Zusatzetikett 7 = Versandliste 8 = Angebot 9 = Patientenquittung 10 = Labelliste für ZPAS 11 = Stornodokument 12 = Liste an Etiketten-Druckeranbindung
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum OrderStateLaboratoryOrderDocumentsDocumentType
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"OrderForm")]OrderForm = 1,[System.Runtime.Serialization.EnumMember(Value = @"Label")]Label = 2,[System.Runtime.Serialization.EnumMember(Value = @"OrderLabel")]OrderLabel = 3,[System.Runtime.Serialization.EnumMember(Value = @"CumulativReport")]CumulativReport = 4,[System.Runtime.Serialization.EnumMember(Value = @"AdditionalDocument")]AdditionalDocument = 5,[System.Runtime.Serialization.EnumMember(Value = @"AdditionalLabel")]AdditionalLabel = 6,[System.Runtime.Serialization.EnumMember(Value = @"ShippingList")]ShippingList = 7,[System.Runtime.Serialization.EnumMember(Value = @"Offer")]Offer = 8,[System.Runtime.Serialization.EnumMember(Value = @"PatientUserDocument")]PatientUserDocument = 9,[System.Runtime.Serialization.EnumMember(Value = @"ZPasLabel")]ZPasLabel = 10,[System.Runtime.Serialization.EnumMember(Value = @"CancellationDocument")]CancellationDocument = 11,[System.Runtime.Serialization.EnumMember(Value = @"ListLabelPrinterDefinitionFile")]ListLabelPrinterDefinitionFile = 12,}
/// <summary>
/// Notification reason: 0 = Unknown 1 = Save 2 = ApproveAndSend 3 = PrintAllBeforeFinalized 4 = PrintReceiptsBeforeFinalized 5 = PrintLabelsBeforeFinalized 6 = Cancel 7 = SubsequentRequest
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum OrderStateLaboratoryOrderNotificationReason
{
/// <summary>
/// Default
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Save")]Save = 1,[System.Runtime.Serialization.EnumMember(Value = @"ApproveAndSend")]ApproveAndSend = 2,[System.Runtime.Serialization.EnumMember(Value = @"PrintAllBeforeFinalized")]PrintAllBeforeFinalized = 3,[System.Runtime.Serialization.EnumMember(Value = @"PrintReceiptsBeforeFinalized")]PrintReceiptsBeforeFinalized = 4,[System.Runtime.Serialization.EnumMember(Value = @"PrintLabelsBeforeFinalized")]PrintLabelsBeforeFinalized = 5,[System.Runtime.Serialization.EnumMember(Value = @"Cancel")]Cancel = 6,[System.Runtime.Serialization.EnumMember(Value = @"SubsequentRequest")]SubsequentRequest = 7,}
/// <summary>
/// État du myroute: 0 = Unknown 1 = New 2 = Open 3 = Approved 4 = Sent 5 = Done 6 = Cancelled 7 = Archived
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum OrderStateResponseItemCurrentStatus
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"New")]New = 1,[System.Runtime.Serialization.EnumMember(Value = @"Open")]Open = 2,[System.Runtime.Serialization.EnumMember(Value = @"Approved")]Approved = 3,[System.Runtime.Serialization.EnumMember(Value = @"Sent")]Sent = 4,[System.Runtime.Serialization.EnumMember(Value = @"Done")]Done = 5,[System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]Cancelled = 6,[System.Runtime.Serialization.EnumMember(Value = @"Archived")]Archived = 7,}
/// <summary>
/// Kontotyp: 0 = Unknown 1 = PanelPatient 2 = PrivatePatient 3 = OtherInvoiceRecipient 4 = Sender
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientGetListResponseEntryAccountType
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]PanelPatient = 1,[System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]PrivatePatient = 2,[System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]OtherInvoiceRecipient = 3,[System.Runtime.Serialization.EnumMember(Value = @"Sender")]Sender = 4,}
/// <summary>
/// Geschlecht
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientGetListResponseEntryGender
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Female")]Female = 1,[System.Runtime.Serialization.EnumMember(Value = @"Male")]Male = 2,[System.Runtime.Serialization.EnumMember(Value = @"Undefined")]Undefined = 3,[System.Runtime.Serialization.EnumMember(Value = @"Diverse")]Diverse = 4,}
/// <summary>
/// Kontotyp: 0 = Unknown 1 = PanelPatient 2 = PrivatePatient 3 = OtherInvoiceRecipient 4 = Sender
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientGetResponseAccountType
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]PanelPatient = 1,[System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]PrivatePatient = 2,[System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]OtherInvoiceRecipient = 3,[System.Runtime.Serialization.EnumMember(Value = @"Sender")]Sender = 4,}
/// <summary>
/// Geschlecht
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientGetResponseGender
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Female")]Female = 1,[System.Runtime.Serialization.EnumMember(Value = @"Male")]Male = 2,[System.Runtime.Serialization.EnumMember(Value = @"Undefined")]Undefined = 3,[System.Runtime.Serialization.EnumMember(Value = @"Diverse")]Diverse = 4,}
/// <summary>
/// Gender: 0 = Unknown 1 = Female 2 = Male 3 = Undefined 4 = Diverse
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientInformationGender
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Female")]Female = 1,[System.Runtime.Serialization.EnumMember(Value = @"Male")]Male = 2,[System.Runtime.Serialization.EnumMember(Value = @"Undefined")]Undefined = 3,[System.Runtime.Serialization.EnumMember(Value = @"Diverse")]Diverse = 4,}
/// <summary>
/// Spalte, nach der sortiert werden soll
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PatientSortColumn
{[System.Runtime.Serialization.EnumMember(Value = @"Lastname")]Lastname = 0,[System.Runtime.Serialization.EnumMember(Value = @"Created")]Created = 1,[System.Runtime.Serialization.EnumMember(Value = @"Modified")]Modified = 2,[System.Runtime.Serialization.EnumMember(Value = @"Sender")]Sender = 3,[System.Runtime.Serialization.EnumMember(Value = @"DateOfBirth")]DateOfBirth = 4,[System.Runtime.Serialization.EnumMember(Value = @"None")]None = 5,}
/// <summary>
/// Status myRoute: 0 = Unknown 1 = New 2 = Open 3 = Approved 4 = Sent 5 = Done 6 = Cancelled 7 = Archived
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderCurrentStatus
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"New")]New = 1,[System.Runtime.Serialization.EnumMember(Value = @"Open")]Open = 2,[System.Runtime.Serialization.EnumMember(Value = @"Approved")]Approved = 3,[System.Runtime.Serialization.EnumMember(Value = @"Sent")]Sent = 4,[System.Runtime.Serialization.EnumMember(Value = @"Done")]Done = 5,[System.Runtime.Serialization.EnumMember(Value = @"Cancelled")]Cancelled = 6,[System.Runtime.Serialization.EnumMember(Value = @"Archived")]Archived = 7,}
/// <summary>
/// DMP: 0 = Unknown 1 = DiabetesType2 2 = BreastCancer 3 = CoronaryHeartDisease 4 = DiabetesType1 5 = Asthma 6 = Copd 7 = ChronicHeartInsufficiency 8 = Depression 9 = BackPain 10 = Rheumatism 11 = Osteoporosis
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderDmpIdentifier
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"DiabetesType2")]DiabetesType2 = 1,[System.Runtime.Serialization.EnumMember(Value = @"BreastCancer")]BreastCancer = 2,[System.Runtime.Serialization.EnumMember(Value = @"CoronaryHeartDisease")]CoronaryHeartDisease = 3,[System.Runtime.Serialization.EnumMember(Value = @"DiabetesType1")]DiabetesType1 = 4,[System.Runtime.Serialization.EnumMember(Value = @"Asthma")]Asthma = 5,[System.Runtime.Serialization.EnumMember(Value = @"Copd")]Copd = 6,[System.Runtime.Serialization.EnumMember(Value = @"ChronicHeartInsufficiency")]ChronicHeartInsufficiency = 7,[System.Runtime.Serialization.EnumMember(Value = @"Depression")]Depression = 8,[System.Runtime.Serialization.EnumMember(Value = @"BackPain")]BackPain = 9,[System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]Rheumatism = 10,[System.Runtime.Serialization.EnumMember(Value = @"Osteoporosis")]Osteoporosis = 11,}
/// <summary>
/// Untersuchungsanlass: 0 = Precaution 1 = FollowUp 2 = ConditionPre 3 = ConditionPost 4 = Eliminiation 5 = Confirmation 6 = SpecificSearching 7 = UnspecificSearching 8 = ResultChecking 9 = FinalChecking 10 = VaccinationControl
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderExaminationReason
{[System.Runtime.Serialization.EnumMember(Value = @"Precaution")]Precaution = 0,[System.Runtime.Serialization.EnumMember(Value = @"FollowUp")]FollowUp = 1,[System.Runtime.Serialization.EnumMember(Value = @"ConditionPre")]ConditionPre = 2,[System.Runtime.Serialization.EnumMember(Value = @"ConditionPost")]ConditionPost = 3,[System.Runtime.Serialization.EnumMember(Value = @"Eliminiation")]Eliminiation = 4,[System.Runtime.Serialization.EnumMember(Value = @"Confirmation")]Confirmation = 5,[System.Runtime.Serialization.EnumMember(Value = @"SpecificSearching")]SpecificSearching = 6,[System.Runtime.Serialization.EnumMember(Value = @"UnspecificSearching")]UnspecificSearching = 7,[System.Runtime.Serialization.EnumMember(Value = @"ResultChecking")]ResultChecking = 8,[System.Runtime.Serialization.EnumMember(Value = @"FinalChecking")]FinalChecking = 9,[System.Runtime.Serialization.EnumMember(Value = @"VaccinationControl")]VaccinationControl = 10,}
/// <summary>
/// Untersuchungsanlassspezifikation: 0 = Procedure 1 = DrugAdministration 2 = UnclearFever 3 = Infection 4 = Rheumatism 5 = Allergy 6 = Cardiovascular 7 = Tumor 8 = Vaccinations 9 = Travelling 10 = ImmunityAfterInfection 11 = Other
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderExaminationReasonSpecification
{[System.Runtime.Serialization.EnumMember(Value = @"Procedure")]Procedure = 0,[System.Runtime.Serialization.EnumMember(Value = @"DrugAdministration")]DrugAdministration = 1,[System.Runtime.Serialization.EnumMember(Value = @"UnclearFever")]UnclearFever = 2,[System.Runtime.Serialization.EnumMember(Value = @"Infection")]Infection = 3,[System.Runtime.Serialization.EnumMember(Value = @"Rheumatism")]Rheumatism = 4,[System.Runtime.Serialization.EnumMember(Value = @"Allergy")]Allergy = 5,[System.Runtime.Serialization.EnumMember(Value = @"Cardiovascular")]Cardiovascular = 6,[System.Runtime.Serialization.EnumMember(Value = @"Tumor")]Tumor = 7,[System.Runtime.Serialization.EnumMember(Value = @"Vaccinations")]Vaccinations = 8,[System.Runtime.Serialization.EnumMember(Value = @"Travelling")]Travelling = 9,[System.Runtime.Serialization.EnumMember(Value = @"ImmunityAfterInfection")]ImmunityAfterInfection = 10,[System.Runtime.Serialization.EnumMember(Value = @"Other")]Other = 11,}
/// <summary>
/// Art des HG-Tarif: 0 = Unknown 1 = BMAE 2 = EGO 3 = GOAE96 4 = BG 5 = GOAE88 6 = HZV
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderFeeRegulations
{
/// <summary>
/// Default
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"BMAE")]BMAE = 1,[System.Runtime.Serialization.EnumMember(Value = @"EGO")]EGO = 2,[System.Runtime.Serialization.EnumMember(Value = @"GOAE96")]GOAE96 = 3,[System.Runtime.Serialization.EnumMember(Value = @"BG")]BG = 4,[System.Runtime.Serialization.EnumMember(Value = @"GOAE88")]GOAE88 = 5,[System.Runtime.Serialization.EnumMember(Value = @"HZV")]HZV = 6,}
/// <summary>
/// Versichertenart: 0 = Unknown 1 = Member 2 = FamilyInsurance 3 = Pensioner
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderKindOfInsurance
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Member")]Member = 1,[System.Runtime.Serialization.EnumMember(Value = @"FamilyInsurance")]FamilyInsurance = 2,[System.Runtime.Serialization.EnumMember(Value = @"Pensioner")]Pensioner = 3,}
/// <summary>
/// Untersuchungsgrund: 0 = Unknown 1 = ContractService 2 = ConsultativeExamination 3 = CoOrFurtherTreatment
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderMethodOfExamination
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"ContractService")]ContractService = 1,[System.Runtime.Serialization.EnumMember(Value = @"ConsultativeExamination")]ConsultativeExamination = 2,[System.Runtime.Serialization.EnumMember(Value = @"CoOrFurtherTreatment")]CoOrFurtherTreatment = 3,}
/// <summary>
/// Order action: 0 = Save 1 = SaveAndStay 2 = ApproveAndSend 3 = Cancel 4 = PrintBeforeFinalized 5 = PrintReceiptsBeforeFinalized 6 = PrintLabelsBeforeFinalized 7 = PrintAllBeforeFinalized 8 = PrintOffer 9 = PrintOfferDirect 10 = DeleteAndRedirectToExistingOrder 11 = Restore
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderOrderAction
{[System.Runtime.Serialization.EnumMember(Value = @"Save")]Save = 0,[System.Runtime.Serialization.EnumMember(Value = @"SaveAndStay")]SaveAndStay = 1,[System.Runtime.Serialization.EnumMember(Value = @"ApproveAndSend")]ApproveAndSend = 2,[System.Runtime.Serialization.EnumMember(Value = @"Cancel")]Cancel = 3,[System.Runtime.Serialization.EnumMember(Value = @"PrintBeforeFinalized")]PrintBeforeFinalized = 4,[System.Runtime.Serialization.EnumMember(Value = @"PrintReceiptsBeforeFinalized")]PrintReceiptsBeforeFinalized = 5,[System.Runtime.Serialization.EnumMember(Value = @"PrintLabelsBeforeFinalized")]PrintLabelsBeforeFinalized = 6,[System.Runtime.Serialization.EnumMember(Value = @"PrintAllBeforeFinalized")]PrintAllBeforeFinalized = 7,[System.Runtime.Serialization.EnumMember(Value = @"PrintOffer")]PrintOffer = 8,[System.Runtime.Serialization.EnumMember(Value = @"PrintOfferDirect")]PrintOfferDirect = 9,[System.Runtime.Serialization.EnumMember(Value = @"DeleteAndRedirectToExistingOrder")]DeleteAndRedirectToExistingOrder = 10,[System.Runtime.Serialization.EnumMember(Value = @"Restore")]Restore = 11,}
/// <summary>
/// Privattarif: 0 = Unbekannt 1 = Privat 2 = Post 3 = KVB
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderPrivateTariff
{
/// <summary>
/// Default
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Private")]Private = 1,[System.Runtime.Serialization.EnumMember(Value = @"Post")]Post = 2,[System.Runtime.Serialization.EnumMember(Value = @"KVB")]KVB = 3,}
/// <summary>
/// Personengruppe: 0 = Unknown 1 = SozialhilfeEmpfaenger 2 = Bvg 3 = Sva 4 = SvaPauschal 5 = Asylbewerber
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderSpecialPersonGroup
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"SozialhilfeEmpfaenger")]SozialhilfeEmpfaenger = 1,[System.Runtime.Serialization.EnumMember(Value = @"Bvg")]Bvg = 2,[System.Runtime.Serialization.EnumMember(Value = @"Sva")]Sva = 3,[System.Runtime.Serialization.EnumMember(Value = @"SvaPauschal")]SvaPauschal = 4,[System.Runtime.Serialization.EnumMember(Value = @"Asylbewerber")]Asylbewerber = 5,}
/// <summary>
/// Typ des DocIDs: 0 = Unknown 1 = PanelPatient 2 = PrivatePatient 3 = OtherInvoiceRecipient 4 = Sender
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderTypeOfAccount
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"PanelPatient")]PanelPatient = 1,[System.Runtime.Serialization.EnumMember(Value = @"PrivatePatient")]PrivatePatient = 2,[System.Runtime.Serialization.EnumMember(Value = @"OtherInvoiceRecipient")]OtherInvoiceRecipient = 3,[System.Runtime.Serialization.EnumMember(Value = @"Sender")]Sender = 4,}
/// <summary>
/// Behandlungsart: 0 = Unknown 1 = Curative 2 = Preventive 3 = Abortion 4 = EvidenceMedicalTreatment
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrePrintOrderTypeOfTreatment
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Curative")]Curative = 1,[System.Runtime.Serialization.EnumMember(Value = @"Preventive")]Preventive = 2,[System.Runtime.Serialization.EnumMember(Value = @"Abortion")]Abortion = 3,[System.Runtime.Serialization.EnumMember(Value = @"EvidenceMedicalTreatment")]EvidenceMedicalTreatment = 4,}
/// <summary>
/// Document signing status: 0 = NotSoldavia 1 = Unsigned 2 = Succeeded 3 = Failed 4 = Aborted
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum PrintedDocumentSigningStatus
{
/// <summary>
/// Signing is either not properly set up in the laboratory preferences or the document cannot be signed (i.e. cumulative PDF)
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"NotSoldavia")]NotSoldavia = 0,
/// <summary>
/// Signing is properly set up in the laboratory preferences and the document can be signed
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Unsigned")]Unsigned = 1,
/// <summary>
/// The document was successfully signed
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Succeeded")]Succeeded = 2,
/// <summary>
/// The document signing failed (contact the SOLDAVIA for support)
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Failed")]Failed = 3,
/// <summary>
/// The document was not signed and the operation was aborted by the user (i.e. the user interrupted the QES signing tool)
/// </summary>
[System.Runtime.Serialization.EnumMember(Value = @"Aborted")]Aborted = 4,}
/// <summary>
/// Geschlecht
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]public enum RequestGetNormalRangeGender
{[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]Unknown = 0,[System.Runtime.Serialization.EnumMember(Value = @"Female")]Female = 1,[System.Runtime.Serialization.EnumMember(Value = @"Male")]Male = 2,[System.Runtime.Serialization.EnumMember(Value = @"Undefined")]Undefined = 3,[System.Runtime.Serialization.EnumMember(Value = @"Diverse")]Diverse = 4,}
}
