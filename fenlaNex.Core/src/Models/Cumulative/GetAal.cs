/*
 * Data model for a cumulative result sheet, filled in and read by code elsewhere. A CumulativeData
 * holds one Patient, an optional logo as raw bytes, and a list of Bereich sections. Each Bereich
 * has up to five BefundInformation column headers (date and barcode) and a list of Anforderung
 * rows. Each row's Befund1_* to Befund5_* fields line up by number with Befund1 to Befund5 of the
 * Bereich that holds it. ZeilenTyp marks where a row sits within a group. The constructors create
 * the lists empty; every other member stays null or default until assigned.
 */
namespace fenlaNex.Core.Models.Cumulative
{
    using System;
    using System.Collections.Generic;

    public class CumulativeData
    {
        public Patient Patient { get; set; }

        public byte[] Systemlogo { get; set; }
        public List<Bereich> Bereiche { get; set; }

        /// <summary>
        /// Bereiche starts as an empty list, so sections can be added without a null check; Patient
        /// and Systemlogo stay null until set.
        /// </summary>
        public CumulativeData()
        {
            this.Bereiche = new List<Bereich>();
        }
    }

    public class Bereich
    {
        public string Name { get; set; }

        /// <summary>
        /// Header for the first result column; each row's Befund1_Wert, Befund1_Pathokennung,
        /// Befund1_Referenzbereich and Befund1_Einheit belong under it, and the same pattern holds
        /// for columns 2 to 5.
        /// </summary>
        public BefundInformation Befund1 { get; set; }

        public BefundInformation Befund2 { get; set; }

        public BefundInformation Befund3 { get; set; }

        public BefundInformation Befund4 { get; set; }

        public BefundInformation Befund5 { get; set; }

        public List<Anforderung> Anforderungen { get; set; }

        /// <summary>
        /// Name defaults to null, and the list of rows starts empty; all five Befund headers stay
        /// null until assigned, so readers must allow for missing columns.
        /// </summary>
        public Bereich(string name = null)
        {
            this.Name = name;
            this.Anforderungen = new List<Anforderung>();
        }
    }

    public class BefundInformation
    {
        public DateTime? Datum { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// Both arguments are optional, so new BefundInformation() gives a header with a null date
        /// and a null barcode.
        /// </summary>
        public BefundInformation(DateTime? datum = null, string barcode = null)
        {
            this.Datum = datum;
            this.Barcode = barcode;
        }
    }

    /// <summary>
    /// Values run 0 to 2, and an Anforderung whose type is never set reads as KeinMitglied (0).
    /// </summary>
    public enum ZeilenTyp
    {
        /// <summary>
        /// Kein Mitglied einer Gruppe, also zwischen den Gruppenebenen und daher ohne Gruppenkennung.
        /// </summary>
        KeinMitglied = 0,
        /// <summary>
        /// Mitglied einer Gruppe, weist immer einen Gruppenkennung auf.
        /// </summary>
        MitgliedDerGruppe = 1,
        /// <summary>
        /// Letztes Mitglied einer Gruppe, weist immer einen Gruppenkennung auf.
        /// </summary>
        EndeDerGruppe = 2
    }

    public class Anforderung
    {
        /// <summary>
        /// Nothing in this class checks Gruppe against ZeilenTyp; a row can carry any combination
        /// of the two.
        /// </summary>
        public string Gruppe { get; set; }

        public ZeilenTyp ZeilenTyp { get; set; }

        public string Untersuchung { get; set; }

        public string RequestIdent { get; set; }

        public string TestIdent { get; set; }

        /// <summary>
        /// Result values and their flags, ranges and units are kept as plain strings; nothing here
        /// parses or validates them.
        /// </summary>
        public string Befund1_Wert { get; set; }

        public string Befund1_Pathokennung { get; set; }

        public string Befund1_Referenzbereich { get; set; }

        public string Befund1_Einheit { get; set; }

        public string Befund2_Wert { get; set; }

        public string Befund2_Pathokennung { get; set; }

        public string Befund2_Referenzbereich { get; set; }

        public string Befund2_Einheit { get; set; }

        public string Befund3_Wert { get; set; }

        public string Befund3_Pathokennung { get; set; }

        public string Befund3_Referenzbereich { get; set; }

        public string Befund3_Einheit { get; set; }

        public string Befund4_Wert { get; set; }

        public string Befund4_Pathokennung { get; set; }

        public string Befund4_Referenzbereich { get; set; }

        public string Befund4_Einheit { get; set; }

        public string Befund5_Wert { get; set; }

        public string Befund5_Pathokennung { get; set; }

        public string Befund5_Referenzbereich { get; set; }

        public string Befund5_Einheit { get; set; }
    }

    public class Patient
    {
        #region Properties
        public string Titel { get; set; }

        public string Zusatzname { get; set; }

        public string Vorsatzwort { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        public string ExterneId { get; set; }

        /// <summary>
        /// The typed birth date and the string S_Geburtsdatum are separate properties; nothing in
        /// this class keeps them consistent.
        /// </summary>
        public DateTime? Geburtsdatum { get; set; }

        /// <summary>
        /// Uses the Gender enum from Api.V2.Common; if never set, it holds that enum's zero value.
        /// </summary>
        public Api.V2.Common.Gender Geschlecht { get; set; }

        public string Strasse { get; set; }

        public string Hausnummer { get; set; }

        public string Postleitzahl { get; set; }

        public string Stadt { get; set; }

        public string Laendercode { get; set; }

        public string S_Geburtsdatum { get; set; }
        #endregion
    }
}
