/*
 * Groups the license and update clients for one server URI. Each service is built with the same
 * Server the first time its property is read, and that instance is reused on later reads.
 */
using System;
using Zenlabex.Core.Api.V1;
using Zenlabex.Core.Api.V1.Parts;

namespace Zenlabex.Client.Framework.V1
{
    public class V1RemoteFramework : V1RemoteServiceBase, ICoreFramework
    {
        #region Fields

        private V1RemoteLicenseService v1RemoteLicenseService;
        private V1RemoteUpdateService v1RemoteUpdateService;

        #endregion

        #region Properties

        public ILicenseService License
        {
            // The services are separate V1RemoteServiceBase instances, so handlers attached to
            // this object's StartNetworkActivity and EndNetworkActivitiy events are not raised by
            // calls made through License or Update.
            get { return v1RemoteLicenseService ?? (v1RemoteLicenseService = new V1RemoteLicenseService(Server)); }
        }

        public IUpdateService Update
        {
            get { return v1RemoteUpdateService ?? (v1RemoteUpdateService = new V1RemoteUpdateService(Server)); }
        }

        #endregion

        #region Constructor

        public V1RemoteFramework(Uri server) : base(server)
        {
        }

        #endregion
    }
}
