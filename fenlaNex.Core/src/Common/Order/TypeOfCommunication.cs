/*
 * Enumerates communication types 0 to 5, with Paper as 0 and thus the default.
 */
namespace fenlaNex.Core.Common.Order
{
    public enum TypeOfCommunication
    {
        Paper = 0,
        Phone = 1,
        Fax = 2,
        Mailbox = 3,
        DoctorsOfficeComputer = 4,
        Disk = 5
    }
}
