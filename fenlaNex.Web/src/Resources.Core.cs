/*
 * Exposes string resources as static read-only properties of the partial class Resources. Each
 * getter asks the class's ResourceManager for the key spelled exactly like the property name, in
 * resourceCulture, on every read; nothing is cached here. Most keys name combinations of Asthma,
 * BreastCancer, Copd, DiabetesType1 or DiabetesType2 and Khk, always listed in that order with And
 * before the last part.
 */
namespace fenlaNex.Web {
    
    
    /// <summary>
    ///   Keys that fenlaNex.Core reads and the generated slices lack.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        /// GetString returns null for a key absent from the resources, so renaming a property
        /// without renaming its key string turns its text into null.
        /// </summary>
        public static string Adipositas {
            get {
                return ResourceManager.GetString("Adipositas", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture is null, ResourceManager uses the current UI culture and falls back
        /// to the neutral resources when that culture lacks the key.
        /// </summary>
        public static string AsthmaAndBreastCancer {
            get {
                return ResourceManager.GetString("AsthmaAndBreastCancer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two-part keys join both parts with And, as in AsthmaAndDiabetesType1.
        /// </summary>
        public static string AsthmaAndDiabetesType1 {
            get {
                return ResourceManager.GetString("AsthmaAndDiabetesType1", resourceCulture);
            }
        }
        
        public static string AsthmaAndDiabetesType2 {
            get {
                return ResourceManager.GetString("AsthmaAndDiabetesType2", resourceCulture);
            }
        }
        
        public static string AsthmaAndKhk {
            get {
                return ResourceManager.GetString("AsthmaAndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three-part keys join the first two directly and put And before the third: this one reads
        /// as Asthma, BreastCancer, DiabetesType1.
        /// </summary>
        public static string AsthmaBreastCancerAndDiabetesType1 {
            get {
                return ResourceManager.GetString("AsthmaBreastCancerAndDiabetesType1", resourceCulture);
            }
        }
        
        public static string AsthmaBreastCancerAndDiabetesType2 {
            get {
                return ResourceManager.GetString("AsthmaBreastCancerAndDiabetesType2", resourceCulture);
            }
        }
        
        public static string AsthmaBreastCancerAndKhk {
            get {
                return ResourceManager.GetString("AsthmaBreastCancerAndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// Four-part keys follow the same rule, with And only before the last part, Khk here.
        /// </summary>
        public static string AsthmaBreastCancerDiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("AsthmaBreastCancerDiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string AsthmaBreastCancerDiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("AsthmaBreastCancerDiabetesType2AndKhk", resourceCulture);
            }
        }
        
        public static string AsthmaDiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("AsthmaDiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string AsthmaDiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("AsthmaDiabetesType2AndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys starting with BreastCancer hold no Asthma, since Asthma would have to come first in
        /// the order.
        /// </summary>
        public static string BreastCancerAndCopd {
            get {
                return ResourceManager.GetString("BreastCancerAndCopd", resourceCulture);
            }
        }
        
        public static string BreastCancerAndDiabetesType1 {
            get {
                return ResourceManager.GetString("BreastCancerAndDiabetesType1", resourceCulture);
            }
        }
        
        public static string BreastCancerAndDiabetesType2 {
            get {
                return ResourceManager.GetString("BreastCancerAndDiabetesType2", resourceCulture);
            }
        }
        
        public static string BreastCancerAndKhk {
            get {
                return ResourceManager.GetString("BreastCancerAndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// DiabetesType1 and DiabetesType2 appear only as alternatives; no key in this class holds
        /// both.
        /// </summary>
        public static string BreastCancerCopdAndDiabetesType1 {
            get {
                return ResourceManager.GetString("BreastCancerCopdAndDiabetesType1", resourceCulture);
            }
        }
        
        public static string BreastCancerCopdAndDiabetesType2 {
            get {
                return ResourceManager.GetString("BreastCancerCopdAndDiabetesType2", resourceCulture);
            }
        }
        
        public static string BreastCancerCopdAndKhk {
            get {
                return ResourceManager.GetString("BreastCancerCopdAndKhk", resourceCulture);
            }
        }
        
        public static string BreastCancerCopdDiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("BreastCancerCopdDiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string BreastCancerCopdDiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("BreastCancerCopdDiabetesType2AndKhk", resourceCulture);
            }
        }
        
        public static string BreastCancerDiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("BreastCancerDiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string BreastCancerDiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("BreastCancerDiabetesType2AndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// ClinicalData stands outside the combination scheme; its lookup works the same way.
        /// </summary>
        public static string ClinicalData {
            get {
                return ResourceManager.GetString("ClinicalData", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys start with Copd or a diabetes type and keep the same ordering.
        /// </summary>
        public static string CopdAndDiabetesType1 {
            get {
                return ResourceManager.GetString("CopdAndDiabetesType1", resourceCulture);
            }
        }
        
        public static string CopdAndDiabetesType2 {
            get {
                return ResourceManager.GetString("CopdAndDiabetesType2", resourceCulture);
            }
        }
        
        public static string CopdAndKhk {
            get {
                return ResourceManager.GetString("CopdAndKhk", resourceCulture);
            }
        }
        
        public static string CopdDiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("CopdDiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string CopdDiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("CopdDiabetesType2AndKhk", resourceCulture);
            }
        }
        
        public static string DiabetesType1AndKhk {
            get {
                return ResourceManager.GetString("DiabetesType1AndKhk", resourceCulture);
            }
        }
        
        public static string DiabetesType2AndKhk {
            get {
                return ResourceManager.GetString("DiabetesType2AndKhk", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pattern39 is looked up under its literal name like every other key.
        /// </summary>
        public static string Pattern39 {
            get {
                return ResourceManager.GetString("Pattern39", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three PriceDeterminationType keys share one prefix and differ only in the suffix
        /// EbmPrice, None or RequestPrice.
        /// </summary>
        public static string PriceDeterminationTypeEbmPrice {
            get {
                return ResourceManager.GetString("PriceDeterminationTypeEbmPrice", resourceCulture);
            }
        }
        
        public static string PriceDeterminationTypeNone {
            get {
                return ResourceManager.GetString("PriceDeterminationTypeNone", resourceCulture);
            }
        }
        
        /// <summary>
        /// A change of resourceCulture between two reads gives text in whichever culture is set at
        /// the moment of each read.
        /// </summary>
        public static string PriceDeterminationTypeRequestPrice {
            get {
                return ResourceManager.GetString("PriceDeterminationTypeRequestPrice", resourceCulture);
            }
        }
    }
}
