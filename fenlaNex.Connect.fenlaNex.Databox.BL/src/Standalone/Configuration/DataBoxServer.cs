using System.Collections.Generic;
using System.ComponentModel;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration
{
	/// <summary>
	/// Connection data for one server, plus default and per-box settings. Setters raise
	/// PropertyChanged on every assignment.
	/// </summary>
	public class DataBoxServer : INotifyPropertyChanged
	{
		private string name;
		private string serverAddress;
		private string username;
		private string password;
		private string workstation;

		/// <summary>
		/// Gets or sets a name that identifies a server. The name does not need to conform to any format or requirements.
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

		/// <summary>
		/// Gets or sets the address of the server.
		/// </summary>
		public string ServerAddress
		{
			get { return serverAddress; }
			set
			{
				serverAddress = value;
				OnPropertyChanged(nameof(ServerAddress));
			}
		}

		/// <summary>
		/// Gets or sets the username for accessing the remote server.
		/// </summary>
		public string Username
		{
			get { return username; }
			set
			{
				username = value;
				OnPropertyChanged(nameof(Username));
			}
		}

		/// <summary>
		/// Gets or sets the password for accessing the remote server.
		/// </summary>
		public string Password
		{
			get { return password; }
			set
			{
				password = value;
				OnPropertyChanged(nameof(Password));
			}
		}
		
		/// <summary>
		/// Gets or sets the workstation identifier for the user on the remote server.
		/// </summary>
		public string Workstation
		{
			get { return workstation; }
			set
			{
				workstation = value;
				OnPropertyChanged(nameof(Workstation));
			}
		}

		public DataBoxSetting DefaultDataBoxSetting { get; set; } = new DataBoxSetting();

		/// <summary>
		/// Neither this property nor DefaultDataBoxSetting raises PropertyChanged when replaced.
		/// Keys are compared with the default, case-sensitive string comparer.
		/// </summary>
		public Dictionary<string, DataBoxSetting> SettingsPerDataBox { get; set; } = new Dictionary<string, DataBoxSetting>();

		/// <summary>
		/// False when DefaultDataBoxSetting is null or inactive. Per-box settings are not
		/// consulted.
		/// </summary>
		public bool DataBoxEnabled => DefaultDataBoxSetting?.Active ?? false;

		#region INotify Logic

		public event PropertyChangedEventHandler PropertyChanged;

		public override string ToString()
		{
			// Falls back from Name to ServerAddress, and then to the type name.
			return Name ?? ServerAddress?.ToString() ?? base.ToString();
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
