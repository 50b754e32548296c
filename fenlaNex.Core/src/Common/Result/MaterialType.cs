namespace fenlaNex.Core.Common.Result
{
    // ReSharper disable UnusedMember.Global
    public enum MaterialType
    {
        /// <summary>
        /// Zero is Unknown, the default material type.
        /// </summary>
        Unknown = 0,
        Organic = 1,
        Inorganic = 2
    }
    // ReSharper restore UnusedMember.Global
}
