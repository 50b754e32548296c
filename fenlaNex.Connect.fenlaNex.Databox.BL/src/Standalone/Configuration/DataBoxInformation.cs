using System.ComponentModel;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration
{
	/// <summary>
	/// Bindable id, name and settings of one data box. Unlike DataBoxSetting, every setter raises
	/// PropertyChanged even when the value is unchanged.
	/// </summary>
	public class DataBoxInformation : INotifyPropertyChanged
	{
		private int id;
		private string name;
		private DataBoxSetting settings;

		/// <summary>
		/// Gets or sets a value that identifies the data box.
		/// </summary>
		public int Id
		{
			get { return id; }
			set
			{
				id = value;
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Gets or sets the name of the data box.
		/// </summary>
		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		public DataBoxSetting Settings
		{
			get { return settings; }
			set
			{
				settings = value;
				OnPropertyChanged(nameof(Settings));
			}
		}

		#region INotify Logic

		public event PropertyChangedEventHandler PropertyChanged;

		public override string ToString()
		{
			// Returns Name as it is, which may be null.
			return Name;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
