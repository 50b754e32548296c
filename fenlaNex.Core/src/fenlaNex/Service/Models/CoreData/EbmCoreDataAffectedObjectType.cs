/*
 * Kinds of affected object; None, implicitly 0, is the default.
 */
namespace fenlaNex.Service.Models.CoreData
{
    public enum EbmCoreDataAffectedObjectType
    {
        None,
        Entry,
        Chapter,
        Section,
        Subsection,
        Block
    }
}
