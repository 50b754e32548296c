/*
 * Kinds of data box processing, with AbbreviationMapping as the zero default.
 */
namespace fenlaNex.Core.Common.DataBox
{
    public enum DataBoxProcessType
    {
        AbbreviationMapping = 0,
        Process = 1,
        Conversion = 2,
    }
}
