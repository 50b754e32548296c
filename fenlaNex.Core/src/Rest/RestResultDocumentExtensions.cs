/*
 * Extension methods on IResultDocument, each casting the receiver to RestResultDocument and
 * awaiting its same-named method. They create a result document from a template, read it by id,
 * list or delete those of one result id, and update one by id. Any receiver of another type faults
 * the returned task with InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.ResultDocument;

namespace fenlaNex.Core.Rest
{
    public static class RestResultDocumentExtensions
    {
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IResultDocument _resultDocument, GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            return await ((RestResultDocument) _resultDocument).CreateByTemplateAsync(resultDocument);
        }

        public static async Task<GetByIdResponse> GetByIdAsync(this IResultDocument resultDocument, int id)
        {
            return await ((RestResultDocument) resultDocument).GetByIdAsync(id);
        }

        public static async Task<GetListByResultIdResponse> GetListByResultIdAsync(this IResultDocument resultDocument, int resultId)
        {
            return await ((RestResultDocument) resultDocument).GetListByResultIdAsync(resultId);
        }

        /// <summary>
        /// The document object carries the record to update and is handed over as given.
        /// </summary>
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IResultDocument _resultDocument, GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            return await ((RestResultDocument) _resultDocument).UpdateByIdAsync(resultDocument);
        }

        /// <summary>
        /// Deletes by result id, so it is keyed like GetListByResultIdAsync rather than by document
        /// id.
        /// </summary>
        public static async Task<DeleteByResultIdResponse> DeleteByResultIdAsync(this IResultDocument resultDocument, int resultId)
        {
            return await ((RestResultDocument) resultDocument).DeleteByResultIdAsync(resultId);
        }
    }
}
