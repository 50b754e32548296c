/*
 * Encodes a field's source and identifier in one integer, Code, plus an occurrence Index. Ordinary
 * fields use Code = source + id, and that code is split again by rounding it down to a multiple of
 * 1000. E-card fields sit at or above 0x400000: composite MRZ, face, fingerprint, iris and
 * signature have fixed codes, and a window starting at BaseDg holds data groups and authentication
 * results. The explicit conversions move between that window and ECardHandling files and
 * authentication processes, and ToString builds a readable name from the decoded parts.
 */
using System;

using Pr22.Exceptions;

namespace Pr22.Processing
{
    public struct FieldReference
    {
        const int FBaseEcard = 0x400000;
        const int FBaseCompMrz = 0x410000;
        const int FBaseFace = 0x420000;
        const int FBaseFinger = 0x430000;
        const int FBaseIris = 0x440000;
        const int FBaseSign = 0x450000;
        /// <summary>
        /// BaseDg is 0x400000 + 500 = 4194804. Data groups take the next 50 codes, and
        /// authentication processes, from BaseAuth = 4194854, take the 50 after those.
        /// </summary>
        const int BaseDg = FBaseEcard + 500;
        const int BaseAuth = BaseDg + 50;

        public int Code;
        public int Index;
        public FieldReference(FieldSource source, FieldId id)
        {
            Index = 0;
            // For e-card sources, the special ids get their fixed base codes, and ids already
            // inside the 100-code window from BaseDg are stored unchanged; everything else falls
            // through to the general rules.
            if (source == FieldSource.ECard)
            {
                switch (id)
                {
                    case FieldId.CompositeMrz:
                        Code = FBaseCompMrz;
                        return;
                    case FieldId.Face:
                        Code = FBaseFace;
                        return;
                    case FieldId.Fingerprint:
                        Code = FBaseFinger;
                        return;
                    case FieldId.Iris:
                        Code = FBaseIris;
                        return;
                    case FieldId.Signature:
                        Code = FBaseSign;
                        return;
                }
                if ((int)id >= BaseDg && (int)id < BaseDg + 100)
                {
                    Code = (int)id;
                    return;
                }
            }
            // These four ids keep their own value as Code, whatever the source.
            switch (id)
            {
                case FieldId.CompositeVizAuth:
                case FieldId.B900:
                case FieldId.DullCheck:
                case FieldId.SecurityFibres:
                    Code = (int)id;
                    return;
            }
            // General case: a source value of 2000 with id 5, for example, gives Code 2005.
            Code = (int)source + (int)id;
        }

        public FieldSource Source
        {
            get
            {
                // Below the e-card range, the source is Code rounded down to thousands, so 2005
                // gives 2000.
                if (Code < FBaseEcard)
                    return (FieldSource)((Code / 1000) * 1000);
                else
                    return FieldSource.ECard;
            }
        }
        public FieldId Id
        {
            get
            {
                // Codes above the e-card base resolve to the fixed biometric ids or, inside the
                // data-group window, to the code itself; any other code drops through to the
                // general decoding.
                if (Code > FBaseEcard)
                {
                    switch (Code)
                    {
                        case FBaseCompMrz:
                            return FieldId.CompositeMrz;
                        case FBaseFace:
                            return FieldId.Face;
                        case FBaseFinger:
                            return FieldId.Fingerprint;
                        case FBaseIris:
                            return FieldId.Iris;
                        case FBaseSign:
                            return FieldId.Signature;
                    }

                    if (Code >= BaseDg &&
                        Code <  BaseDg + 100)
                        return (FieldId) Code;
                }
                switch (Code)
                {
                    case (int) FieldId.B900:
                        return FieldId.B900;
                    case (int) FieldId.CompositeVizAuth:
                        return FieldId.CompositeVizAuth;
                    case (int) FieldId.DullCheck:
                        return FieldId.DullCheck;
                    case (int) FieldId.SecurityFibres:
                        return FieldId.SecurityFibres;
                    default:
                        // Otherwise Id is what remains after removing the source: 2005 - 2000
                        // gives 5.
                        return (FieldId)((Code - (int)Source) % 1000);
                }
            }
        }

        public override string ToString()
        {
            return ToString("");
        }

        public string ToString(string insert)
        {
            // Index appears in parentheses only when it is positive, as in "(2)"; insert is placed
            // between the source name and the id name.
            string index = (Index > 0) ? "(" + Index.ToString() + ")" : "";
            string id = Id.ToString();
            // Undefined ids in the 500s are named Authenticity plus the offset, so 512 becomes
            // Authenticity12, and undefined ids below 100 get a Composite prefix.
            if (!Enum.IsDefined(typeof(FieldId), Id))
            {
                if ((int)Id / 100 == 5)
                    id = FieldId.Authenticity.ToString() + ((int) Id - 500);
                if((int)Id / 100 == 0)
                    id = "Composite" + Id;
            }
            return Source + insert + id + index;
        }

        // conversions
        public static explicit operator FieldReference(ECardHandling.File f)
        {
            // Only data-group ids 0 to 49 are accepted; Id 2, for example, becomes Code BaseDg + 2
            // = 4194806.
            if (f.Id < 0 || f.Id >= 50)
                throw new DataOutOfRange("[pr22] No data group!");
            return new FieldReference(FieldSource.ECard, (FieldId)(BaseDg + f.Id));
        }
        public static explicit operator ECardHandling.File(FieldReference r)
        {
            // Any code outside BaseDg to BaseDg + 49 throws, authentication codes included.
            int id = r.Code - BaseDg;
            if (id < 0 || id >= 50)
                throw new DataOutOfRange("[pr22] No file!");
            return ECardHandling.File.DG(id);
        }

        public static explicit operator FieldReference(ECardHandling.AuthProcess p)
        {
            // There is no range check here; process values 0 to 49 land inside the window that the
            // constructor keeps unchanged.
            return new FieldReference(FieldSource.ECard, (FieldId)(BaseAuth + (int)p));
        }
        public static explicit operator ECardHandling.AuthProcess(FieldReference r)
        {
            // Subtracting BaseDg + 50 is the same as subtracting BaseAuth, so only the 50 codes
            // after the data groups convert.
            int id = r.Code - BaseDg - 50;
            if (id < 0 || id >= 50)
                throw new DataOutOfRange("[pr22] No auth!");
            return (ECardHandling.AuthProcess)id;
        }
    }
}
