namespace fenlaNex.Connect.KVConnect.BL
{
    /// <summary>
    /// Names the sending program in the X-KVC-Sendersystem header of every KV-Connect message, e.g.
    /// "fenlaNex #connect 1.0.0.0".
    /// </summary>
    public abstract class SendingSystemInfo
    {
        public abstract string ProductName { get; }

        /// <summary>
        /// Product name and the version of the assembly that declares the concrete class.
        /// </summary>
        public virtual string NameVersionForClient()
        {
            return ProductName + " " + GetType().Assembly.GetName().Version;
        }
    }
}
