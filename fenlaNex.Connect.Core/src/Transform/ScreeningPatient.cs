using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Core.Transform
{
    /// <summary>
    /// A patient of a screening order: the order patient plus the contact and identity document data the
    /// manual input collects and the fenlaNex transform sends with a screening order.
    /// </summary>
    public class ScreeningPatient : OrderPreparePatient
    {
        public string EmailAddress { get; set; }

        public string PhoneNumber { get; set; }

        public string IdNumber { get; set; }

        public IdDocumentType IdDocumentType { get; set; }
    }
}
