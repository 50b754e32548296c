/*
 * RequestInformation describes one request group of an order: its order number, form name, account
 * type, entries and documents, and, for microbiology, extra descriptive fields.
 * RequestInformationFactory builds it in three shapes: from a given list of entries, from one
 * microbiology item whose order requests are merged into a single entry, or with no entries at
 * all. Each factory method gives the result a new empty Documents list, so callers can add
 * documents without checking for null.
 */
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.OrderMicrobiologyItem;
using static fenlaNex.Core.Service.V1.OrderMicrobiologyItem.GetByIdResponse;
using static fenlaNex.Core.Service.V1.OrderRequest.GetByIdResponse;
using System;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Core.Common.PrintedDocument;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class RequestInformation
    {
        public string OrdnerNo { get; set; }
        public string FormularName { get; set; }
        /// <summary>
        /// Falls back to AccountType.Unknown for any instance built without an explicit value.
        /// </summary>
        public AccountType AccountType { get; set; } = AccountType.Unknown;
        public IList<RequestEntryInformation> Entries { get; set; }
        public IList<RequestDocument> Documents { get; set; }
        public string MibiItemShortCut { get; set; }
        /// <summary>
        /// Only GenerateRequestInformationForMibi sets this to true and fills the Mibi fields; the
        /// other factory methods leave it false and those fields null.
        /// </summary>
        public bool IsMibiRequest { get; set; }
        public string MibiMaterialName { get; set; }
        public string MibiLocalizationComment { get; set; }
        public string MibiLocalization { get; set; }
        public string MibiPosition { get; set; }
        public string MibiExamination { get; set; }
        public string MibiMaterialComment { get; set; }
        public string MibiRequestComment { get; set; }
        public string MibiComment { get; set; }
        public DateTime? MaterialTaking { get; set; }
    }

    public static class RequestInformationFactory
    {
        /// <summary>
        /// Assigns the passed list to Entries by reference, so later changes to that list show
        /// through in the result.
        /// </summary>
        public static RequestInformation GenerateRequestInformationForSpecialist(AccountType accountType, string orderNo, string formularName, List<RequestEntryInformation> requests)
        {
            return new RequestInformation
            {
                OrdnerNo = orderNo,
                FormularName = formularName,
                AccountType = accountType,
                Entries = requests,
                Documents = new List<RequestDocument>()
            };
        }

        public static RequestInformation GenerateRequestInformationForMibi(AccountType accountType, string orderNo, string formularName, OrderMicrobiologyItemInfo mibiItem, OrderRequestInfo[] mibiItemRequests)
        {
            // The whole microbiology item becomes one entry. Id, Ident and Name come from the
            // item. Price adds up every non-null RequestPrice, so 4.50, null and 2.00 give 6.50,
            // and all null gives 0. MarkerPosition is fixed to "[]". IsSubsequentRequest is true
            // as soon as any request has a SubsequentRequest.
            var requests = new List<RequestEntryInformation>
            {
                new RequestEntryInformation()
                {
                    Id = mibiItem.Id,
                    Ident = mibiItem.GetFormattedIdent(mibiItemRequests),
                    Name = mibiItem.GetFormattedName(mibiItemRequests),
                    Price = mibiItemRequests.Where(y => y.RequestPrice != null).Sum(y => y.RequestPrice.Value),
                    MarkerPosition = "[]",
                    IsSubsequentRequest = mibiItemRequests.Any(x => x.SubsequentRequest != null)
                }
            };
            // MibiExamination joins with ", " the names of the requests whose RequestId is in
            // mibiItem.RequestIds, in input order. Names A and B give "A, B", and no match gives
            // an empty string.
            return new RequestInformation
            {
                OrdnerNo = orderNo,
                FormularName = formularName,
                AccountType = accountType,
                Entries = requests,
                Documents = new List<RequestDocument>(),
                MibiItemShortCut = mibiItem.Shortcut,
                IsMibiRequest = true,
                MibiMaterialName = mibiItem.MaterialName,
                MibiComment = mibiItem.OrderComment,
                MibiMaterialComment = mibiItem.MaterialComment,
                MibiLocalizationComment = mibiItem.LocalizationComment,
                MibiLocalization = mibiItem.LocalizationName,
                MibiRequestComment = mibiItem.RequestComment,
                MibiPosition = mibiItem.PositionName,
                MibiExamination = mibiItemRequests?.Where(x => x.RequestId != null && mibiItem.RequestIds.Contains(x.RequestId.Value)).Select(x => x.RequestName).Aggregate(string.Empty, (s, c) => s == string.Empty ? c : $"{s}, {c}"),
                MaterialTaking = mibiItem.MaterialTaking
            };
        }

        /// <summary>
        /// Entries is an empty array rather than null, so callers can enumerate it safely; because
        /// it is an array, calling Add through IList throws.
        /// </summary>
        public static RequestInformation GenerateRequestInformationWithoutRequests(AccountType accountType, string orderNo, string formularName)
        {
            return new RequestInformation()
            {
                OrdnerNo = orderNo,
                FormularName = formularName,
                AccountType = accountType,
                Entries = new RequestEntryInformation[0],
                Documents = new List<RequestDocument>()
            };
        }
    }
}
