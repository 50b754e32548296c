/*
 * Holds one set of data box retrieval options as bindable properties, used as a server default and
 * per data box. Each setter stores the new value and raises PropertyChanged only when it differs
 * from the current one, so assigning the same value again notifies no listener. IsValid then
 * checks whether the combination of options can be used.
 */
using System.ComponentModel;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration
{
	public class DataBoxSetting : INotifyPropertyChanged
	{
		private bool active;
		private bool overwriteGlobalSettings;
		private string destinationPath;
		private DataBoxFileMode fileMode;
		private string forcedFileExtension = "";
		private bool emptyDirectoryBeforeRetrieval;
		private bool combineLdt8201AndLdt8203;
		private bool combineLdt8202;
		private DataBoxSpecialTreatment specialTreatment;
		private string specialTreatmentForcedFileName;
		/// <summary>
		/// Archiving starts off with a period of zero, which IsValid rejects once archiving is
		/// enabled on an active, overriding setting.
		/// </summary>
		private bool archivingEnabled = false;
		private int archivingPeriod = 0;
		private string archivingPath;

		/// <summary>
		/// Gets or sets a value indicating whether the data box retrieval is enabled.
		/// </summary>
		public bool Active
		{
			get { return active; }
			set
			{
				if (active != value)
				{
					active = value;
					OnPropertyChanged(nameof(Active));
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the settings for the data box should be overwritten by the specific <see cref="DataBoxInformation.Settings"/> of the <see cref="DataBoxInformation"/>.
		/// </summary>
		public bool OverwriteGlobalSettings
		{
			get { return overwriteGlobalSettings; }
			set
			{
				if (overwriteGlobalSettings != value)
				{
					overwriteGlobalSettings = value;
					OnPropertyChanged(nameof(OverwriteGlobalSettings));
				}
			}
		}

		/// <summary>
		/// Gets or sets the path to which the messages should be saved. 
		/// </summary>
		public string DestinationPath
		{
			get { return destinationPath; }
			set
			{
				// Strings compare by content here, so assigning an equal but separate string
				// raises no event, while null and any string count as different.
				if (destinationPath != value)
				{
					destinationPath = value;
					OnPropertyChanged(nameof(DestinationPath));
				}
			}
		}

		public DataBoxFileMode FileMode
		{
			get { return fileMode; }
			set
			{
				if (fileMode != value)
				{
					fileMode = value;
					OnPropertyChanged(nameof(FileMode));
				}
			}
		}

		public string ForcedFileExtension
		{
			get { return forcedFileExtension; }
			set
			{
				if (forcedFileExtension != value)
				{
					forcedFileExtension = value;
					OnPropertyChanged(nameof(ForcedFileExtension));
				}
			}
		}

		public bool EmptyDirectoryBeforeRetrieval
		{
			get { return emptyDirectoryBeforeRetrieval; }
			set
			{
				if (emptyDirectoryBeforeRetrieval != value)
				{
					emptyDirectoryBeforeRetrieval = value;
					OnPropertyChanged(nameof(EmptyDirectoryBeforeRetrieval));
				}
			}
		}

		public bool CombineLdt8201AndLdt8203
		{
			get { return combineLdt8201AndLdt8203; }
			set
			{
				if (combineLdt8201AndLdt8203 != value)
				{
					combineLdt8201AndLdt8203 = value;
					OnPropertyChanged(nameof(CombineLdt8201AndLdt8203));
				}
			}
		}

		public bool CombineLdt8202
		{
			get { return combineLdt8202; }
			set
			{
				if (combineLdt8202 != value)
				{
					combineLdt8202 = value;
					OnPropertyChanged(nameof(CombineLdt8202));
				}
			}
		}

		public DataBoxSpecialTreatment SpecialTreatment
		{
			get => specialTreatment;
			set
			{
				if (specialTreatment != value)
				{
					specialTreatment = value;
					OnPropertyChanged(nameof(SpecialTreatment));
				}
			}
		}

		public string SpecialTreatmentForcedFileName
		{
			get => specialTreatmentForcedFileName;
			set
			{
				if (specialTreatmentForcedFileName != value)
				{
					specialTreatmentForcedFileName = value;
					OnPropertyChanged(nameof(SpecialTreatmentForcedFileName));
				}
			}
		}

		public bool ArchivingEnabled
		{
			get => archivingEnabled;
			set
			{
				if (archivingEnabled != value)
				{
					archivingEnabled = value;
					OnPropertyChanged(nameof(ArchivingEnabled));
				}
			}
		}

		public int ArchivingPeriod
		{
			get => archivingPeriod;
			set
			{
				if (archivingPeriod != value)
				{
					archivingPeriod = value;
					OnPropertyChanged(nameof(ArchivingPeriod));
				}
			}
		}

		public string ArchivingPath
		{
			get => archivingPath;
			set
			{
				if (archivingPath != value)
				{
					archivingPath = value;
					OnPropertyChanged(nameof(ArchivingPath));
				}
			}
		}

		#region INotify Logic

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Returns true without looking at any other option when the setting is inactive or doesn't
		/// override the global settings. Only an active, overriding setting must name a
		/// destination, a forced file name under Medistar treatment, and both a positive period and
		/// a path when archiving is on. Example: Active and OverwriteGlobalSettings true,
		/// DestinationPath set, ArchivingEnabled true and ArchivingPeriod 0 give false at the
		/// period check, before ArchivingPath is looked at.
		/// </summary>
		public bool IsValid()
		{
			if (!Active)
			{
				return true;
			}

			if (!OverwriteGlobalSettings)
			{
				return true;
			}

			// Blank counts as missing: null, empty and whitespace-only paths all fail.
			if (string.IsNullOrWhiteSpace(DestinationPath))
			{
				return false;
			}

			// Only Medistar treatment needs the forced file name; other treatments pass whatever
			// it holds.
			if (SpecialTreatment == DataBoxSpecialTreatment.Medistar && string.IsNullOrWhiteSpace(SpecialTreatmentForcedFileName))
			{
				return false;
			}
			
			// Zero and negative periods both fail.
			if (ArchivingEnabled && !(ArchivingPeriod > 0))
			{
				return false;
			}
			
			if (ArchivingEnabled && string.IsNullOrWhiteSpace(ArchivingPath))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// No event is raised when nothing is subscribed.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
