/*
 * Holds the connection settings for one server (name, address, user name, password and
 * workstation) and reports each change to bound listeners through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace fenlaNex.Connect.fenlaNex.BL.Services
{
    public class FenlaNexServerSettings : INotifyPropertyChanged
    {
        private string name;
        private string serverAddress;
        private string username;
        private string password;
        private string workstation;

        public string Name
        {
            get { return name; }
            // Each setter stores the value before raising PropertyChanged under its nameof name,
            // so a handler that reads the property sees the new value; it fires on every
            // assignment, even an unchanged one.
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string ServerAddress
        {
            get { return serverAddress; }
            set
            {
                serverAddress = value;
                OnPropertyChanged(nameof(ServerAddress));
            }
        }

        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                OnPropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public string Workstation
        {
            get { return workstation; }
            set
            {
                workstation = value;
                OnPropertyChanged(nameof(Workstation));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing; being virtual lets a
        /// subclass add work around each notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
