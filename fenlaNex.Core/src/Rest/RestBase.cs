/*
 * Holds the RestCoreFramework that each REST wrapper class calls through, and rejects null when
 * constructed.
 */
using System;
using fenlaNex.Core.Api;

namespace fenlaNex.Core.Rest
{
    public class RestBase
    {
        public RestCoreFramework Framework { get; private set; }

        internal RestBase(RestCoreFramework framework)
        {
            Framework = framework ?? throw new ArgumentNullException(nameof(framework));
        }
    }
}
