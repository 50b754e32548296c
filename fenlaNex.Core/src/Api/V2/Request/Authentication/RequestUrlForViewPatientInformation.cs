/*
 * Patient filter for a view URL; unlike PatientInfo, Id is a string and Gender is not nullable, so
 * an unset Gender is the type's default value.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    public class RequestUrlForViewPatientInformation
    {
        public string Id { get; set; }
        public Gender Gender { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public DateZero DateOfBirth { get; set; }
        public string InsurantIdent { get; set; }
    }
}
