/*
 * Serves as the shared base for command-line import plugins: it reads arguments of the form
 * /data=Key=Value, builds an OrderPrepareIbsExtended order from them and passes that order to
 * subscribers of ImportDataReady. Start stores the invoker and marks the plugin running, and
 * Shutdown clears both. Derived classes can check for data arguments with IsDataCommandLineGiven,
 * build the order with CreateOrderPrepareFromCommandLineArguments and publish it through
 * RaiseImportDataReadyEvent. The configuration and menu members of the plugin interface throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.Command.BL.Import
{
	[Export(typeof(IImportPlugin))]
	[Component("command")]
	public abstract class ImportPlugin : IImportPlugin
	{
		#region Const

		/// <summary>
		/// Definition for Command Line "/data=Patient.Lastname=foo"
		/// </summary>
		private const string DataCommandLineArgumentStart = "/data=";

		#endregion // Const

		#region Events

		/// <summary>
		/// Raised by RaiseImportDataReadyEvent; if nothing is subscribed, the raise does nothing.
		/// </summary>
		public event ImportDataReadyEvent? ImportDataReady;

		#endregion // Events

		/// <summary>
		/// Holds a value only between Start and Shutdown, and is null before Start and after
		/// Shutdown.
		/// </summary>
		protected IPluginInvoker? PluginInvoker { get; private set; }

		#region IPlugin

		public string Vendor => "telvenor software solutions GmbH";

		public string Name { get; } = "Kommandozeile";

		public bool IsRunning { get; protected set; }

		/// <summary>
		/// default gives the zero value of PluginCapabilityMask.
		/// </summary>
		public PluginCapabilityMask Capabilities => default;

		#endregion // IPlugin

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
		}

		/// <summary>
		/// Standard dispose pattern, in which derived classes override Dispose(bool) to release
		/// their own resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#region IPluginCommon

		public bool ShowConfigureDialog()
		{
			throw new NotSupportedException();
		}

		public void SetConfiguration(IDictionary<string, string?> configuration)
		{
			throw new NotSupportedException();
		}

		public IDictionary<string, string?> GetConfiguration()
		{
			throw new NotSupportedException();
		}

		public IEnumerable<PluginMenuItem> GetMenuItems()
		{
			throw new NotSupportedException();
		}

		#endregion // IPluginCommon

		public virtual void Start(IPluginInvoker invoker)
		{
			PluginInvoker = invoker;
			IsRunning = true;
		}

		public virtual void Shutdown()
		{
			PluginInvoker = null;
			IsRunning = false;
		}

		public static bool IsDataCommandLineGiven(string[] commandLineArgs)
		{
			// Checks only the "/data=" prefix and ignores case, so "/DATA=x" also counts.
			return (commandLineArgs.Any(cmdLine => cmdLine.StartsWith(DataCommandLineArgumentStart, StringComparison.OrdinalIgnoreCase)));
		}

		protected static string GetCommandLineDataArgumentValue(string[] commandLineArgs, string key)
		{
			// Returns null when the key is absent, and SingleOrDefault throws
			// InvalidOperationException if the key appears more than once.
			return GetCommandLineDataArgumentValues(commandLineArgs, key).SingleOrDefault();
		}

		protected static IEnumerable<string> GetCommandLineDataArgumentValues(string[] commandLineArgs, string key)
		{
			// The trailing "=" makes the key match exactly, so "Order.DiagnosisX" does not match
			// "Order.Diagnosis". For example, the key "Patient.Lastname" builds a 23-character
			// prefix, so "/data=Patient.Lastname=foo" yields "foo".
			string commandLineArgumentToFind = DataCommandLineArgumentStart + key + "=";

			// Uses StartsWith(string), which is culture-sensitive and case-sensitive. The query is
			// deferred and runs only when enumerated.
			return commandLineArgs.Where(commandLineArgument => commandLineArgument.StartsWith(commandLineArgumentToFind))
				.Select(commandLineArgument => commandLineArgument.Substring(commandLineArgumentToFind.Length));
		}

		protected void RaiseImportDataReadyEvent(OrderPrepareIbsExtended data)
		{
			// Wraps the single order in a one-element array and passes an empty string as the
			// second argument.
			ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(new OrderPrepareIbsExtended[] { data }, ""));
		}

		protected static OrderPrepareIbsExtended CreateOrderPrepareFromCommandLineArguments(string[] commandLineArgs)
		{
			// The nested "Patient = { ... }" blocks set properties on objects the constructor
			// already created rather than assigning new ones. Each enum field uses Enum.TryParse,
			// which is case-sensitive and accepts member names or numeric strings. A missing or
			// unparsable value gives the default named after the colon.
			OrderPrepareIbsExtended orderPrepare = new()
			{
				Patient =
				{
					Firstname = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Firstname"),
					Lastname = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Lastname"),
					Gender = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Gender"), out Gender gender) ? gender : Gender.Unknown,
					DateOfBirth = DateZero.Parse(GetCommandLineDataArgumentValue(commandLineArgs, "Patient.DateOfBirth")),

					#region Patient.Address

					Address =
					{
						Street = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Address.Street"),
						Number = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Address.Number"),
						Zip = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Address.Zip"),
						City = GetCommandLineDataArgumentValue(commandLineArgs, "Patient.Address.City"),
					}

					#endregion
				},
				Order =
				{
					FeeRegulations = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Order.FeeRegulation"), out FeeRegulationsCompatibility FeeRegulations) ?
					FeeRegulations : FeeRegulationsCompatibility.EBM,

					#region Insurance

					Insurance =
					{
						AccountType = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.AccountType"), out OrderPrepareAccountType accountType) ?
						accountType : OrderPrepareAccountType.PrivatePatient,
						HealthInsuranceName = GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.Name"),
						HealthInsuranceNumber = GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.Number"),
						InsurantNumber = GetCommandLineDataArgumentValue(commandLineArgs, "Insurant.Number"),
						InsurantId = GetCommandLineDataArgumentValue(commandLineArgs, "Insurant.Id"),
						CostCarrierBillingSection = GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.CostCarrierBillingSection"),
						BillingVKNR = GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.BillingVknr"),
						InsuranceType = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Insurance.InsuranceType"), out OrderPrepareInsuranceType insuranceType) ?
						insuranceType : OrderPrepareInsuranceType.Member
					},

					#endregion

					#region Order

					TreatmentType = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Order.TreatmentType"), out OrderPrepareTreatmentType PrivateOrderType) ?
					PrivateOrderType : OrderPrepareTreatmentType.Curative

					#endregion
				}
			};

			// Order.Diagnosis may be repeated: "/data=Order.Diagnosis=A" followed by
			// "/data=Order.Diagnosis=B" adds "A" and then "B", in argument order.
			foreach (string diagnosis in GetCommandLineDataArgumentValues(commandLineArgs, "Order.Diagnosis"))
			{
				orderPrepare.Order.Diagnosis.Add(diagnosis);
			}

			#region SetValueFromEnum

			// This key starts with "Order.Insurance." while the other insurance fields use keys
			// starting with "Insurance.". A missing or unparsable value gives Unknown.
			orderPrepare.Order.Insurance.PrivateTariff = Enum.TryParse(GetCommandLineDataArgumentValue(commandLineArgs, "Order.Insurance.PrivateTariff"), out OrderPreparePrivateTariffType Private_Tariff) ?
		Private_Tariff : OrderPreparePrivateTariffType.Unknown;

			#endregion

			#region HospitalOrder

			// The hospital fields are plain strings and stay null when their keys are absent.
			orderPrepare.HospitalOrder.PatientNumber = GetCommandLineDataArgumentValue(commandLineArgs, "Order.PatientNumber");
			orderPrepare.HospitalOrder.VisitNumber = GetCommandLineDataArgumentValue(commandLineArgs, "Order.VisitNumber");
			orderPrepare.HospitalOrder.KisIdent = GetCommandLineDataArgumentValue(commandLineArgs, "Order.KisIdent");

			return orderPrepare;
			#endregion
		}
	}
}
