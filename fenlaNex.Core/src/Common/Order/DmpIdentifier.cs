/*
 * Defines the Dmp identifiers as integer-backed enum values, each tied through its Display
 * attribute to a localized name in the Resources class. Values 1 to 12 name single conditions,
 * values 30 to 58 name fixed combinations of them, and nothing is defined from 13 to 29.
 * DisplayAttribute.GetName resolves the Name key against the static property of that name on
 * Resources, and nameof turns a missing resource property into a compile error.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    /// <summary>
    /// Every member has an explicit number, so inserting or reordering members does not shift any
    /// value, while changing an existing number changes which member an already held integer maps
    /// to.
    /// </summary>
    public enum DmpIdentifier
    {
        // ReSharper disable InconsistentNaming
        // ReSharper disable UnusedMember.Global
        [Display(Name = nameof(Resources.NotSpecifiedWithZeroIdent), ResourceType = typeof(Resources))]
        Unknown = 0,

        /// <summary>
        /// Unknown is 0 and so is the default of an unset field of this type; the single conditions
        /// follow from 1 to 12 without gaps.
        /// </summary>
        [Display(Name = nameof(Resources.DmpDiabetesMellitusType2), ResourceType = typeof(Resources))]
        DiabetesType2 = 1,

        [Display(Name = nameof(Resources.DmpBreastCancer), ResourceType = typeof(Resources))]
        BreastCancer = 2,

        [Display(Name = nameof(Resources.DmpCoronaryHeartDisease), ResourceType = typeof(Resources))]
        CoronaryHeartDisease = 3,

        /// <summary>
        /// Numeric order does not group related conditions: DiabetesType1 is 4, three after
        /// DiabetesType2, so sorting by value does not keep them together.
        /// </summary>
        [Display(Name = nameof(Resources.DmpDiabetesMellitusType1), ResourceType = typeof(Resources))]
        DiabetesType1 = 4,

        [Display(Name = nameof(Resources.DmpAsthmaBronchiale), ResourceType = typeof(Resources))]
        Asthma = 5,

        [Display(Name = nameof(Resources.DmpCopd), ResourceType = typeof(Resources))]
        Copd = 6,

        [Display(Name = nameof(Resources.DmpChronicHeartInsufficiency), ResourceType = typeof(Resources))]
        ChronicHeartInsufficiency = 7,

        [Display(Name = nameof(Resources.DmpDepression), ResourceType = typeof(Resources))]
        Depression = 8,

        [Display(Name = nameof(Resources.DmpBackPain), ResourceType = typeof(Resources))]
        BackPain = 9,

        [Display(Name = nameof(Resources.DmpRheumatism), ResourceType = typeof(Resources))]
        Rheumatism = 10,

        [Display(Name = nameof(Resources.DmpOsteoporosis), ResourceType = typeof(Resources))]
        Osteoporosis = 11,

        /// <summary>
        /// Adipositas, like the combinations below, uses a resource key without the Dmp prefix; if
        /// that key is renamed in Resources, this line must change with it or the build fails.
        /// </summary>
        [Display(Name = nameof(Resources.Adipositas), ResourceType = typeof(Resources))]
        Adipositas = 12,
        
        /// <summary>
        /// Combinations start at 30 and the enum has no Flags attribute, so each combination is its
        /// own value and not the bitwise OR of its parts; for example DiabetesType2 (1) | Asthma
        /// (5) gives 5, which is Asthma, not AsthmaAndDiabetesType2 (31).
        /// </summary>
        [Display(Name = nameof(Resources.DiabetesType2AndKhk), ResourceType = typeof(Resources))]
        DiabetesType2AndKhk = 30,

        [Display(Name = nameof(Resources.AsthmaAndDiabetesType2), ResourceType = typeof(Resources))]
        AsthmaAndDiabetesType2 = 31,

        [Display(Name = nameof(Resources.CopdAndDiabetesType2), ResourceType = typeof(Resources))]
        CopdAndDiabetesType2 = 32,

        [Display(Name = nameof(Resources.CopdAndKhk), ResourceType = typeof(Resources))]
        CopdAndKhk = 33,

        [Display(Name = nameof(Resources.CopdDiabetesType2AndKhk), ResourceType = typeof(Resources))]
        CopdDiabetesType2AndKhk = 34,

        [Display(Name = nameof(Resources.AsthmaAndKhk), ResourceType = typeof(Resources))]
        AsthmaAndKhk = 35,

        [Display(Name = nameof(Resources.AsthmaDiabetesType2AndKhk), ResourceType = typeof(Resources))]
        AsthmaDiabetesType2AndKhk = 36,

        [Display(Name = nameof(Resources.BreastCancerAndDiabetesType2), ResourceType = typeof(Resources))]
        BreastCancerAndDiabetesType2 = 37,

        [Display(Name = nameof(Resources.DiabetesType1AndKhk), ResourceType = typeof(Resources))]
        DiabetesType1AndKhk = 38,

        [Display(Name = nameof(Resources.AsthmaAndDiabetesType1), ResourceType = typeof(Resources))]
        AsthmaAndDiabetesType1 = 39,

        [Display(Name = nameof(Resources.AsthmaAndBreastCancer), ResourceType = typeof(Resources))]
        AsthmaAndBreastCancer = 40,

        [Display(Name = nameof(Resources.BreastCancerAndKhk), ResourceType = typeof(Resources))]
        BreastCancerAndKhk = 41,

        [Display(Name = nameof(Resources.BreastCancerAndCopd), ResourceType = typeof(Resources))]
        BreastCancerAndCopd = 42,

        [Display(Name = nameof(Resources.CopdAndDiabetesType1), ResourceType = typeof(Resources))]
        CopdAndDiabetesType1 = 43,

        [Display(Name = nameof(Resources.BreastCancerDiabetesType2AndKhk), ResourceType = typeof(Resources))]
        BreastCancerDiabetesType2AndKhk = 44,

        [Display(Name = nameof(Resources.AsthmaBreastCancerAndDiabetesType2), ResourceType = typeof(Resources))]
        AsthmaBreastCancerAndDiabetesType2 = 45,

        [Display(Name = nameof(Resources.BreastCancerAndDiabetesType1), ResourceType = typeof(Resources))]
        BreastCancerAndDiabetesType1 = 46,

        [Display(Name = nameof(Resources.CopdDiabetesType1AndKhk), ResourceType = typeof(Resources))]
        CopdDiabetesType1AndKhk = 47,

        [Display(Name = nameof(Resources.BreastCancerCopdAndDiabetesType2), ResourceType = typeof(Resources))]
        BreastCancerCopdAndDiabetesType2 = 48,

        [Display(Name = nameof(Resources.AsthmaDiabetesType1AndKhk), ResourceType = typeof(Resources))]
        AsthmaDiabetesType1AndKhk = 49,

        [Display(Name = nameof(Resources.AsthmaBreastCancerAndKhk), ResourceType = typeof(Resources))]
        AsthmaBreastCancerAndKhk = 50,

        [Display(Name = nameof(Resources.BreastCancerCopdAndKhk), ResourceType = typeof(Resources))]
        BreastCancerCopdAndKhk = 51,

        [Display(Name = nameof(Resources.BreastCancerCopdDiabetesType2AndKhk), ResourceType = typeof(Resources))]
        BreastCancerCopdDiabetesType2AndKhk = 52,

        [Display(Name = nameof(Resources.AsthmaBreastCancerDiabetesType2AndKhk), ResourceType = typeof(Resources))]
        AsthmaBreastCancerDiabetesType2AndKhk = 53,

        [Display(Name = nameof(Resources.BreastCancerDiabetesType1AndKhk), ResourceType = typeof(Resources))]
        BreastCancerDiabetesType1AndKhk = 54,

        [Display(Name = nameof(Resources.AsthmaBreastCancerAndDiabetesType1), ResourceType = typeof(Resources))]
        AsthmaBreastCancerAndDiabetesType1 = 55,

        [Display(Name = nameof(Resources.AsthmaBreastCancerDiabetesType1AndKhk), ResourceType = typeof(Resources))]
        AsthmaBreastCancerDiabetesType1AndKhk = 56,

        [Display(Name = nameof(Resources.BreastCancerCopdAndDiabetesType1), ResourceType = typeof(Resources))]
        BreastCancerCopdAndDiabetesType1 = 57,

        /// <summary>
        /// The highest value is 58; an integer above it, or in 13 to 29, still casts to
        /// DmpIdentifier without error but matches no member, Enum.IsDefined returns false for it,
        /// and it has no Display attribute.
        /// </summary>
        [Display(Name = nameof(Resources.BreastCancerCopdDiabetesType1AndKhk), ResourceType = typeof(Resources))]
        BreastCancerCopdDiabetesType1AndKhk = 58
        // ReSharper restore UnusedMember.Global
        // ReSharper restore InconsistentNaming
    }
}
