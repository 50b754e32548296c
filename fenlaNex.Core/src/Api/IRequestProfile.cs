/*
 * Declares synchronous request-profile lookups by profile id or by sender ids, which params lets
 * callers list inline.
 */
using System;
using fenlaNex.Core.Service.V1.RequestProfile;

namespace fenlaNex.Core.Api
{
    public interface IRequestProfile
    {
        GetByIdResponse GetById(Int32 profileId);
        GetListForMultipleSenderIdsResponse GetListForMultipleSenderIds(params Int32[] senderIds);
    }
}
