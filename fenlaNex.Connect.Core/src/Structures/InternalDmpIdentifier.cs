/*
 * Assigns each DMP kind a fixed integer code and a German display text in a DescriptionAttribute,
 * which code can read through reflection. Single programmes use 1 to 13, combinations of two to
 * four use 30 to 58, and Unknown is 0. Members are separated by leading commas, so a new one needs
 * its own ", [Description(...)] Name = code" entry.
 */
using System.ComponentModel;

namespace fenlaNex.Connect.Core.Structures
{
    /// <summary>
    /// Not a Flags enum: a combination has its own code instead of the OR of its parts.
    /// DiabetesType2AndKhk is 30, whereas DiabetesType2 | CoronaryHeartDisease gives 1 | 3 = 3,
    /// which is CoronaryHeartDisease itself. Each member's number is its identity, so renumbering
    /// changes the meaning of any int already stored or compared, while renaming does not.
    /// </summary>
    public enum InternalDmpIdentifier
    {
        /// <summary>
        /// Unknown is 0, so default(InternalDmpIdentifier) and any unset field read as Unknown.
        /// Codes 14 to 29 and above 58 have no member; casting such an int gives an unnamed value
        /// rather than an error, and Enum.IsDefined tells them apart.
        /// </summary>
        [Description("kein DMP")]
        Unknown = 0

        // einzelne DMP-Typen
        // Werte entnommen aus PDF "Wie melde ich…?" Version 4.2 vom 18.10.2013

        , [Description("Diabetes mellitus Typ 2")]
        DiabetesType2 = 1
        , [Description("Brustkrebs")]
        BreastCancer = 2
        , [Description("KHK")]
        CoronaryHeartDisease = 3
        , [Description("Diabetes mellitus Typ 1")]
        DiabetesType1 = 4
        , [Description("Asthma")]
        Asthma = 5
        , [Description("COPD")]
        Copd = 6
        , [Description("Chronische Herzinsuffizienz")]
        ChronicHeartInsufficiency = 7
        , [Description("Depression")]
        Depression = 8
        , [Description("Rückenschmerzen")]
        BackPain = 9
        , [Description("Rheuma")]
        Rheumatism = 10
        , [Description("Osteoporose")]
        Osteoporosis = 11
        , [Description("Adipositas Erwachsene")]
        Adipositas = 12
        , [Description("Adipositas Kinder und Jugendliche")]
        AdipositasChildrenAndAdolescents = 13

        // kombinierte DMP-Typen
        , [Description("Diabetes Typ 2 und KHK")]
        DiabetesType2AndKhk = 30
        , [Description("Asthma und Diabetes Typ 2")]
        AsthmaAndDiabetesType2 = 31
        , [Description("COPD und Diabetes Typ 2")]
        CopdAndDiabetesType2 = 32
        , [Description("COPD und KHK")]
        CopdAndKhk = 33
        , [Description("COPD, Diabetes Typ 2 und KHK")]
        CopdDiabetesType2AndKhk = 34
        , [Description("Asthma und KHK")]
        AsthmaAndKhk = 35
        , [Description("Asthma, Diabetes Typ 2 und KHK")]
        AsthmaDiabetesType2AndKhk = 36
        , [Description("Brustkrebs und Diabetes Typ 2")]
        BreastCancerAndDiabetesType2 = 37
        , [Description("Diabetes Typ 1 und KHK")]
        DiabetesType1AndKhk = 38
        , [Description("Asthma und Diabetes Typ 1")]
        AsthmaAndDiabetesType1 = 39
        , [Description("Asthma und Brustkrebs")]
        AsthmaAndBreastCancer = 40
        , [Description("Brustkrebs und KHK")]
        BreastCancerAndKhk = 41
        , [Description("Brustkrebs und COPD")]
        BreastCancerAndCopd = 42
        , [Description("COPD und Diabetes Typ 1")]
        CopdAndDiabetesType1 = 43
        , [Description("Brustkrebs, Diabetes Typ 2 und KHK")]
        BreastCancerDiabetesType2AndKhk = 44
        , [Description("Asthma, Brustkrebs und Diabetes Typ 2")]
        AsthmaBreastCancerAndDiabetesType2 = 45
        , [Description("Brustkrebs und Diabetes Typ 1")]
        BreastCancerAndDiabetesType1 = 46
        , [Description("COPD, Diabetes Typ 1 und KHK")]
        CopdDiabetesType1AndKhk = 47
        , [Description("Brustkrebs, COPD und Diabetes Typ 2")]
        BreastCancerCopdAndDiabetesType2 = 48
        , [Description("Asthma, Diabetes Typ 1 und KHK")]
        AsthmaDiabetesType1AndKhk = 49
        , [Description("Asthma, Brustkrebs und KHK")]
        AsthmaBreastCancerAndKhk = 50
        , [Description("Brustkrebs, COPD und KHK")]
        BreastCancerCopdAndKhk = 51
        , [Description("Brustkrebs, COPD, Diabetes Typ 2 und KHK")]
        BreastCancerCopdDiabetesType2AndKhk = 52
        , [Description("Asthma, Brustkrebs, Diabetes Typ 2 und KHK")]
        AsthmaBreastCancerDiabetesType2AndKhk = 53
        , [Description("Brustkrebs, Diabetes Typ 1 und KHK")]
        BreastCancerDiabetesType1AndKhk = 54
        , [Description("Asthma, Brustkrebs und Diabetes Typ 1")]
        AsthmaBreastCancerAndDiabetesType1 = 55
        , [Description("Asthma, Brustkrebs, Diabetes Typ 1 und KHK")]
        AsthmaBreastCancerDiabetesType1AndKhk = 56
        , [Description("Brustkrebs, COPD und Diabetes Typ 1")]
        BreastCancerCopdAndDiabetesType1 = 57
        , [Description("Brustkrebs, COPD, Diabetes Typ 1 und KHK")]
        BreastCancerCopdDiabetesType1AndKhk = 58
    }
}
