/*
 * Registers the System.Data.SQLite provider for EF6 in code, and is picked up through the
 * DbConfigurationType attribute on DataContext.
 */
using System.Data.Entity;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory
            (
               providerInvariantName: "System.Data.SQLite",
               providerFactory: SQLiteFactory.Instance
            );
            SetProviderFactory
            (
               providerInvariantName: "System.Data.SQLite.EF6",
               providerFactory: SQLiteProviderFactory.Instance
            );
            // EF resolves SQL generation for the "System.Data.SQLite" invariant name through these
            // provider services, which are taken from the EF6 factory registered above.
            SetProviderServices
            (
               providerInvariantName: "System.Data.SQLite",
               provider: (System.Data.Entity.Core.Common.DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices))
            );
        }
    }
}
