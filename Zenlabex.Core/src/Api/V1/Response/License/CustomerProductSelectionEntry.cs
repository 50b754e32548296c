namespace Zenlabex.Core.Api.V1.Response.License
{
    /// <summary>
    /// Represents a customer product entry.
    /// </summary>
    public class CustomerProductSelectionEntry
    {
        /// <summary>
        /// Customer product key.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// To string.
        /// </summary>
        /// <returns>Returns displya name.</returns>
        public override string ToString()
        {
            // Never returns null: falls back to Identifier, then to an empty string. An empty
            // DisplayName is returned as is.
            return DisplayName ?? Identifier ?? "";
        }
    }
}
