/*
 * Wraps Rhino.Licensing's validator so it checks license text held in memory against the given
 * public key.
 */
namespace Zenlabex.Client.License
{
    using Rhino.Licensing;

    internal class ZenlabexLicenseValidator : AbstractLicenseValidator
    {
        internal ZenlabexLicenseValidator(string publicKey, string license) :
            base(publicKey, false)
        {
            // The license text is set here, so it is in place before any validation call.
            License = license;
        }

        protected override string License { get; set; }
    }
}
