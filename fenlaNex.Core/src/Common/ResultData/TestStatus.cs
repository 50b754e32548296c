/*
 * Enumerates test statuses; 0 is AnalyticsCompleted, so an unset field of this type reads as
 * completed analytics rather than as unknown.
 */
namespace fenlaNex.Core.Common.ResultData
{
    // ReSharper disable UnusedMember.Global
    public enum TestStatus
    {
        AnalyticsCompleted = 0,
        AlreadyReported = 1,
        ValueMissing = 2,
        ValueCorrected = 3,
        MaterialMissingOrUnusable = 4,
        AdditionalValueForFunctionProfileFollowing = 5,
        RequestCancelled = 6,
        ValuePreliminary = 7
    }
    // ReSharper restore UnusedMember.Global
}
