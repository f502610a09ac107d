/*
 * Byte values for document availability, where All is 0 and Deregister is 3.
 */
namespace BELROREN.Domain.Enums
{
    public enum EmployeeDocumentTypeEnum : byte
    {
        All = 0,
        Register = 1,
        Active = 2,
        Deregister = 3
    }
}
