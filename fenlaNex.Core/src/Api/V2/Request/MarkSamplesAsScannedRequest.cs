using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Query to mark samples as scanned at the lab
    /// </summary>
    public class MarkSamplesAsScannedRequest
    {
        /// <summary>
        /// Ident of the laboratory where the samples were scanned, and the orders whose samples are
        /// marked. Each order and each sample item has its own optional ScannedDateTime, so the
        /// scan time can be set per order or per sample.
        /// </summary>
        public string LaboratoryIdent { get; set; }
        public IEnumerable<OrderInfo> Orders { get; set; }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }

        /// <summary>
        /// class for Orderinfo
        /// </summary>
        public class OrderInfo
        {
            /// <summary>
            /// Gets or sets the o order number.
            /// </summary>
            /// <value>
            /// The  order number.
            /// </value>
            public string OrderNo { get; set; }
            /// <summary>
            /// Gets or sets the <see cref="OrderItemInfo"/>items.
            /// </summary>
            /// <value>
            /// The order items.
            /// </value>
            public IEnumerable<OrderItemInfo> OrderItems { get; set; }

            /// <summary>
            /// Gets or sets the scanned date time.
            /// </summary>
            /// <value>
            /// The scanned date time.
            /// </value>
            public DateTime? ScannedDateTime { get; set; }
        }

        /// <summary>
        /// class for OrderItemInfo
        /// </summary>
        public class OrderItemInfo
        {
            /// <summary>
            /// Gets or sets the sample number.
            /// </summary>
            /// <value>
            /// The sample number.
            /// </value>
            public string SampleNo { get; set; }

            /// <summary>
            /// Gets or sets the materail name.
            /// </summary>
            /// <value>
            /// The materail name.
            /// </value>
            public string MaterialName { get; set; }

            /// <summary>
            /// Gets or sets the materail ident.
            /// </summary>
            /// <value>
            /// The materail ident.
            /// </value>
            public string MaterialIdent { get; set; }

            /// <summary>
            /// Gets or sets the scanned date time.
            /// </summary>
            /// <value>
            /// The scanned date time.
            /// </value>
            public DateTime? ScannedDateTime { get; set; }
        }
    }
}
