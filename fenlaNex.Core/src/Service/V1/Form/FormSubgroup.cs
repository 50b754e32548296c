namespace fenlaNex.Core.Service.V1.Form
{
    /// <summary>
    /// An enumeration that defines form subgroups.
    /// </summary>
    public enum FormSubgroup
    {
        /// <summary>
        /// Unknown form subgroup.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Forms for laboratory order benefit.
        /// </summary>
        OrderBenefit = 1,

        /// <summary>
        /// Forms for consultant examinations.
        /// </summary>
        ConsultantExamination = 2,

        /// <summary>
        /// Forms for co-treatments.
        /// </summary>
        CoTreatment = 3,

        /// <summary>
        /// Forms for pattern 10.
        /// </summary>
        Pattern10 = 4,

        /// <summary>
        /// Forms for pattern 10a.
        /// </summary>
        Pattern10a = 5
    }
}
