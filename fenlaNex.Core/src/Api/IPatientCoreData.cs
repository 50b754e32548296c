/*
 * Declares a patient's core personal data as read-write properties: the name parts, the birth date
 * as DateZero, and the gender.
 */
#region

using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

#endregion

namespace fenlaNex.Core.Api
{
    public interface IPatientCoreData
    {
        string Title { get; set; }

        string AdditionalName { get; set; }

        string PreWord { get; set; }

        string Firstname { get; set; }

        string Lastname { get; set; }

        DateZero DateOfBirth { get; set; }

        Gender Gender { get; set; }
    }
}
