/*
 * Converts the API's order-prepare requests into service-layer order objects, one output per input
 * and in the same order. Map walks the array, and each element is assembled from nested helpers
 * for patient, address, post box and attachments. The object helpers return null for null input,
 * while attachments yield an empty list. Enums are converted by member name through MapEnumByName,
 * and a name the target lacks throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Connect.fenlaNex.BL.Services;
using OrderPrepareOrder = fenlaNex.Connect.fenlaNex.BL.Services.OrderPrepareOrder;

namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    public static partial class OrderDataMapper
    {
        /// <summary>
        /// orderData must be non-null, and so must each element, because Map_OrderPrepare reads the
        /// element's members directly; the result array matches the input's length and index order.
        /// </summary>
        public static OrderPrepareOrder[] Map(OrderPrepare[] orderData)
        {
            var lgOrderPrepareOrder = new OrderPrepareOrder[orderData.Length];

            for (var i = 0; i < orderData.Length; i++)
            {
                lgOrderPrepareOrder[i] = Map_OrderPrepare(orderData[i]);
            }

            return lgOrderPrepareOrder;
        }

        private static OrderPrepareOrder Map_OrderPrepare(OrderPrepare dataItem)
        {
            // Map_Order receives the whole request item as well as its Order; Patient and
            // Attachments are mapped separately from the same item.
            return new OrderPrepareOrder
            {
                Order = Map_Order(dataItem.Order, dataItem),
                Patient = Map_Patient(dataItem.Patient),
                Attachments = Map_Attachements(dataItem.Attachments)
            };
        }

        /// <summary>
        /// Null in gives null out, so an absent section stays absent in the mapped order rather
        /// than becoming an empty object.
        /// </summary>
        private static OrderPrepareFirstInducerInfo Map_FirstInducer(OrderPrepareFirstInducer firstInducer)
        {
            if (firstInducer == null)
            {
                return null;
            }

            return new OrderPrepareFirstInducerInfo
            {
                Bsnr = firstInducer.Bsnr,
                Lanr = firstInducer.Lanr
            };
        }

        private static OrderPrepareInsuranceInfo Map_Insurance(OrderPrepareInsurance insurance)
        {
            if (insurance == null)
            {
                return null;
            }

            // Pensioneer and PostB are renamed explicitly to Pensioner and Post before name-based
            // mapping; every other insurance type, tariff and account type must share its exact
            // member name with the target enum or MapEnumByName throws.
            return new OrderPrepareInsuranceInfo
            {
                AccountType = MapEnumByName<OrderPrepareInsuranceInfoAccountType>(insurance.AccountType),
                BillingVKNR = insurance.BillingVKNR,
                CostCarrierBillingSection = insurance.CostCarrierBillingSection,
                HealthInsuranceName = insurance.HealthInsuranceName,
                HealthInsuranceNumber = insurance.HealthInsuranceNumber,
                InsuranceCoverageBeginning = insurance.InsuranceCoverageBeginning,
                InsuranceCoverageEnding = insurance.InsuranceCoverageEnding,
                InsuranceType = insurance.InsuranceType == OrderPrepareInsuranceType.Pensioneer ? OrderPrepareInsuranceInfoInsuranceType.Pensioner : MapEnumByName<OrderPrepareInsuranceInfoInsuranceType>(insurance.InsuranceType),
                InsurantId = insurance.InsurantId,
                InsurantNumber = insurance.InsurantNumber,
                LastReadTimeOfInsuranceCard = insurance.LastReadTimeOfInsuranceCard,
                PrivateTariff = insurance.PrivateTariff == OrderPreparePrivateTariffType.PostB ? OrderPrepareInsuranceInfoPrivateTariff.Post : MapEnumByName<OrderPrepareInsuranceInfoPrivateTariff>(insurance.PrivateTariff),
                Wop = insurance.Wop
            };
        }

        private static OrderPrepareInvoiceRecipientInfo Map_InvoiceRecipient(OrderPrepareInvoiceRecipient invoiceRecipient)
        {
            if (invoiceRecipient == null)
            {
                return null;
            }

            return new OrderPrepareInvoiceRecipientInfo
            {
                City = invoiceRecipient.City,
                Name = invoiceRecipient.Name,
                Street = invoiceRecipient.Street,
                Title = invoiceRecipient.Title,
                Zip = invoiceRecipient.Zip
            };
        }

        private static OrderPreparePregnancyInfo Map_Pregnancy(OrderPreparePregnancyInformation pregnancy)
        {
            if (pregnancy == null)
            {
                return null;
            }

            // Values are copied unchanged, only under different property names: DurationInDays to
            // DurationDays and DurationInWeeks to DurationWeeks.
            return new OrderPreparePregnancyInfo
            {
                DurationDays = pregnancy.DurationInDays,
                DurationWeeks = pregnancy.DurationInWeeks,
                IsPregnant = pregnancy.IsPregnant
            };
        }

        private static OrderPrepareOrderPatient Map_Patient(OrderPreparePatient patient)
        {
            if (patient == null)
            {
                return null;
            }

            // DateOfBirth becomes a sortable ISO 8601 string through the "s" format, e.g. 3 May
            // 1980 gives "1980-05-03T00:00:00"; a missing date stays null. Gender goes through
            // MapEnumByName, so an unmatched name aborts the whole mapping.
            return new OrderPrepareOrderPatient
            {
                AdditionalName = patient.AdditionalName,
                Address = Map_Address(patient.Address),
                DateOfBirth = patient.DateOfBirth?.ToString("s"),
                ExternalPatientId = patient.ExternalPatientId,
                Firstname = patient.Firstname,
                Gender = MapEnumByName<OrderPrepareOrderPatientGender>(patient.Gender),
                IsHzvPatient = patient.IsHzvPatient,
                Lastname = patient.Lastname,
                PostBox = Map_PostBox(patient.PostBox),
                PreWord = patient.PreWord,
                Title = patient.Title
            };
        }

        private static OrderPrepareAddress Map_Address(OrderPreparePatientAddress address)
        {
            if (address == null)
            {
                return null;
            }

            // Number is the patient house number whose model-state errors ModelStateErrorHandler
            // turns into its user message.
            return new OrderPrepareAddress
            {
                City = address.City,
                CountryCode = address.CountryCode,
                Number = address.Number,
                Street = address.Street,
                Zip = address.Zip
            };
        }

        private static OrderPreparePostBox Map_PostBox(OrderPreparePatientPostBox postBox)
        {
            if (postBox == null)
            {
                return null;
            }

            return new OrderPreparePostBox
            {
                City = postBox.City,
                CountryCode = postBox.CountryCode,
                PostBox = postBox.PostBox,
                Zip = postBox.Zip
            };
        }

        private static ICollection<OrderPrepareOrderAttachment> Map_Attachements(List<global::fenlaNex.Core.Api.V2.Common.OrderAttachment> attachments)
        {
            // Unlike the other helpers, null or empty input returns a new empty list, so this
            // method never returns null.
            if (attachments == null || attachments.Count == 0)
            {
                return new List<OrderPrepareOrderAttachment>();
            }

            // Capacity is preset to the input count since exactly one entry is added per
            // attachment; a null element becomes a null entry, keeping positions aligned.
            var lgOrderPrepareOrderAttachments = new List<OrderPrepareOrderAttachment>(attachments.Count);
            foreach (var attachment in attachments)
            {
                lgOrderPrepareOrderAttachments.Add(Map_Attachement(attachment));
            }

            return lgOrderPrepareOrderAttachments;
        }

        private static OrderPrepareOrderAttachment Map_Attachement(global::fenlaNex.Core.Api.V2.Common.OrderAttachment attachment)
        {
            if (attachment == null)
            {
                return null;
            }

            return new OrderPrepareOrderAttachment
            {
                Data = attachment.Data,
                Name = attachment.Name
            };
        }

        /// <summary>
        /// Converts by the source member's name, not its numeric value: a source member named
        /// Female parses to the target member named Female whatever the two underlying numbers are.
        /// </summary>
        private static TDestination MapEnumByName<TDestination>(System.Enum sourceEnum)
            where TDestination : struct
        {
            var sourceEnumValue = sourceEnum.ToString();
            // This TryParse overload is case-sensitive, so names must match exactly including
            // case; a mismatch throws with both enum type names in the message.
            if (!Enum.TryParse(sourceEnumValue, out TDestination result))
            {
                throw new InvalidOperationException($"Could not cast enum value '{sourceEnum}' from type '{sourceEnum.GetType()}' to type '{typeof(TDestination)}'.");
            }

            return result;
        }
    }
}
