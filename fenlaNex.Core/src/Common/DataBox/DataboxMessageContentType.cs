/*
 * Direction of data box message content: In as zero, Out as one.
 */
namespace fenlaNex.Core.Common.DataBox
{
    public enum DataboxMessageContentType
    {
        In = 0,
        Out = 1
    }
}
