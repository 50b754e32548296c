// Stand-in for iText 7's iText.Forms: the AcroForm of a document, handed on to PDFsharp.
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Annot;
using Sharp = PdfSharp.Pdf;

namespace iText.Forms
{
    using iText.Forms.Fields;

    public class PdfAcroForm
    {
        private readonly Sharp.PdfDictionary form;

        private PdfAcroForm(Sharp.PdfDictionary form)
        {
            this.form = form;
        }

        /// <summary>Null when the document has no form and none is to be made (an empty form otherwise).</summary>
        public static PdfAcroForm GetAcroForm(PdfDocument document, bool createIfNotExist)
        {
            var form = document.Editable.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            return form != null || createIfNotExist ? new PdfAcroForm(form) : null;
        }

        /// <summary>All fields by full name ("parent.child").</summary>
        public IDictionary<string, PdfFormField> GetFormFields()
        {
            var result = new Dictionary<string, PdfFormField>();
            if (form != null) Collect(form.Elements.GetArray("/Fields"), "", result);
            return result;
        }

        public PdfFormField GetField(string name) => GetFormFields().TryGetValue(name, out var field) ? field : null;

        /// <summary>
        /// The field dictionaries themselves: PDFsharp's field classes want system fonts, which it has not here.
        /// </summary>
        internal static IEnumerable<Sharp.PdfDictionary> Dictionaries(Sharp.PdfArray array) =>
            array == null ? Enumerable.Empty<Sharp.PdfDictionary>() : array.Elements.OfType<Sharp.Advanced.PdfReference>().Select(r => r.Value).OfType<Sharp.PdfDictionary>();

        private static void Collect(Sharp.PdfArray fields, string prefix, Dictionary<string, PdfFormField> result)
        {
            foreach (var field in Dictionaries(fields))
            {
                var name = field.Elements.GetString("/T");
                // Kids without a name are the field's widgets, not fields.
                if (string.IsNullOrEmpty(name)) continue;
                result[prefix + name] = new PdfFormField(field);
                Collect(field.Elements.GetArray("/Kids"), prefix + name + ".", result);
            }
        }
    }
}

namespace iText.Forms.Fields
{
    public class PdfFormField
    {
        private readonly Sharp.PdfDictionary field;

        internal PdfFormField(Sharp.PdfDictionary field)
        {
            this.field = field;
        }

        /// <summary>
        /// Sets /V (a name for check boxes and radio buttons, which also switch their appearance state); the
        /// form asks viewers to draw the new values, as PDFsharp has no fonts here to draw them itself.
        /// </summary>
        public PdfFormField SetValue(string value)
        {
            if (field.Elements.GetName("/FT") == "/Btn")
            {
                field.Elements.SetName("/V", "/" + value);
                if (!field.Elements.ContainsKey("/Kids")) field.Elements.SetName("/AS", "/" + value);
            }
            else
            {
                field.Elements.SetString("/V", value);
            }
            field.Owner.Internals.Catalog.Elements.GetDictionary("/AcroForm").Elements.SetBoolean("/NeedAppearances", true);
            return this;
        }

        /// <summary>The value as text: a name without its slash, empty when there is none (or it is no text).</summary>
        public string GetValueAsString()
        {
            var value = field.Elements["/V"];
            if (value is Sharp.Advanced.PdfReference reference) value = reference.Value;
            return value is Sharp.PdfString text ? text.Value : value is Sharp.PdfName name ? name.Value.TrimStart('/') : "";
        }

        /// <summary>The field itself when it is its own widget, and its unnamed kids.</summary>
        public IList<PdfWidgetAnnotation> GetWidgets()
        {
            var widgets = new List<PdfWidgetAnnotation>();
            if (field.Elements.ContainsKey("/Rect")) widgets.Add(new PdfWidgetAnnotation(field));
            widgets.AddRange(PdfAcroForm.Dictionaries(field.Elements.GetArray("/Kids")).Where(k => !k.Elements.ContainsKey("/T")).Select(k => new PdfWidgetAnnotation(k)));
            return widgets;
        }
    }
}

namespace iText.Kernel.Pdf.Annot
{
    public class PdfWidgetAnnotation
    {
        private readonly Sharp.PdfDictionary annotation;

        internal PdfWidgetAnnotation(Sharp.PdfDictionary annotation)
        {
            this.annotation = annotation;
        }

        public PdfArray GetRectangle()
        {
            var rect = annotation.Elements.GetRectangle("/Rect");
            return new PdfArray(new List<object> { rect.X1, rect.Y1, rect.X2, rect.Y2 });
        }
    }
}
