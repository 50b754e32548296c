using System.Collections.Generic;
using RestSharp.Deserializers;

namespace com.telvenor.KVConnectClient.Csr
{
    /// <summary>
    /// DTO für den Status zu einem CSR.
    /// </summary>
    [DeserializeAs(Name="csr-status")]
    public class CsrStatusInfo
    {
        /// <summary>
        /// Liste der Status
        /// </summary>
        [DeserializeAs(Name = "status-entries")]
        public List<CsrStatusEntry> CsrStatusEntries { get; set; } = new List<CsrStatusEntry>();


    }
}
