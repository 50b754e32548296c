// ReSharper disable once CheckNamespace
namespace fenlaNex.Core.Common.Result
{
    public enum DocumentSourceType
    {
        /// <summary>
        /// Zero is Unknown, the default source.
        /// </summary>
        Unknown = 0,
        Internal = 1,
        External = 2
    }
}
