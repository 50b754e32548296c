/*
 * EF6 context for the SQLite store, exposing sets for orders, patients, results, requests and
 * attachments. The attribute makes EF use SQLiteConfiguration for provider lookup, and model
 * creation installs the create-or-migrate initializer.
 */
using System.Data.SQLite;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using System.Data.Entity;
using System;
using System.Diagnostics;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    [DbConfigurationType(typeof(SQLiteConfiguration))]
    public class DataContext : DbContext
    {
	    public DataContext()
	    {
		    
	    }

	    /// <summary>
	    /// Version=3 selects the SQLite 3 format and Journal Mode=Persist keeps the rollback
	    /// journal file between transactions. Passing true lets the context own and dispose this
	    /// connection.
	    /// </summary>
	    public DataContext(string sqliteDatabasePath) : base
	    (
		    new SQLiteConnection
		    (
			    $"Data Source={sqliteDatabasePath};Version=3;Journal Mode=Persist"
		    ),
		    true
	    )
	    {
		    
	    }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Wire up the custom initialization for "Code First"
            Database.SetInitializer(new CreateOrMigrateLegacyDatabaseToLatestVersion());

            // Every SQL command EF issues is written to the debug output.
            Database.Log = new Action<string>(s =>
            {
                Debug.WriteLine(s);
            });
        }

        public DbSet<MOrder> Orders { get; set; }
        public DbSet<MPatient> Patients { get; set; }
        public DbSet<MOrderResult> Results { get; set; }
        public DbSet<MRequest> Requests { get; set; }
        public DbSet<MOrderAttachment> Attachments { get; set; }
    }
}
