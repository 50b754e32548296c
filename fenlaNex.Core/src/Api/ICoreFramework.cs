/*
 * Aggregates the client API into one object. Each get-only property hands out the service
 * interface for one area: authentication and settings, data boxes and their messages, orders and
 * attachments, requests and profiles, results and their documents, laboratory master data such as
 * materials, methods and normal ranges, forms and form blocks, and users, senders, doctors and
 * devices. No property has a setter, so only the implementing class decides which service object
 * each returns.
 */
namespace fenlaNex.Core.Api
{
    public interface ICoreFramework
    {
        IAdditionalCommunication AdditionalCommunication { get; }

        IAdditionalField AdditionalField { get; }

        /// <summary>
        /// Login, logout, second factor and password handling go through this member; see
        /// IAuthentication.
        /// </summary>
        IAuthentication Authentication { get; }

        /// <summary>
        /// Data box management; messages and retrieval have their own members, DataBoxMessage and
        /// DataBoxRetrieval.
        /// </summary>
        IDataBox DataBox { get; }

        IDataBoxMessage DataBoxMessage { get; }

        IDataBoxRetrieval DataBoxRetrieval { get; }

        IFaq Faq { get; }

        IInsuranceCoreData InsuranceCoreData { get; }

        ILaboratory Laboratory { get; }

        ILaboratoryContact LaboratoryContact { get; }

        IOrderItem OrderItem { get; }

        IRequestDirectory RequestDirectory { get; }

        INews News { get; }

        IOrder Order { get; }

        IOrderAttachment OrderAttachment { get; }

        IOrderRequest OrderRequest { get; }

        IProfile Profile { get; }

        IPrintedDocument PrintedDocument { get; }

        IPushNotification PushNotification { get; }

        IPushSetting PushSetting { get; }

        IResult Result { get; }

        IResultData ResultData { get; }

        IResultDataFeeNumber ResultDataFeeNumber { get; }

        IResultDocument ResultDocument { get; }

        IResultMaterial ResultMaterial { get; }

        ILaboratoryMessage LaboratoryMessage { get; }

        IRequestDocument RequestDocument { get; }

        IRequest Request { get; }

        IRequestProfile RequestProfile { get; }

        IRequestProfileItem RequestProfileItem { get; }

        IRequestMaterial RequestMaterial { get; }

        ILaboratoryTest LaboratoryTest { get; }

        IMaterial Material { get; }

        IMethod Method { get; }

        INormalRange NormalRange { get; }

        IForm Form { get; }

        IInvestigationType InvestigationType { get; }

        IDocument Document { get; }

        IPatient Patient { get; }

        IFormBlock FormBlock { get; }

        IFormBlockItem FormBlockItem { get; }

        IContainer Container { get; }

        ILocalization Localization { get; }

        ISender Sender { get; }

        IDoctor Doctor { get; }

        IMicrobiology Microbiology { get; }

        IExclusionNumber ExclusionNumber { get; }

        ILaboratorySection LaboratorySection { get; }

        ILaboratoryOrder LaboratoryOrder { get; }

        IUser User { get; }

        IDevice Device { get; }

        IOrderMicrobiologyItem OrderMicrobiologyItem { get; }
    }
}
