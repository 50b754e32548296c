namespace fenlaNex.Core.Service.V1.Common
{
    /// <summary>
    /// An interface for all request that need a security token.
    /// </summary>
    public interface INeedTokenRequest
    {
        /// <summary>
        /// The token that provides the bearer of the token authorization to perform
        /// certain actions.
        /// </summary>
        string Token 
        { 
            // The setter is part of the contract, so implementers must accept assigned tokens.
            get; 
            set; 
        }
    }
}
