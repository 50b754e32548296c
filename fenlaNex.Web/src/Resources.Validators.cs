namespace fenlaNex.Web {
    
    public partial class Resources {
        
        /// <summary>
        ///   Validation messages of the request DTOs (fenlaNex.Core reads them through DataAnnotations).
        /// </summary>
        public static class Validators {
            
            public static class SenderGroupResources {
                
                public static string Validator_SenderGroup_InvalidSenderGroupId {
                    get {
                        return ResourceManager.GetString("Validator_SenderGroup_InvalidSenderGroupId", resourceCulture);
                    }
                }
            }
        }
    }
}
