using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using fenlaNex.Connect.Jalrefen.Migrations;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    /// <summary>
    /// Builds the legacy tables when the SQLite file is new, then always lets EF migrations bring
    /// the schema up to the latest version.
    /// </summary>
    internal class CreateOrMigrateLegacyDatabaseToLatestVersion : MigrateDatabaseToLatestVersion<DataContext, Configuration>
    {

        /// <summary>
        /// true makes the migrator use the context's own connection instead of one built from the
        /// config file.
        /// </summary>
        public CreateOrMigrateLegacyDatabaseToLatestVersion() : base(true)
        {
        }

        public override void InitializeDatabase(DataContext context)
        {
            // Only SQLite connections can get the legacy tables. Any other connection goes
            // straight to the migrations.
            if (context.Database.Connection is SQLiteConnection connection)
            {
                connection.Open();

                // A missing file and a zero-length file both count as a new database. A file with
                // any content is left to the migrations alone.
                if (!File.Exists(connection.FileName) || new FileInfo(((SQLiteConnection)context.Database.Connection).FileName).Length == 0)
                {
                    // Columns without a length limit use nvarchar(2147483647). Columns with
                    // MaxLength in the models use that length, for example 64 or 9.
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

                    // These indexes cover the foreign key columns that link results to orders,
                    // orders to patients, and requests to results.
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MOrderResult_MOrder_Id ON MOrderResults(MOrder_Id)");
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MOrder_Patient_Id ON MOrders(Patient_Id)");
                    context.Database.ExecuteSqlCommand("CREATE INDEX IX_MRequest_MOrderResult_Id ON MRequests(MOrderResult_Id)");
                }
                connection.Close();
            }

            // Runs for both new and existing files, so both reach the latest migration.
            base.InitializeDatabase(context);
        }
    }
}
