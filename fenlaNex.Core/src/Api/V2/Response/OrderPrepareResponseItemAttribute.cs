/*
 * Flag set for items in an order preparation response; Preselected is the only bit defined.
 */
using System;

namespace fenlaNex.Core.Api.V2.Response
{
    [Flags]
    public enum OrderPrepareResponseItemAttribute
    {
        None = 0,
        Preselected = 1
    }
}
