/*
 * Abstracts an asynchronous call of a controller action with a request object, yielding a
 * class-typed result.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api.Base;

namespace fenlaNex.Core.Api.TransferProvider
{
    public interface ICoreTransferProvider
    {
        Task<T> DoCall<T>(BaseCore core, String controller, String action, Object requestObject)
            where T : class;
    }
}
