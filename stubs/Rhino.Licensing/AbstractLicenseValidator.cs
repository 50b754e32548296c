// Stand-in for the Rhino.Licensing library, which is not served here. It holds only the members that
// Zenlabex.Client (part 029) calls, written from those calls. A licence is an XML document whose root
// element carries the attributes id (the user id, a Guid), expiration (UTC, xs:dateTime), type (a
// LicenseType name) and any further attributes (components, license_id, publisher_url, ...), with an
// optional <name> child, and is signed as a whole (enveloped XML signature, Reference URI="") with the
// publisher's RSA key. The signature is checked against the public key given as RSA key XML.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Rhino.Licensing
{
    public enum LicenseType
    {
        Trial,
        Standard,
        Personal,
        Floating,
        Subscription
    }

    /// <summary>Why a licence was invalidated by a later check.</summary>
    public enum InvalidationType
    {
        TimeExpired
    }

    public class RhinoLicensingException : Exception
    {
        public RhinoLicensingException(string message) : base(message)
        {
        }
    }

    /// <summary>No licence signed with the expected key was found in the given content.</summary>
    public class LicenseNotFoundException : RhinoLicensingException
    {
        public LicenseNotFoundException(string message) : base(message)
        {
        }
    }

    public abstract class AbstractLicenseValidator
    {
        public enum MultipleLicenseUsage
        {
            Deny
        }

        private readonly string publicKey;
        private bool futureChecksDisabled;

        /// <param name="publicKey">The publisher's public key as RSA key XML.</param>
        /// <param name="enableDiscovery">Network discovery of other users of the licence; this stand-in supports only <c>false</c>.</param>
        protected AbstractLicenseValidator(string publicKey, bool enableDiscovery)
        {
            if (enableDiscovery)
                throw new NotSupportedException("Licence discovery is not part of this stand-in.");
            this.publicKey = publicKey ?? throw new ArgumentNullException(nameof(publicKey));
            LicenseAttributes = new Dictionary<string, string>();
        }

        /// <summary>The licence XML.</summary>
        protected abstract string License { get; set; }

        public event Action<DateTime> LicenseExpired;

        /// <summary>Raised by later checks; this stand-in runs none (see <see cref="DisableFutureChecks"/>).</summary>
        public event Action<InvalidationType> LicenseInvalidated;

        /// <summary>When set, a licence of type <see cref="LicenseType.Floating"/> is refused.</summary>
        public bool DisableFloatingLicenses { get; set; }

        /// <summary>Without discovery there is no other usage to see, so <see cref="MultipleLicenseUsage.Deny"/> holds.</summary>
        public MultipleLicenseUsage MultipleLicenseUsageBehavior { get; set; }

        public IDictionary<string, string> LicenseAttributes { get; private set; }

        public Guid UserId { get; private set; }

        public DateTime ExpirationDate { get; private set; }

        public LicenseType LicenseType { get; private set; }

        public string Name { get; private set; }

        /// <summary>Validates only now, with no timed re-checks later.</summary>
        public void DisableFutureChecks()
        {
            futureChecksDisabled = true;
        }

        /// <summary>
        /// Checks the signature and reads the licence. An expired licence raises <see cref="LicenseExpired"/>
        /// (or throws when nobody listens).
        /// </summary>
        public virtual void AssertValidLicense()
        {
            if (!futureChecksDisabled)
                throw new NotSupportedException("Timed re-checks are not part of this stand-in; call DisableFutureChecks().");

            XmlDocument doc = LoadSignedDocument();
            XmlElement root = doc.DocumentElement;

            var attributes = new Dictionary<string, string>();
            foreach (XmlAttribute attribute in root.Attributes)
            {
                if (attribute.Name != "id" && attribute.Name != "expiration" && attribute.Name != "type" && !attribute.Name.StartsWith("xmlns", StringComparison.Ordinal))
                    attributes[attribute.Name] = attribute.Value;
            }

            if (!Guid.TryParse(root.GetAttribute("id"), out Guid userId))
                throw new RhinoLicensingException("The licence has no valid 'id' attribute.");
            DateTime expiration;
            try
            {
                expiration = XmlConvert.ToDateTime(root.GetAttribute("expiration"), XmlDateTimeSerializationMode.Utc);
            }
            catch (FormatException)
            {
                throw new RhinoLicensingException("The licence has no valid 'expiration' attribute.");
            }
            if (!Enum.TryParse(root.GetAttribute("type"), true, out LicenseType type))
                throw new RhinoLicensingException("The licence has no valid 'type' attribute.");

            UserId = userId;
            ExpirationDate = expiration;
            LicenseType = type;
            Name = root["name"]?.InnerText;
            LicenseAttributes = attributes;

            if (type == LicenseType.Floating && DisableFloatingLicenses)
                throw new RhinoLicensingException("Floating licences are disabled.");

            if (expiration < DateTime.UtcNow)
            {
                Action<DateTime> expired = LicenseExpired;
                if (expired == null)
                    throw new RhinoLicensingException("The licence expired on " + expiration.ToString("u") + ".");
                expired(expiration);
            }
        }

        /// <summary>Parses <see cref="License"/> and accepts it only if one enveloped signature over the whole document verifies with the public key.</summary>
        private XmlDocument LoadSignedDocument()
        {
            var doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                doc.LoadXml(License ?? string.Empty);
            }
            catch (XmlException ex)
            {
                throw new LicenseNotFoundException("The licence is no XML document: " + ex.Message);
            }

            XmlNodeList signatures = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count != 1 || signatures[0].ParentNode != doc.DocumentElement)
                throw new LicenseNotFoundException("The licence is not signed.");

            var signedXml = new SignedXml(doc);
            signedXml.LoadXml((XmlElement)signatures[0]);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                if (signedXml.SignedInfo.References.Count != 1 || ((Reference)signedXml.SignedInfo.References[0]).Uri != ""
                    || !signedXml.CheckSignature(rsa))
                    throw new LicenseNotFoundException("The licence signature does not match the product key.");
            }

            return doc;
        }
    }
}
