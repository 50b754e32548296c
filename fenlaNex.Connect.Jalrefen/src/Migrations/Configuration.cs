namespace fenlaNex.Connect.Jalrefen.Migrations {
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using fenlaNex.Connect.Jalrefen.Transform.Storage;

    public sealed class Configuration : DbMigrationsConfiguration<DataContext>
    {
        public Configuration()
        {
            // Schema changes need explicit migrations and may not silently drop data.
            AutomaticMigrationsEnabled = false;
            AutomaticMigrationDataLossAllowed = false;
            // SetSqlGenerator("System.Data.SQLite", new SQLiteMigrationSqlGenerator()) is left
            // out: that generator (System.Data.SQLite.EF6.Migrations) is not to be had, and the
            // schema is brought up to date by CreateOrMigrateLegacyDatabaseToLatestVersion.
        }

        /// <summary>
        /// Runs Seed for CreateOrMigrateLegacyDatabaseToLatestVersion, after every start.
        /// </summary>
        internal void SeedDatabase(DataContext context) => Seed(context);

        protected override void Seed(DataContext context)
        {
            // Seed runs at every start, so the update touches only rows whose three parts
            // are all still null and whose DateOfBirth is set. strftime yields zero-padded text,
            // e.g. '1984-03-07' gives '1984', '03', '07'.
            context.Database.ExecuteSqlCommand("UPDATE MPatients SET DateOfBirth_Year = strftime('%Y', DateOfBirth), DateOfBirth_Month = strftime('%m', DateOfBirth), DateOfBirth_Day = strftime('%d', DateOfBirth) WHERE DateOfBirth_Year IS NULL AND DateOfBirth_Month IS NULL AND DateOfBirth_Day IS NULL AND DateOfBirth IS NOT NULL; ");
        }
    }
}
