using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    /// <summary>
    /// Gives EF6 the SQLite factory for SQLite connections; other connections go the usual way.
    /// </summary>
    public class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
    {
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
        }
    }
}
