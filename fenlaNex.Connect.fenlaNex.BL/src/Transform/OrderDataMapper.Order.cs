/*
 * Converts one order of the core order-prepare model into the REST details object that
 * PrepareAsync sends. Scalars are copied unchanged, nested parts go through their own Map_
 * helpers, and enums are matched by name. Empty collections are turned into null so the JSON
 * leaves them out.
 */
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.fenlaNex.BL.Services;
using CoreOrder = global::fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepareOrder;
using OrderPrepare = global::fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare;

namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    public static partial class OrderDataMapper
    {
        /// <summary>
        /// The order part: enums go by member name (an unknown name throws), empty lists become null so they
        /// are left out, and a zero pregnancy with IsPregnant unset is no pregnancy information.
        /// </summary>
        private static OrderPrepareOrderDetails Map_Order(CoreOrder order, OrderPrepare dataItem)
        {
            // A null order gives null details, which the JSON settings then omit.
            if (order == null)
            {
                return null;
            }

            // Example: a Pregnancy with IsPregnant null and both durations 0 gives false and no
            // pregnancy object; DurationInWeeks 12 alone gives true.
            bool hasPregnancy = order.Pregnancy != null
                && (order.Pregnancy.IsPregnant != null || order.Pregnancy.DurationInWeeks != 0 || order.Pregnancy.DurationInDays != 0);

            // OrderRequests and AdditionalFields follow the same empty-to-null rule and copy each
            // item into a new REST object. The inner Requests and ValueList are assigned as they
            // are, so an empty inner list is still sent as [].
            return new OrderPrepareOrderDetails
            {
                Lanr = order.Lanr,
                Bsnr = order.Bsnr,
                Insurance = Map_Insurance(order.Insurance),
                InvoiceRecipient = Map_InvoiceRecipient(order.InvoiceRecipient),
                FirstInducer = Map_FirstInducer(order.FirstInducer),
                Pregnancy = hasPregnancy ? Map_Pregnancy(order.Pregnancy) : null,
                Diagnosis = NullIfEmpty(order.Diagnosis),
                ResultAndMedication = NullIfEmpty(order.ResultAndMedication),
                MedicationIntakeAtTimeOfSampling = NullIfEmpty(order.MedicationIntakeAtTimeOfSampling),
                ExclusionNumber = order.ExclusionNumber,
                Accident = order.Accident,
                Infection = order.Infection,
                Hurried = order.Hurried,
                ReducedEntitlement = order.ReducedEntitlement,
                Sgb116b = order.Sgb116b,
                TakingDateTime = order.TakingDateTime,
                FirstDayOfLastCycle = order.FirstDayOfLastCycle,
                State = MapEnumByName<OrderPrepareOrderDetailsState>(order.State),
                TreatmentType = MapEnumByName<OrderPrepareOrderDetailsTreatmentType>(order.TreatmentType),
                DmpIdentifier = MapEnumByName<OrderPrepareOrderDetailsDmpIdentifier>(order.DmpIdentifier),
                SpecialPersonGroup = MapEnumByName<OrderPrepareOrderDetailsSpecialPersonGroup>(order.SpecialPersonGroup),
                FeeRegulations = MapEnumByName<OrderPrepareOrderDetailsFeeRegulations>(order.FeeRegulations),
                PatientWeight = order.PatientWeight,
                PatientWeightMeasureDate = order.PatientWeightMeasureDate,
                PatientHeight = order.PatientHeight,
                PatientHeightMeasureDate = order.PatientHeightMeasureDate,
                PhoneNumber = order.PhoneNumber,
                FaxNumber = order.FaxNumber,
                AdditionalRecipient = order.AdditionalRecipient,
                OrderRequests = order.OrderRequests?.Count > 0
                    ? order.OrderRequests.Select(r => new OrderPrepareOrderRequest { Form = r.Form, Requests = r.Requests }).ToList()
                    : null,
                AdditionalFields = order.AdditionalFields?.Count > 0
                    ? order.AdditionalFields.Select(f => new OrderPrepareAdditionalFields { AdditionalFieldKey = f.AdditionalFieldKey, ValueList = f.ValueList }).ToList()
                    : null
            };
        }

        /// <summary>
        /// Null or empty gives null; otherwise a new list with the same strings, so [] becomes null
        /// and ["A"] becomes a fresh one-item list.
        /// </summary>
        private static ICollection<string> NullIfEmpty(IList<string> values) => values?.Count > 0 ? values.ToList() : null;
    }
}
