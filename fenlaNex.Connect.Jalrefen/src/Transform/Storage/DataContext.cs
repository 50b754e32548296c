/*
 * EF6 context over one SQLite file. It exposes orders, patients, results, requests and attachments
 * as sets and registers the schema initializer.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.SQLite;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    [DbConfigurationType(typeof(SQLiteConfiguration))]
    public class DataContext : DbContext
    {
        public DataContext()
        {
        }

        /// <summary>
        /// Builds its own SQLiteConnection from the path with a persistent journal. Passing true
        /// makes the context own it, so disposing the context disposes the connection.
        /// </summary>
        public DataContext(string sqliteDatabasePath) : base(new SQLiteConnection($@"Data Source={sqliteDatabasePath};Version=3;Journal Mode=Persist"), true)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Database.SetInitializer(new CreateOrMigrateLegacyDatabaseToLatestVersion());
            // Discards EF's SQL log text.
            Database.Log = s => { };
        }

        public DbSet<MOrder> Orders { get; set; }
        public DbSet<MPatient> Patients { get; set; }
        public DbSet<MOrderResult> Results { get; set; }
        public DbSet<MRequest> Requests { get; set; }
        public DbSet<MOrderAttachment> Attachments { get; set; }
    }
}
