/*
 * Holds the connection settings of one server entry (name, address, username, password and
 * workstation) as bindable properties. Each setter stores the value and then raises
 * PropertyChanged with that property's name, even when the value did not change, so a bound view
 * refreshes on every assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace fenlaNex.Connect.ValraRo.BL.Configuration
{
    public class FenlaNexServer : INotifyPropertyChanged
    {
        private string name;
        private string serverAddress;
        private string username;
        private string password;
        private string workstation;

        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }

        public string ServerAddress
        {
            get { return serverAddress; }
            set { serverAddress = value; OnPropertyChanged(nameof(ServerAddress)); }
        }

        public string Username
        {
            get { return username; }
            set { username = value; OnPropertyChanged(nameof(Username)); }
        }

        public string Password
        {
            get { return password; }
            set { password = value; OnPropertyChanged(nameof(Password)); }
        }

        public string Workstation
        {
            get { return workstation; }
            set { workstation = value; OnPropertyChanged(nameof(Workstation)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can react to every change. The null-conditional call does nothing
        /// while no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
