/*
 * Prepares the SQLite database behind DataContext before first use. InitializeDatabase creates the
 * legacy tables and indexes only for a new, empty SQLite file, then always calls
 * MigrateToLatestVersion. That method walks LatestVersionSteps in order, checks the SQLite catalog
 * for each table or column, runs only the missing steps and finally seeds data. Because every step
 * is guarded by such a check, running the initializer again on an up-to-date file changes nothing.
 */
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    /// <summary>
    /// Builds the legacy tables when the SQLite file is new, then always brings the schema up to
    /// the latest version. The EF6 migrations need a SQLite migration SQL generator that is not to
    /// be had, so the later schema is added by SQL here (see MigrateToLatestVersion).
    /// </summary>
    internal class CreateOrMigrateLegacyDatabaseToLatestVersion : IDatabaseInitializer<DataContext>
    {
        /// <summary>
        /// What the models gained after the legacy schema: table, column (null for a new table)
        /// and the SQL that adds it. Each step runs only where its table or column is missing.
        /// </summary>
        private static readonly string[][] LatestVersionSteps =
        {
            new[] { "MPatients", "DateOfBirth_Year", "ALTER TABLE `MPatients` ADD COLUMN `DateOfBirth_Year` int" },
            new[] { "MPatients", "DateOfBirth_Month", "ALTER TABLE `MPatients` ADD COLUMN `DateOfBirth_Month` int" },
            new[] { "MPatients", "DateOfBirth_Day", "ALTER TABLE `MPatients` ADD COLUMN `DateOfBirth_Day` int" },
            new[] { "MPatients", "Title", "ALTER TABLE `MPatients` ADD COLUMN `Title` nvarchar(2147483647)" },
            new[] { "MOrders", "Status", "ALTER TABLE `MOrders` ADD COLUMN `Status` int NOT NULL DEFAULT 0" },
            new[] { "MOrders", "InitialContent", "ALTER TABLE `MOrders` ADD COLUMN `InitialContent` nvarchar(2147483647)" },
            new[] { "MOrderAttachments", null, "CREATE TABLE `MOrderAttachments` (`Id` integer PRIMARY KEY AUTOINCREMENT, `Name` nvarchar(255), `Data` blob, `MOrder_Id` integer); CREATE INDEX IX_MOrderAttachment_MOrder_Id ON MOrderAttachments(MOrder_Id)" },
            new[] { "MOrderLogData", null, "CREATE TABLE `MOrderLogData` (`Id` integer PRIMARY KEY AUTOINCREMENT, `DateTime` datetime(7) NOT NULL, `Text` nvarchar(2147483647), `MOrder_Id` integer); CREATE INDEX IX_MOrderLogData_MOrder_Id ON MOrderLogData(MOrder_Id)" },
        };

        public void InitializeDatabase(DataContext context)
        {
            // Only SQLite connections can get the legacy tables. Any other connection goes
            // straight to MigrateToLatestVersion.
            if (context.Database.Connection is SQLiteConnection connection)
            {
                connection.Open();

                // The file is checked after opening. It counts as new when it does not exist or
                // has zero bytes. Any file with content skips the legacy creation and relies on
                // the steps alone.
                if (!File.Exists(connection.FileName) || new FileInfo(((SQLiteConnection)context.Database.Connection).FileName).Length == 0)
                {
                    // These four tables are the legacy layout. MOrders has no Status or
                    // InitialContent, and MPatients keeps DateOfBirth as one datetime with no
                    // Title, so the steps in MigrateToLatestVersion add those columns right after.
                    context.Database.ExecuteSqlCommand(@"CREATE TABLE `MOrderResults` (
	                    `Id`	integer PRIMARY KEY AUTOINCREMENT,
	                    `OrderNumber`	nvarchar(64),
	                    `CreationDateTime`	datetime(7),
	                    `LaboratoryIdent`	nvarchar(2147483647),
	                    `LaboratoryName`	nvarchar(2147483647),
	                    `MOrder_Id`	integer
                    );");

                    context.Database.ExecuteSqlCommand(@"CREATE TABLE `MOrders` (
	                    `Id`	integer PRIMARY KEY AUTOINCREMENT,
	                    `Token`	nvarchar(2147483647),
	                    `DoctorLanr`	nvarchar(9),
	                    `DoctorBsnr`	nvarchar(9),
	                    `AccountType`	int NOT NULL,
	                    `InsuranceType`	int NOT NULL,
	                    `BillingVknr`	nvarchar(64),
	                    `ExpiryDate`	datetime(7),
	                    `HealthInsuranceNumber`	nvarchar(64),
	                    `HealthInsuranceName`	nvarchar(64),
	                    `DmpIdentifier`	int NOT NULL,
	                    `ExclusionNumber`	nvarchar(5),
	                    `Diagnosis`	nvarchar(2147483647),
	                    `Icd10Codes`	nvarchar(2147483647),
	                    `AdditionalRequestAvailable`	bit NOT NULL,
	                    `Patient_Id`	integer
                    );");

                    context.Database.ExecuteSqlCommand(@"CREATE TABLE `MPatients` (
	                    `Id`	integer PRIMARY KEY AUTOINCREMENT,
	                    `Firstname`	nvarchar(2147483647),
	                    `Lastname`	nvarchar(2147483647),
	                    `DateOfBirth`	datetime(7),
	                    `Gender`	int NOT NULL,
	                    `InsurantNumber`	nvarchar(2147483647),
	                    `ExternalPatientId`	nvarchar(2147483647),
	                    `City`	nvarchar(2147483647),
	                    `Zip`	nvarchar(2147483647),
	                    `Street`	nvarchar(2147483647),
	                    `PregnancyWeek`	integer NOT NULL,
	                    `PregnancyCycle`	integer NOT NULL
                    );");

                    context.Database.ExecuteSqlCommand(@"CREATE TABLE `MRequests` (
	                    `Id`	integer PRIMARY KEY AUTOINCREMENT,
	                    `TestIdent`	nvarchar(2147483647),
	                    `TestLabel`	nvarchar(2147483647),
	                    `ExampleMaterialIdent`	nvarchar(2147483647),
	                    `ExampleMaterialIndex`	nvarchar(2147483647),
	                    `ExampleMaterialLabel`	nvarchar(2147483647),
	                    `NormalValueText`	nvarchar(2147483647),
	                    `NormalValueLowerLimit`	nvarchar(2147483647),
	                    `NormalValueUpperLimit`	nvarchar(2147483647),
	                    `InsertDate`	datetime(7) NOT NULL,
	                    `MOrderResult_Id`	integer
                    );");

                    // Indexes come after all four CREATE TABLE commands, since each needs its
                    // table to exist.
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MOrderResult_MOrder_Id ON MOrderResults(MOrder_Id)");
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MOrder_Patient_Id ON MOrders(Patient_Id)");
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MRequest_MOrderResult_Id ON MRequests(MOrderResult_Id)");
                }
                connection.Close();
            }

            // Runs for both new and existing files, so both reach the latest version.
            MigrateToLatestVersion(context);
        }

        /// <summary>
        /// Walks LatestVersionSteps in array order, so the MPatients and MOrders columns are
        /// checked before the two new tables. A count of 0 means missing and runs that step's SQL.
        /// </summary>
        private static void MigrateToLatestVersion(DataContext context)
        {
            foreach (var step in LatestVersionSteps)
            {
                var exists = step[1] == null
                    ? context.Database.SqlQuery<long>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0", step[0]).Single()
                    : context.Database.SqlQuery<long>("SELECT COUNT(*) FROM pragma_table_info(@p0) WHERE name = @p1", step[0], step[1]).Single();
                // A step's SQL runs at most once per file, since after it the same lookup returns
                // 1. A table step checks only the table name, so its index is not checked
                // separately.
                if (exists == 0)
                {
                    // Table steps hold two statements, the CREATE TABLE and its index, sent as one
                    // command.
                    context.Database.ExecuteSqlCommand(step[2]);
                }
            }
            // Seeding runs last, after every step, on each initialization whether or not any step
            // ran.
            new Migrations.Configuration().SeedDatabase(context);
        }
    }
}
