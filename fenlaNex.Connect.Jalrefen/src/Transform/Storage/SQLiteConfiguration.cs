using System.Data.Entity;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    /// <summary>
    /// Registers the SQLite ADO.NET and EF6 providers in code, so the config file needs no provider
    /// entries for them.
    /// </summary>
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // The netstandard2.0 System.Data.SQLite (the one with a Linux native library) does not
            // expose its factory through the connection, so EF6 is told it here.
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
            SetProviderServices("System.Data.SQLite", (System.Data.Entity.Core.Common.DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(System.Data.Entity.Core.Common.DbProviderServices)));
        }
    }
}
