/*
 * Kind of result, with Unknown as zero and five named kinds numbered one to five.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public enum ResultType
    {
        Unknown = 0,
        Endbefund = 1,
        Teilbefund = 2,
        VorlaeufigerBefund = 3,
        ArchivBefund = 4,
        Nachforderung = 5
    }
}
