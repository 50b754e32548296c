/*
 * Declares synchronous user lookups: by id, the current user, all users and those online.
 */
using System;
using fenlaNex.Core.Service.V1.User;

namespace fenlaNex.Core.Api
{
    public interface IUser
    {
        GetByIdResponse GetById(Int32 id);
        GetCurrentResponse GetCurrent();
        GetListResponse GetList();
        GetListOnlineResponse GetListOnline();
    }
}
