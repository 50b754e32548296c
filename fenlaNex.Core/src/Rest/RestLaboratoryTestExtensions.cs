/*
 * Maps the laboratory test calls on ILaboratoryTest to RestLaboratoryTest. These cover listing by
 * request, lookups by id or ident, creation, update and linking a test to a request. The receiver
 * is cast to the concrete class, and any failure, including a failed cast, comes back through the
 * awaited task.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryTest;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestLaboratoryTestExtensions
    {
        public static async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(this ILaboratoryTest laboratoryTest, int requestId)
        {
            return await ((RestLaboratoryTest)laboratoryTest).GetListByRequestIdAsync(requestId);
        }
        public static async Task<GetByIdResponse> GetByIdAsync(this ILaboratoryTest laboratoryTest, int id)
        {
            return await ((RestLaboratoryTest)laboratoryTest).GetByIdAsync(id);
        }
        public static async Task<GetByIdentResponse> GetByIdentAsync(this ILaboratoryTest laboratoryTest, int laboratoryId, string ident)
        {
            return await ((RestLaboratoryTest)laboratoryTest).GetByIdentAsync(laboratoryId, ident);
        }
        /// <summary>
        /// The receiver is _laboratoryTest, and laboratoryTest is the LaboratoryTestInfo payload.
        /// UpdateByIdAsync below uses the same pair.
        /// </summary>
        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this ILaboratoryTest _laboratoryTest, GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return await ((RestLaboratoryTest)_laboratoryTest).CreateByTemplateAsync(laboratoryTest);
        }
        /// <summary>
        /// Argument order matters: the test id comes first and the request id second. Both are
        /// plain ints, so swapping them still compiles and is sent as given.
        /// </summary>
        public static async Task<AddLaboratoryRequestResponse> AddLaboratoryRequestAsync(this ILaboratoryTest laboratoryTest, int laboratoryTestId, int laboratoryRequestId)
        {
            return await ((RestLaboratoryTest)laboratoryTest).AddLaboratoryRequestAsync(laboratoryTestId, laboratoryRequestId);
        }
        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this ILaboratoryTest _laboratoryTest, GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return await ((RestLaboratoryTest)_laboratoryTest).UpdateByIdAsync(laboratoryTest);
        }
    }
}
