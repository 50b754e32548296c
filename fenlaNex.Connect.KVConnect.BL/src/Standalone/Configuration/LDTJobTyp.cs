/*
 * Defines a fixed set of four job kinds, each pairing a display text with a JobTypes value. The
 * private constructor means the four static fields are the only instances, so they act like an
 * enumeration that can be compared by reference. GetByJobType maps a JobTypes value back to its
 * instance, and ToString returns the display text for showing it to users.
 */
using fenlaNex.Connect.KVConnect.BL.Models;
using System;

namespace fenlaNex.Connect.KVConnect.BL.Standalone.Configuration
{
    public class LDTJobTyp
    {
        public static LDTJobTyp LDT_BEFUND_ABRUF = new LDTJobTyp("LDT Befund Abruf", JobTypes.GetLdtBefund);
        public static LDTJobTyp LDT_BEFUND_VERSAND = new LDTJobTyp("LDT Befund Versand", JobTypes.SendLdtBefund);
        public static LDTJobTyp LDT_AUFTRAG_ABRUF = new LDTJobTyp("LDT Auftrag Abruf", JobTypes.GetLdtAuftrag);
        public static LDTJobTyp LDT_AUFTRAG_VERSAND = new LDTJobTyp("LDT Auftrag Versand", JobTypes.SendLdtAuftrag);

        public string DisplayName { get; private set; }

        public JobTypes JobType { get; private set; }

        private LDTJobTyp(string displayName, JobTypes jobType)
        {
            // Prevent creating of other LDTJobTyp instances, simulates some kind of enumeration...
            DisplayName = displayName;
            JobType = jobType;
        }

        public override string ToString()
        {
            // The four instances all have a display text, so the fallback to the type name does
            // not apply to them.
            return !string.IsNullOrEmpty(this.DisplayName) ? this.DisplayName : base.ToString();
        }

        public static LDTJobTyp GetByJobType(JobTypes type)
        {
            switch (type)
            {
                case JobTypes.GetLdtAuftrag:
                    return LDT_AUFTRAG_ABRUF;
                case JobTypes.GetLdtBefund:
                    return LDT_BEFUND_ABRUF;
                case JobTypes.SendLdtAuftrag:
                    return LDT_AUFTRAG_VERSAND;
                case JobTypes.SendLdtBefund:
                    return LDT_BEFUND_VERSAND;
            }

            // Any JobTypes value other than the four LDT kinds throws here.
            throw new ArgumentOutOfRangeException("type", "Job type is not supported.");
        }
    }
}
