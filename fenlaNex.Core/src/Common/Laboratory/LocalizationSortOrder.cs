namespace fenlaNex.Core.Common.Laboratory
{
    /// <summary>
    /// Alphabetical is zero and the default; per its own remark it affects parameter order only
    /// outside web api V2.
    /// </summary>
    public enum LocalizationSortOrder
    {
        /// <summary>
        /// Alphabetical sorts a Localization of a OrderParameter (Analysis) by Name Value (e.g. "Name_DE" or "Name_EN").
        /// In web api V2, this will not affect the order of OrderParameters.
        /// For web app (old web api), the order of OrderParameters is affected.
        /// </summary>
        Alphabetical = 0,

        /// <summary>
        /// Manual, sorts a Localization of a OrderParameter (Analysis) by field SortOrder in the LaboratoryOrderParameter Table.
        /// </summary>
        Manual = 1
    }
}
