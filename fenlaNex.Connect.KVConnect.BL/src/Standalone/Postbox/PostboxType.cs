/*
 * Tells the incoming postbox apart from the outgoing one.
 */
namespace fenlaNex.Connect.KVConnect.BL.Standalone.Postbox
{
    public enum PostboxType
    {
        Inbox,
        Outbox
    }
}
