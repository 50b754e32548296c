using System;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.User
{
	/// <summary>
	/// Antwort auf Get-Anfrage, falls User gefunden wurde.
	/// </summary>
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
        /// <summary>
        /// Statuscode der Antwort.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbezeichnung der Antwort.
        /// </summary>
        public string StatusDescription { get; set; }

		/// <summary>
		/// User.
		/// </summary>
		public UserInfo User { get; set; }

		/// <summary>
		/// Stellt die Daten eines Users dar.
		/// </summary>
		public class UserInfo
		{
			/// <summary>
			/// Datenbank-Key.
			/// </summary>
			public int Id { get; set; }

			/// <summary>
			/// Username.
			/// </summary>
			public string Username { get; set; }

			/// <summary>
			/// Passwort.
			/// </summary>
			public string Password { get; set; }

			/// <summary>
			/// Vollständiger Username.
			/// </summary>
			public string Fullname { get; set; }

			/// <summary>
			/// Kontaktdaten.
			/// </summary>
			public ContactInfo Contact { get; set; }

			/// <summary>
			/// Spracheinstellung
			/// </summary>
			public string Language { get; set; }

			/// <summary>
			/// Ist User gesperrt?
			/// </summary>
			public bool IsLocked { get; set; }

			/// <summary>
			/// Hilfetexte im Arbeitsbereich anzeigen.
			/// </summary>
			public bool ShouldShowHelpTexts { get; set; }

			/// <summary>
			/// Letzte Anmeldung.
			/// </summary>
			public DateTime? LastLoginOn { get; set; }

			/// <summary>
			/// Letzter Zugriff auf Webserver.
			/// </summary>
			public DateTime? LastAccessOn { get; set; }

			/// <summary>
			/// Letzte Passwortänderung.
			/// </summary>
			public DateTime? LastPasswordChangeOn { get; set; }

			/// <summary>
			/// Letzte Sperrung.
			/// </summary>
			public DateTime? LastLockedOutOn { get; set; }

			/// <summary>
			/// Ablaufdatum des Passworts
			/// </summary>
			public DateTime? PasswordExpiresOn { get; set; }

			/// <summary>
			/// Erstelldatum des Users
			/// </summary>
			public DateTime CreatedOn { get; set; }

			/// <summary>
			/// E-Mail bei Sperrung erhalten
			/// </summary>
			public bool ReceiveLockoutEmail { get; set; }

			/// <summary>
			/// Grafische Referenzdarstellung anzeigen
			/// </summary>
			public bool DisplayGraphicalResultReference { get; set; }

			/// <summary>
			/// Wird die Zwei-Faktor-Authentifizierung verwendet?
			/// </summary>
			public bool TwoFactorEnabled { get; set; }

			/// <summary>
			/// Base32 Secret für den zweiten Faktor
			/// </summary>
			public string SecondFactorSecret { get; set; }

			/// <summary>
			/// Entbindungstermin in der Ergebnisliste anzeigen
			/// </summary>
			public bool ShowPregnancyInformationInResultList { get; set; }

			/// <summary>
			/// Drucken / Nichtdrucken in der Ergebnisliste anzeigen
			/// </summary>
			public bool ShowPrintStatusInOrderList { get; set; }

            /// <summary>
            /// Wird der Block des Verbraucherwertes im Befund eingeklappt
            /// </summary>
            public bool PathoValueLastResultCollapsed { get; set; }
            
            /// <summary>
            /// Gibt an, ob die benutzerdefinierten Spalte im Suchtab verwendet werden sollen.
            /// </summary>
            public bool UseCustomScreeningList { get; set; }
		}

		/// <summary>
		/// Kontaktinfos des Benutzers.
		/// </summary>
		public class ContactInfo
		{
			/// <summary>
			/// E-Mail-Addresse.
			/// </summary>
			public string Email { get; set; }

			/// <summary>
			/// Telefonnummer.
			/// </summary>
			public string Phone { get; set; }
		}

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// No explicit values are set, so members are numbered by position and Success is 0. A
            /// response whose Status was never set therefore reads as Success. Inserting or
            /// reordering members changes the numbers sent over the wire.
            /// </summary>
            Success,
            /// <summary>
            /// Appending new codes after this member keeps the existing numbers stable.
            /// </summary>
            UserNotFound
        }
    } // class
} // namespace
