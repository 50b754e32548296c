/*
 * Builds the values element: the sender login name, the order's bsnr and lanr, and one component
 * element for each entry in the extended order's IbsRelevantFields.
 */
namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    using fenlaNex.Connect.Core.Import;
    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    public class ValuesXml
    {
        [XmlElement(ElementName = "sender_loginname")]
        public string SenderLoginname;

        [XmlElement(ElementName = "bsnr")]
        public string Bsnr;

        [XmlElement(ElementName = "lanr")]
        public string Lanr;

        /// <summary>
        /// XmlElement on a list writes each item as its own component element directly inside
        /// values, without a wrapping element.
        /// </summary>
        [XmlElement(ElementName = "component")]
        public List<ComponentXml> Components = new List<ComponentXml>();

        public ValuesXml()
        {

        }

        internal ValuesXml(OrderPrepare data, string senderLoginname)
        {
            this.SenderLoginname = senderLoginname;
            this.Bsnr = data.Order?.Bsnr ?? "";
            this.Lanr = data.Order?.Lanr ?? "";
            // Only the extended order type carries extra fields; a plain order produces no
            // component elements. Components keep the enumeration order of IbsRelevantFields.
            if (data is OrderPrepareIbsExtended orderPrepareIbsExtended)
            {
                var components = orderPrepareIbsExtended.IbsRelevantFields.Select(x => new ComponentXml { Name = x.Key, Value = x.Value });
                this.Components.AddRange(components);
            }
        }
    }
}
