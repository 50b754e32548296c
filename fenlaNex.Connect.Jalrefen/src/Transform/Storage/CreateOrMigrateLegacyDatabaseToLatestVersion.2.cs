/*
 * Database initializer for DataContext. When the connection is SQLite and the database file is
 * absent or empty, it first creates the order, order result, patient and request tables and their
 * foreign-key indexes with hand-written SQL. It then always hands over to the EF6 migration
 * initializer, which brings the schema up to the latest version defined by Configuration. For
 * connections that are not SQLite, only the migration step runs.
 */
using fenlaNex.Connect.Jalrefen.Migrations;
using System.Data.Entity;
using System.IO;
using System.Data.SQLite;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
    internal class CreateOrMigrateLegacyDatabaseToLatestVersion : MigrateDatabaseToLatestVersion<DataContext, Configuration>
    {
        /// <summary>
        /// Passing true makes the base initializer migrate through the connection of the context it
        /// is given, instead of looking up a connection string from configuration.
        /// </summary>
        public CreateOrMigrateLegacyDatabaseToLatestVersion() : base(true) { }

        /// <summary>
        /// The SQLite setup runs before the base call, so the migrations run against the tables
        /// created here.
        /// </summary>
        public override void InitializeDatabase(DataContext context)
        {
            // If sqlite
            if (context.Database.Connection is SQLiteConnection)
            {
	            (context.Database.Connection as SQLiteConnection).Open();
				// If no database is found (includes even an existing file that is empty)
	            if (!File.Exists(((SQLiteConnection) context.Database.Connection).FileName) ||
	                new FileInfo(((SQLiteConnection) context.Database.Connection).FileName).Length == 0)
	            {
		            // Run the entire SQL as the migration initial
					// because EF6 cannot create
		            // a SQLite with foreign key support by itself.
		            context.Database.ExecuteSqlCommand
		            (
			            "CREATE TABLE `MOrderResults` (\r\n\t                    `Id`\tinteger PRIMARY KEY AUTOINCREMENT,\r\n\t                    `OrderNumber`\tnvarchar(64),\r\n\t                    `CreationDateTime`\tdatetime(7),\r\n\t                    `LaboratoryIdent`\tnvarchar(2147483647),\r\n\t                    `LaboratoryName`\tnvarchar(2147483647),\r\n\t                    `MOrder_Id`\tinteger\r\n                    );"
		            );
		            // Column names and sizes follow what EF6 derives from the model. The foreign
		            // keys MOrder_Id, Patient_Id and MOrderResult_Id match the navigation
		            // properties MOrder.Results, MOrder.Patient and MOrderResult.Requests. Sizes
		            // such as nvarchar(9), nvarchar(64) and nvarchar(5) match the MaxLength
		            // attributes, and unlimited strings use nvarchar(2147483647).
		            context.Database.ExecuteSqlCommand
		            (
			            "CREATE TABLE `MOrders` (\r\n\t                    `Id`\tinteger PRIMARY KEY AUTOINCREMENT,\r\n\t                    `Token`\tnvarchar(2147483647),\r\n\t                    `DoctorLanr`\tnvarchar(9),\r\n\t                    `DoctorBsnr`\tnvarchar(9),\r\n\t                    `AccountType`\tint NOT NULL,\r\n\t                    `InsuranceType`\tint NOT NULL,\r\n\t                    `BillingVknr`\tnvarchar(64),\r\n\t                    `ExpiryDate`\tdatetime(7),\r\n\t                    `HealthInsuranceNumber`\tnvarchar(64),\r\n\t                    `HealthInsuranceName`\tnvarchar(64),\r\n\t                    `DmpIdentifier`\tint NOT NULL,\r\n\t                    `ExclusionNumber`\tnvarchar(5),\r\n\t                    `Diagnosis`\tnvarchar(2147483647),\r\n\t                    `Icd10Codes`\tnvarchar(2147483647),\r\n\t                    `AdditionalRequestAvailable`\tbit NOT NULL,\r\n\t                    `Patient_Id`\tinteger\r\n                    );"
		            );
		            context.Database.ExecuteSqlCommand
		            (
			            "CREATE TABLE `MPatients` (\r\n\t                    `Id`\tinteger PRIMARY KEY AUTOINCREMENT,\r\n\t                    `Firstname`\tnvarchar(2147483647),\r\n\t                    `Lastname`\tnvarchar(2147483647),\r\n\t                    `DateOfBirth`\tdatetime(7),\r\n\t                    `Gender`\tint NOT NULL,\r\n\t                    `InsurantNumber`\tnvarchar(2147483647),\r\n\t                    `ExternalPatientId`\tnvarchar(2147483647),\r\n\t                    `City`\tnvarchar(2147483647),\r\n\t                    `Zip`\tnvarchar(2147483647),\r\n\t                    `Street`\tnvarchar(2147483647),\r\n\t                    `PregnancyWeek`\tinteger NOT NULL,\r\n\t                    `PregnancyCycle`\tinteger NOT NULL\r\n                    );"
		            );
		            context.Database.ExecuteSqlCommand
		            (
			            "CREATE TABLE `MRequests` (\r\n\t                    `Id`\tinteger PRIMARY KEY AUTOINCREMENT,\r\n\t                    `TestIdent`\tnvarchar(2147483647),\r\n\t                    `TestLabel`\tnvarchar(2147483647),\r\n\t                    `ExampleMaterialIdent`\tnvarchar(2147483647),\r\n\t                    `ExampleMaterialIndex`\tnvarchar(2147483647),\r\n\t                    `ExampleMaterialLabel`\tnvarchar(2147483647),\r\n\t                    `NormalValueText`\tnvarchar(2147483647),\r\n\t                    `NormalValueLowerLimit`\tnvarchar(2147483647),\r\n\t                    `NormalValueUpperLimit`\tnvarchar(2147483647),\r\n\t                    `InsertDate`\tdatetime(7) NOT NULL,\r\n\t                    `MOrderResult_Id`\tinteger\r\n                    );"
		            );
		            // The three indexes cover the three foreign-key columns created above, one
		            // index per column.
		            context.Database.ExecuteSqlCommand(@"CREATE INDEX IX_MOrderResult_MOrder_Id ON MOrderResults(MOrder_Id)");
		            context.Database.ExecuteSqlCommand(@"CREATE INDEX IX_MOrder_Patient_Id ON MOrders(Patient_Id)");
		            context.Database.ExecuteSqlCommand(@"CREATE INDEX IX_MRequest_MOrderResult_Id ON MRequests(MOrderResult_Id)");
	            }

				(context.Database.Connection as SQLiteConnection).Close();
			}

            // Continue with default migrations
            base.InitializeDatabase(context);
        }
    }
}
