/*
 * Holds one account entry as mapped by RestSharp's XML deserializer. The class binds to an
 * "account" element, UId is read from its "uid" attribute, and the other attributed properties map
 * to the named elements. Properties without an attribute are left to the deserializer's default
 * name matching.
 */
using System;
using RestSharp.Deserializers;

namespace com.telvenor.KVConnectClient
{
    [DeserializeAs(Name = "account", Content = true)]
    public class AccountInfo
    {
        [DeserializeAs(Attribute = true, Name = "uid")]
        public string UId { get; set; }
        
        [DeserializeAs(Name = "email")]        
        public string MailAddress { get; set;}

        [DeserializeAs(Name = "passwordChangeNeeded")]
        public bool PasswordChangeNeeded { get; set; }
        
        /// <summary>
        /// Nullable, so the value can stay null when no last-change date is supplied.
        /// </summary>
        [DeserializeAs(Name = "passwordLastChange")]
        public DateTime? PasswordLastChange { get; set; }
        
        public string Mandant { get; set; }

        public string Nachname { get; set; }

        public string Vorname { get; set; }

        public string Titel { get; set; }

        public string Fachgruppe { get; set; }

        public string Arzt { get; set; }

        public string Company { get; set; }

        public string Strasse { get; set; }

        public string Hausnummer { get; set; }

        public string Plz { get; set; }

        public string Stadt { get; set; }
    }
}
