/*
 * Decides whether a directory entry for one service version is usable: it counts as valid when at
 * least one of its HTTP or HTTPS endpoints is acceptable.
 */
using System;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon.Models
{
    public static class ServiceVersionExtensions
    {
        public static bool IsValid(this ServiceVersion version)
        {
            // A null version throws in here and is reported as invalid instead of failing the
            // caller.
            try
            {
                bool isHttpValid = IsValidEndpoint(version.EndpointHttp);
                bool isHttpsValid = IsValidEndpoint(version.EndpointHttps);

                return isHttpValid || isHttpsValid;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private static bool IsValidEndpoint(String endpoint)
        {
            if(String.IsNullOrEmpty(endpoint))
            {
                return false;
            }
            if(endpoint.ToLowerInvariant().Contains("invalid"))
            {
                return false;
            }
            return Uri.TryCreate(endpoint, UriKind.Absolute, out Uri endpointUri);
        }
    }

    public class ServiceVersion
    {
        public string Version { get; set; }
        public string TargetNameSpace { get; set; }
        public string Description { get; set; }
        public string EndpointHttp { get; set; }
        public string EndpointHttps { get; set; }
    }
}
