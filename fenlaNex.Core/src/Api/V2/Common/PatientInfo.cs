/*
 * Short patient record; Gender is nullable and stays null when not set, and the birth date uses
 * DateZero.
 */
using fenlaNex.Core.Components;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    public class PatientInfo
    {
        public int Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public Gender? Gender { get; set; }
        public DateZero DateOfBirth { get; set; }
    }
}
