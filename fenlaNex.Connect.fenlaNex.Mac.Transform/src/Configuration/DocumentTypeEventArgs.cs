/*
 * Event data that hands handlers a settable collection of DocumentType objects; nothing here fills
 * it, so it starts out null.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.fenlaNex.BL.Services;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    public class DocumentTypeEventArgs : EventArgs
    {
        #region Properties
        public ICollection<DocumentType> DocumentTypes { get; set; }
        #endregion
    }
}
