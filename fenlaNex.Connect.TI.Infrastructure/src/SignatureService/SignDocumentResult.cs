/*
 * SignDocumentsResult collects one SignDocumentResult per signed file, each holding its file name,
 * request id, Result1 state and export path.
 */
using System.Collections.Generic;
using fenlaNex.Connect.TI.Services.SignatureService;

namespace fenlaNex.Connect.TI.Infrastructure.SignatureService
{
   public class SignDocumentsResult
   {
      public List<SignDocumentResult> Results { get; set; } = new List<SignDocumentResult>();   
   }
   
   public class SignDocumentResult
   {
      public string FileName { get; set; }
      public string RequestId { get; set; }
      public Result1 ResultState { get; set; }
      public string ExportedFilePath { get; set; }
   }
}
