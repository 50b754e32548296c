using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.AdditionalCommunication
{
    //PATH:         AdditionalCommunication/GetByIdRequest
    //HTTP METHODE: GET
    //ALIAS METHODE: GetByIdAsync
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int AdditionalCommunicationId { get; set; }
    }

    //STATUSCODE
    //0 Success                             Anfrage wurde erfolgreich bearbeitet  
    //1 AdditionalCommunicationNotFound     Kommunikationsweg nicht gefunden
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }

        //Freitext
        public string StatusDescription { get; set; }

        /// <summary>
        /// The channel found, in the shape GetListByOrderIdResponse.Entries also uses.
        /// </summary>
        public AdditionalCommunicationInfo AdditionalCommunication { get; set; }

        public class AdditionalCommunicationInfo
        {
            public int Id { get; set; }
            public int OrderId { get; set; }
            public AdditionalCommunicationType Type { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// No explicit numbers, so values run 0 to 5 in listed order; adding or moving members
        /// changes the numbers sent.
        /// </summary>
        public enum AdditionalCommunicationType
        {
            Paper,
            Phone,
            Fax,
            Mailbox,
            DoctorsOfficeComputer,
            Disk
        }

        public enum StatusCode
        {
            Success = 0,
            AdditionalCommunicationNotFound = 1
        }
    }
}
