using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Patienteninformationen.
    /// </summary>
    public class OrderPreparePatient
    {
        /// <summary>
        /// Geschlecht.
        /// </summary>
        public Gender Gender { get; set; }
        
        /// <summary>
        /// Namenszusatz.
        /// </summary>
        public string AdditionalName { get; set; }
        
        /// <summary>
        /// Adelstitel.
        /// </summary>
        public string PreWord { get; set; }
        
        /// <summary>
        /// Titel.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Vorname.
        /// </summary>
        public string Firstname { get; set; }
        
        /// <summary>
        /// Nachname.
        /// </summary>
        public string Lastname { get; set; }
        
        /// <summary>
        /// Geburtsdatum des Patienten.
        /// </summary>
        public DateZero DateOfBirth { get; set; }

        /// <summary>
        /// Eindeutige Patientenkennung beim Einsender.
        /// </summary>
        public string ExternalPatientId { get; set; }

        /// <summary>
        /// Wird der Patient im Rahmen einer Hausarztzentrierten Versorgung
        /// (HZV) behandelt?
        /// </summary>
        public bool IsHzvPatient { get; set; }

        /// <summary>
        /// Adresse des Patientenhauptwohnsitzes.
        /// </summary>
        public OrderPreparePatientAddress Address { get; set; }
        
        /// <summary>
        /// Postfachadresse des Patienten.
        /// </summary>
        public OrderPreparePatientPostBox PostBox { get; set; }
        
        /// <summary>
        /// Initialisiert die Datenstruktur.
        /// </summary>
        public OrderPreparePatient()
        {
            // Address and PostBox start as empty objects, never null, so fields can be set
            // directly on a freshly built patient.
            Address = new OrderPreparePatientAddress();
            // An empty post box object carries all fields null; code reading it cannot tell a
            // missing post box by a null reference alone.
            PostBox = new OrderPreparePatientPostBox();
        }
    }
}
