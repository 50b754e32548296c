/*
 * Represents one field of a processed document, held as a variant node together with the variant
 * of its parent document. Its getters read the raw, formatted or standardized text, the status,
 * the detailed checks and the bounding frame as children with fixed member IDs. GetImage instead
 * asks the module for the field's image, using the field code, the index and the parent document.
 * The constructor takes a reference on both variants, and Dispose gives both back once.
 */
using System;
using System.Collections.Generic;
using Pr22.Exceptions;
using Pr22.Imaging;
using Pr22.Prins;
using Pr22.Util;

namespace Pr22.Processing
{
    public class Field : IDisposable
    {
        /// <summary>
        /// Member IDs of the field node's children, each read through GetChild(id, 0).
        /// </summary>
        private const int FLD_RAW = -805306365;
        private const int FLD_STATUS = -805306364;
        private const int FLD_BOUND = -805306362;
        private const int FLD_FORMATTED = -805306359;
        private const int FLD_STANDARDIZED = -805306358;
        private const int FLD_STATUS_DETAIL = -805306355;

        private readonly Prins.gxModule ApiHandle;
        private readonly Variant Parent;
        private readonly Variant Variant;
        public readonly FieldReference FieldRef;

        internal Field(Prins.gxModule handle, Variant variant, FieldReference id, Variant parent)
        {
            ApiHandle = handle;
            // Ref() is called on both variants so that the two Leave calls in Dispose balance
            // them.
            Variant = variant.Ref();
            FieldRef = id;
            Parent = parent.Ref();
        }

        #region Cleanup

        bool Disposed = false;
        public void Dispose()
        {
            // The lock and the flag ensure the two references are given back only once.
            lock (this)
            {
                if (!Disposed)
                {
                    // relieve our reference to variant and parent...
                    Variant.Leave();
                    Parent.Leave();
                    Disposed = true;
                    System.GC.SuppressFinalize(this);
                }
            }
        }

        ~Field()
        {
        }

        #endregion

        public string GetRawStringValue()
        {
            // Throws EntryNotFound when the field has no raw value; GetBasicStringValue and
            // GetBestStringValue rely on this to fall back.
            return Variant.GetChild(Field.FLD_RAW, 0).ToStringEx();
        }

        public string GetFormattedStringValue()
        {
            return Variant.GetChild(Field.FLD_FORMATTED, 0).ToStringEx();
        }

        public string GetStandardizedStringValue()
        {
            return Variant.GetChild(Field.FLD_STANDARDIZED, 0).ToStringEx();
        }

        /// <summary>
        /// Tries raw, then formatted, then standardized. Only EntryNotFound moves on to the next
        /// one, so a missing standardized value throws to the caller.
        /// </summary>
        public string GetBasicStringValue()
        {
            try
            {
                return Variant.GetChild(Field.FLD_RAW, 0).ToStringEx();
            }
            catch (EntryNotFound) { }
            try
            {
                return Variant.GetChild(Field.FLD_FORMATTED, 0).ToStringEx();
            }
            catch (EntryNotFound) { }
            return Variant.GetChild(Field.FLD_STANDARDIZED, 0).ToStringEx();
        }

        /// <summary>
        /// Uses the reverse order of GetBasicStringValue: standardized, then formatted, then raw.
        /// </summary>
        public string GetBestStringValue()
        {
            try
            {
                return Variant.GetChild(Field.FLD_STANDARDIZED, 0).ToStringEx();
            }
            catch (EntryNotFound) { }
            try
            {
                return Variant.GetChild(Field.FLD_FORMATTED, 0).ToStringEx();
            }
            catch (EntryNotFound) { }
            return Variant.GetChild(Field.FLD_RAW, 0).ToStringEx();
        }

        public byte[] GetBinaryValue()
        {
            // Reads the same raw child as GetRawStringValue, but as bytes.
            return Variant.GetChild(Field.FLD_RAW, 0).ToByteArray();
        }

        public Status GetStatus()
        {
            // The stored integer is cast straight to Status.
            return (Status)Variant.GetChild(Field.FLD_STATUS, 0).ToInt();
        }

        /// <summary>
        /// A field with no detail entry returns an empty list rather than throwing.
        /// </summary>
        public List<Checking> GetDetailedStatus()
        {
            List<Checking> checks = new List<Checking>();
            int[] values;
            try
            {
                values = Variant.GetChild(Field.FLD_STATUS_DETAIL, 0).ToIntArray();
            }
            catch (EntryNotFound) 
            {
                return checks;
            }
            foreach (int i in values)
                checks.Add((Checking)i);
            return checks;
        }

        public Imaging.RawImage GetImage()
        {
            Prins.PR_PARM_PRAPI_GETFIELDIMAGE_V p = new Prins.PR_PARM_PRAPI_GETFIELDIMAGE_V();
            p.FieldCode = FieldRef.Code;
            p.Index = FieldRef.Index;
            // The parent document's variant pointer tells the call which document to take the
            // field image from.
            p.Doc = Parent._variant;
            p.Img._variant = System.IntPtr.Zero;
            p = (Prins.PR_PARM_PRAPI_GETFIELDIMAGE_V)ApiHandle.Call(0x2008006B, p);
            RawImage raw = new RawImage();
            using (Variant image = new Variant(p.Img))
                return raw.FromVariant(image);
        }

        public Frame GetFrame()
        {
            // Returns the bounding child as a Frame, the same corner type
            // DocScanner.Information.GetSize reads.
            return Variant.GetChild(Field.FLD_BOUND, 0).ToFrame();
        }

        /// <summary>
        /// Returns an independent copy of this field's Variant tree. 
        /// The returned copy must be .Dispose()-ed or used with 'using'
        ///
        /// This function may be useful in order to re-structure field data from different doc results.
        /// </summary>
        public Variant ToVariant()
        {
            return new Variant(Variant);
        }

    }
}
