/*
 * Declares retrieval of the FAQ entries as a list of response objects.
 */
using fenlaNex.Core.Api.V2.Response;
using System.Collections.Generic;

namespace fenlaNex.Core.Api
{
    public interface IFaq
    {
        IList<GetFaqsResponse> GetFaqs();
    }
}
