/*
 * Custom status codes above the standard HTTP classes, which end at 599: 601 to 606 cover
 * not-found-or-no-permission cases, with 631 and 660 set apart.
 */
namespace fenlaNex.Core.Common
{
    public enum CustomHttpStatusCode
    {
        Result_NotFoundOrNoPermission = 601,

        Order_NotFoundOrNoPermission = 602,

        Patient_NotFoundOrNoPermission = 603,

        User_NotFoundOrNoPermission = 604,

        Customer_NotFoundOrNoPermission = 605,

        Laboratoy_NotFoundOrNoPermission = 606,

        ARW_TypeOfAccountUnknownNotSupported = 631,

        APIV3_ErrorWhilePrintingOrderDocuments = 660,
    }
}
