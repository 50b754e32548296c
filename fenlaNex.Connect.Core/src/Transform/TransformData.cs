/*
 * Plain data classes for one transform result. TransformData groups an order, a patient, the
 * requested items and optional attachments, and TransformDataReadyEventArgs carries a batch of
 * them to handlers. Order, Patient and Requests start non-null so callers can fill them in
 * directly. Attachments stays null until it is set, and readers such as the GDT export guard
 * against that.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.Core.Transform
{
    /// <summary>
    /// One result (or order) that a transform plugin hands on to the export plugin.
    /// </summary>
    public class TransformData
    {
        public TransformDataOrder Order { get; set; } = new TransformDataOrder();
        public TransformDataPatient Patient { get; set; } = new TransformDataPatient();
        public List<TransformDataRequest> Requests { get; set; } = new List<TransformDataRequest>();
        /// <summary>
        /// Null by default, unlike the three members above; treat null as meaning no attachments.
        /// </summary>
        public OrderAttachment[] Attachments { get; set; }
    }

    public class TransformDataOrder
    {
        public string OrderNo { get; set; }
        public DateTime CreationDateTime { get; set; }
        public DateTime? TakingDateTime { get; set; }
        public string Diagnosis { get; set; }
        public string ExclusionNumber { get; set; }
        public string Notes { get; set; }
        public string FormularName { get; set; }
        public int LabOrderId { get; set; }
        public SettlementType SettlementType { get; set; }
        public string Finding { get; set; }
        public TypeOfResult TypeOfResult { get; set; }
    }

    public class TransformDataPatient
    {
        public DateZero DateOfBirth { get; set; }
        public string ExternalId { get; set; }
        public string Firstname { get; set; }
        public Gender Gender { get; set; }
        public string Lastname { get; set; }
    }

    public class TransformDataRequest
    {
        public string Ident { get; set; }
        public string Name { get; set; }
    }

    public class TransformDataReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Because of params, new TransformDataReadyEventArgs(a, b) gives a Data array of length 2,
        /// and a call with no arguments gives an empty array.
        /// </summary>
        public TransformDataReadyEventArgs(params TransformData[] data)
        {
            Data = data;
        }

        public TransformData[] Data { get; }
    }
}
