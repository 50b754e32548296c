/*
 * Holds the description of one eArztbrief: sender, recipient, the names of its PDF, CDA, optional
 * LDT and TXT files and attachments, and display and signing state. The constructor requires a
 * non-empty sender, recipient, PDF name and CDA name. The IsValid extension then checks that every
 * named file exists in a given folder of unsigned files.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace fenlaNex.Connect.EArzt.BL.Standalone.Process
{
    /// <summary>
    /// EArztBrief
    /// </summary>
    public class EArztBrief
    {
        public string TriggerFileName { get; set; }
        public string HumanReadableDescription { get; set; }
        public string Sender { get; set; }
        public string Recipient { get; set; }
        public string PdfFileName { get; set; }
        public string CdaFileName { get; set; }
        public string LdtFileName { get; set; }
        public string TxtFileName { get; set; }
        public string Guid { get; set; }
        public string Title { get; set; }
        public string BodyText { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so IsValid can loop over it even when no
        /// attachments were set.
        /// </summary>
        public List<string> AttachmentFileNames { get; set; } = new List<string>();
        public bool IsSigned { get; set; } = false;

        /// <summary>
        /// Each of the four required strings is checked in parameter order. A null value throws
        /// ArgumentNullException and an empty one throws ArgumentException, so the first bad
        /// argument decides which exception is thrown.
        /// </summary>
        public EArztBrief(string sender, string recipient, string pdfFileName, string cdaFileName)
        {
            if (sender is null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (sender.Length == 0)
            {
                throw new ArgumentException(nameof(sender));
            }

            if (recipient is null)
            {
                throw new ArgumentNullException(nameof(recipient));
            }

            if (recipient.Length == 0)
            {
                throw new ArgumentException(nameof(recipient));
            }

            if (pdfFileName is null)
            {
                throw new ArgumentNullException(nameof(pdfFileName));
            }

            if (pdfFileName.Length == 0)
            {
                throw new ArgumentException(nameof(pdfFileName));
            }

            if (cdaFileName is null)
            {
                throw new ArgumentNullException(nameof(cdaFileName));
            }

            if (cdaFileName.Length == 0)
            {
                throw new ArgumentException(nameof(cdaFileName));
            }

            Sender = sender;
            Recipient = recipient;
            PdfFileName = pdfFileName;
            CdaFileName = cdaFileName;
        }

        /// <summary>
        /// Prefers the human-readable description and falls back to the PDF name. For example, no
        /// description, PdfFileName "a.pdf" and IsSigned true give "a.pdf (signiert)".
        /// </summary>
        public override string ToString()
        {
            var fileid = !String.IsNullOrEmpty(HumanReadableDescription) ? HumanReadableDescription : PdfFileName;
            var signed = IsSigned ? " (signiert)" : String.Empty;

            return $"{fileid}{signed}";
        }
    }

    public static class EArztBriefExtensions
    {
        /// <summary>
        /// Returns false for a null or empty folder. Otherwise the PDF and CDA files must exist
        /// there, LDT and TXT only when their names are set, and every attachment as well; an empty
        /// attachment list adds no condition. Once one check fails, &amp;&amp; skips the remaining
        /// File.Exists calls.
        /// </summary>
        public static bool IsValid(this EArztBrief eArztBrief, string unsignedFilesPath)
        {
            if (string.IsNullOrEmpty(unsignedFilesPath))
                return false;

            var valid = File.Exists(Path.Combine(unsignedFilesPath, eArztBrief.PdfFileName))
                        && File.Exists(Path.Combine(unsignedFilesPath, eArztBrief.CdaFileName));
            if (!String.IsNullOrEmpty(eArztBrief.LdtFileName))
            {
                valid = valid && File.Exists(Path.Combine(unsignedFilesPath, eArztBrief.LdtFileName));
            }

            if (!String.IsNullOrEmpty(eArztBrief.TxtFileName))
            {
                valid = valid && File.Exists(Path.Combine(unsignedFilesPath, eArztBrief.TxtFileName));
            }

            foreach (var afn in eArztBrief.AttachmentFileNames)
            {
                valid = valid && File.Exists(Path.Combine(unsignedFilesPath, afn));
            }

            return valid;
        }
    }
}
