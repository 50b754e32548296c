/*
 * Lists reference areas with fixed numeric values, each shown through a Display name that the
 * DataAnnotations attribute looks up as a key in the Resources class. Most keys are the
 * EbmReferenceArea_ prefix plus the member name, while Unknown uses the bare key. Because every
 * value is explicit, reordering or inserting members leaves existing numbers unchanged.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Service.Models
{
    public enum EbmCoreDataReferenceArea
    {
        /// <summary>
        /// Value 0, so an unset or default field reads as Unknown; its resource key lacks the
        /// prefix the other members use.
        /// </summary>
        [Display(Name = "Unknown", ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = "EbmReferenceArea_InSameSession", ResourceType = typeof(Resources))]
        InSameSession = 1,

        [Display(Name = "EbmReferenceArea_OnTreatmentDay", ResourceType = typeof(Resources))]
        OnTreatmentDay = 2,

        /// <summary>
        /// Each key from here on repeats the member name after the prefix, as this one does.
        /// </summary>
        [Display(Name = "EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection312", ResourceType = typeof(Resources))]
        Max3DaysAfterProvisionOfServiceOfSection312 = 3,

        [Display(Name = "EbmReferenceArea_PerTreatmentWeek", ResourceType = typeof(Resources))]
        PerTreatmentWeek = 4,

        [Display(Name = "EbmReferenceArea_Max21DaysAfterProvisionOfServiceOfSection312", ResourceType = typeof(Resources))]
        Max21DaysAfterProvisionOfServiceOfSection312 = 5,

        [Display(Name = "EbmReferenceArea_InCycleCase", ResourceType = typeof(Resources))]
        InCycleCase = 6,

        [Display(Name = "EbmReferenceArea_InCaseOfTreatment", ResourceType = typeof(Resources))]        
        InCaseOfTreatment = 7,

        [Display(Name = "EbmReferenceArea_InCaseOfIllness", ResourceType = typeof(Resources))]
        InCaseOfIllness = 8,

        [Display(Name = "EbmReferenceArea_InCaseOfReproduction", ResourceType = typeof(Resources))]
        InCaseOfReproduction = 9,

        [Display(Name = "EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection362", ResourceType = typeof(Resources))]
        Max3DaysAfterProvisionOfServiceOfSection362 = 10,

        [Display(Name = "EbmReferenceArea_InDoctorsCase", ResourceType = typeof(Resources))]
        InDoctorsCase = 11,

        [Display(Name = "EbmReferenceArea_InCalendarYear", ResourceType = typeof(Resources))]
        InCalendarYear = 12,

        /// <summary>
        /// No member takes 13: the numbering steps from InCalendarYear at 12 straight to 14.
        /// </summary>
        [Display(Name = "EbmReferenceArea_Exception1", ResourceType = typeof(Resources))]
        Exception1 = 14,

        [Display(Name = "EbmReferenceArea_PerService", ResourceType = typeof(Resources))]
        PerService = 15,

        [Display(Name = "EbmReferenceArea_PerTreatmentCasePerQuarter", ResourceType = typeof(Resources))]
        PerTreatmentCasePerQuarter = 16,

        [Display(Name = "EbmReferenceArea_InTreatmentCaseForSameTargetVolume", ResourceType = typeof(Resources))]
        InTreatmentCaseForSameTargetVolume = 17,

        [Display(Name = "EbmReferenceArea_PerForm", ResourceType = typeof(Resources))]
        PerForm = 18,

        [Display(Name = "EbmReferenceArea_PerCalendarWeek", ResourceType = typeof(Resources))]
        PerCalendarWeek = 19,

        [Display(Name = "EbmReferenceArea_InDoctorGroupCase", ResourceType = typeof(Resources))]
        InDoctorGroupCase = 20,

        /// <summary>
        /// The highest value is 21. A new member needs a number not already taken, and a matching
        /// EbmReferenceArea_ key in Resources so its Display name resolves.
        /// </summary>
        [Display(Name = "EbmReferenceArea_In2CalendarYears", ResourceType = typeof(Resources))]
        In2CalendarYears = 21,
    }
}
