/*
 * Flag set for request display; ShowPrices and ShowMaterials combine to 3.
 */
using System;

namespace fenlaNex.Core.Common.Form
{
    [Flags]
    public enum RequestDisplayOptions
    {
        None = 0,
        ShowPrices = 1,
        ShowMaterials = 2,
    }
}
