namespace Telvenor.SmartCardManager.eCard.eHealth.eHBA.Responses
{
    /// <summary>
    /// Result of a PIN check: whether the PIN was right and how many tries are left (0: blocked).
    /// </summary>
    public class PinStatusResponse
    {
        public bool Correct { get; set; }

        public int TryCounter { get; set; }
    }
}
