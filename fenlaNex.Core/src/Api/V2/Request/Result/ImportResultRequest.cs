using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Common.Result;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request.Result
{

    /// <summary>
    /// Class containing all informations needed to identify the login to import results.
    /// </summary>
    public class ImportResultRequest
    {
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        public LoginRequest Authentication { get; set; }

        /// <summary>
        /// The request-result pairs to import.
        /// </summary>
        public IList<ImportResultRequestResult> Results { get; set; }
    }

    /// <summary>
    /// The file attachment for reference
    /// </summary>
    public class ImportResultRequestAttachment
    {
        /// <summary>
        /// The content of the document as base64(the plain data is in .qft).
        /// e.g. CONTENT_OF_THE_FILE_AS_BASE64
        /// </summary>
        public string ContentAsBase64 { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the source of the document object.
        /// </summary>
        /// <value>
        /// The document source.
        /// </value>
        public DocumentSourceType? DocumentSource { get; set; }

        /// <summary>
        /// Gets or sets the encoding of the file, eg "base64".
        /// </summary>
        /// <value>
        /// The encoding.
        /// </value>
        public string Encoding { get; set; }

        /// <summary>
        /// A external document id that the archiving system uses to archive the document.
        /// The filename is an internal lab id used for performance improvement during import.
        /// </summary>
        /// <value>
        /// The external document id for archiving.
        /// </value>
        public string ExternalDocumentIdForArchiving { get; set; }

        /// <summary>
        /// Gets the FileReference to the CDA-File containing reference for the attachment
        /// For example for (RF) RFLAG='S'
        /// </summary>
        /// <value>
        /// The reference.
        /// </value>
        public string FileReference { get; set; }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        public string Format { get; set; }

        /// <summary>
        /// If the document is a external result.
        /// An external result is a result which was not produced by the lab.
        /// </summary>
        public bool IsExternalResult { get; set; }

        /// <summary>
        /// Gets or sets the long time archiving location.
        /// </summary>
        /// <value>
        /// The long time archiving location.
        /// </value>
        public string LongTermArchivingLocation { get; set; }

        /// <summary>
        /// Gets or sets the original file location.
        /// </summary>
        /// <value>
        /// The original file location.
        /// </value>
        public string OriginalFileLocation { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        /// <value>
        /// The document type.
        /// </value>
        public string Type { get; set; }
    }

    /// <summary>
    /// Drug support class for import results
    /// </summary>
    public class ImportResultRequestDrug
    {
        /// <summary>
        /// Gets or sets the time of medication intake.
        /// </summary>
        /// <value>
        /// The time of medication intake.
        /// </value>
        public DateTime? TimeOfMedicationIntake { get; set; }

        /// <summary>
        /// Gets or sets the trade name of medicinal product.
        /// </summary>
        /// <value>
        /// The trade name of medicinal product.
        /// </value>
        public string TradeNameOfMedicinalProduct { get; set; }

        /// <summary>
        /// Gets or sets the recipe.
        /// </summary>
        /// <value>
        /// The recipe.
        /// </value>
        public string Recipe { get; set; }

        /// <summary>
        /// Gets or sets the ingredients.
        /// </summary>
        /// <value>
        /// The ingredients.
        /// </value>
        public ICollection<ImportResultRequestIngredient> Ingredients { get; set; }

        /// <summary>
        /// Gets or sets the ingredient amount.
        /// </summary>
        /// <value>
        /// The ingredient amount.
        /// </value>
        public string IngredientAmount { get; set; }

        /// <summary>
        /// Gets or sets the unit of measured value.
        /// </summary>
        /// <value>
        /// The unit of measured value.
        /// </value>
        public string UnitOfMeasuredValue { get; set; }

        /// <summary>
        /// Gets or sets the status of medication.
        /// </summary>
        /// <value>
        /// The status of medication.
        /// </value>
        public StatusOfMedication StatusOfMedication { get; set; }

        /// <summary>
        /// Gets or sets the valid from.
        /// </summary>
        /// <value>
        /// The valid from.
        /// </value>
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Gets or sets the valid until.
        /// </summary>
        /// <value>
        /// The valid until.
        /// </value>
        public DateTime? ValidUntil { get; set; }

        /// <summary>
        /// Gets or sets the additional information.
        /// </summary>
        public string AdditionalInformation { get; set; }
    }

    /// <summary>
    /// Drug ingredient support class for import results
    /// </summary>
    public class ImportResultRequestIngredient
    {
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public string Amount { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the code system.
        /// </summary>
        /// <value>
        /// The code system.
        /// </value>
        public string CodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the pharma central number.
        /// </summary>
        /// <value>
        /// The pharma central number.
        /// </value>
        public string PharmaCentralNumber { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }
    }
}
