/*
 * Holds one user's connection settings (system, user name, password, key store, PIN, inbox and
 * outbox paths, check interval and job list) as observable properties. Every setter stores the new
 * value and then raises PropertyChanged with the property's name, so listeners such as data
 * bindings see each change. There is no validation and no equality check, so assigning an
 * unchanged value still raises the event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace fenlaNex.Connect.KVConnect.BL.Standalone.Configuration
{
    public class KVCUserConfig : INotifyPropertyChanged
    {
        private string kvcsystem;
        public string KVCSystem
        {
            get { return kvcsystem; }
            set
            {
                // Stores the value, then raises the event unconditionally; the other setters
                // follow the same order, so handlers read the new value.
                kvcsystem = value;
                OnPropertyChanged(nameof(KVCSystem));

            }
        }

        private string username;
        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                OnPropertyChanged(nameof(Username));

            }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged(nameof(Password));

            }
        }

        private string keystore;
        public string KeyStore
        {
            get { return keystore; }
            set
            {
                keystore = value;
                OnPropertyChanged(nameof(KeyStore));

            }
        }

        private string pin;
        public string Pin
        {
            get { return pin; }
            set
            {
                pin = value;
                OnPropertyChanged(nameof(Pin));

            }
        }

        private string outboxpath;
        public string OutboxPath
        {
            get { return outboxpath; }
            set
            {
                outboxpath = value;
                OnPropertyChanged(nameof(OutboxPath));

            }
        }


        private string inboxpath;
        public string InboxPath
        {
            get { return inboxpath; }
            set
            {
                inboxpath = value;
                OnPropertyChanged(nameof(InboxPath));

            }
        }



        /// <summary>
        /// Defaults to 15 when never assigned; the setter accepts any int, including zero or
        /// negatives.
        /// </summary>
        private int minutesMessageCheck = 15;
        public int MinutesMessageCheck
        {
            get { return minutesMessageCheck; }
            set
            {
                minutesMessageCheck = value;
                OnPropertyChanged(nameof(MinutesMessageCheck));

            }
        }



        /// <summary>
        /// Starts as an empty array rather than null, so reading Jobs before assignment yields zero
        /// jobs unless null is set explicitly.
        /// </summary>
        private JobConfig[] jobs = new JobConfig[] { };
        public JobConfig[] Jobs
        {
            get { return jobs; }
            set
            {
                // Only replacing the whole array raises the event; changing elements inside the
                // existing array notifies nobody.
                jobs = value;
                OnPropertyChanged(nameof(Jobs));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shows the user name, falling back to the default type-name text when Username is null.
        /// </summary>
        public override string ToString() => Username ?? base.ToString();

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
