using System.Collections.Generic;
using iText.Forms;

namespace Telvenor.Core.PDF
{
    public abstract partial class PdfUtils
    {
        /// <summary>
        /// Every form field by its full name with its value as text (empty when it has none).
        /// </summary>
        public static Dictionary<string, string> GetAcroFormFieldWithValues(PdfAcroForm form)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (var field in form.GetFormFields())
            {
                result.Add(field.Key, field.Value.GetValueAsString());
            }
            return result;
        }
    }
}
