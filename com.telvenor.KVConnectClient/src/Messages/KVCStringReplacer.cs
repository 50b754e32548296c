/*
 * Fills placeholders in template text with values taken from one message. The constructor copies
 * the message's application name, sender, recipient and, for SoldaVia deliveries, the number of
 * Muster entries. Replace then substitutes those values into any string passed to it. The values
 * are copied once, so later changes to the message do not reach a replacer that already exists.
 */
using System;
using com.telvenor.KVConnectClient.Messages.SoldaVia;

namespace com.telvenor.KVConnectClient.Messages
{
    public class KVCStringReplacer
    {
        private string Anwendung;
        private string Absender;
        private string Empfaenger;
        private int PdfCount = 0;

        public KVCStringReplacer(Message msg)
        {
            Anwendung = msg.Anwendung;

            // When From is null or empty, Absender stays null, and Replace then leaves
            // "#Absender#" untouched.
            if(!String.IsNullOrEmpty(msg.From))
            {
                Absender = msg.From;
            }


            if (!String.IsNullOrEmpty(msg.To))
            {
                Empfaenger = msg.To;
            }

            if(msg is SoldaViaLieferung)
            {
                // For SoldaVia deliveries this is the number of Muster entries; for all other
                // messages it stays 0.
                PdfCount = ( (SoldaViaLieferung)msg).Muster.Count;
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise each placeholder is replaced only
        /// when its value is non-empty, so "An &lt;EMPFAENGER&gt;" stays literal if To was empty.
        /// </summary>
        public string Replace(string replaceString)
        {
            if (String.IsNullOrEmpty(replaceString))
            {
                return replaceString;
            }
            else
            {
                string outString = replaceString;

                if (!String.IsNullOrEmpty(Anwendung))
                {
                    outString = outString.Replace("<ANWENDUNG>", Anwendung);
                }

                if (!String.IsNullOrEmpty(Empfaenger))
                {
                    outString = outString.Replace("<EMPFAENGER>", Empfaenger);
                }

                if (!String.IsNullOrEmpty(Absender))
                {
                    // This placeholder uses the #...# form, unlike the angle-bracket ones above.
                    // The match is exact and case-sensitive.
                    outString = outString.Replace("#Absender#", Absender);
                }

                // Always replaced, so "#COUNT_PDF#" becomes "0" for messages that are not SoldaVia
                // deliveries.
                outString = outString.Replace("#COUNT_PDF#", Convert.ToString(PdfCount));
               
                return outString;
            }
        }
    }
}
