/*
 * Flags for extra news data; combine members, e.g. MainPicture | AdditionalPictures = 6.
 */
using System;

namespace fenlaNex.Core.Api.V2.Request.News
{
    [Flags]
    public enum AdditionalNewsInformationMask
    {
        None = 0,
        LaboratoryName = 1,
        MainPicture = 2,
        AdditionalPictures = 4
    }
}
