/*
 * Shared status values as bytes, Pending 0 through Deleted 3.
 */
namespace BELROREN.Domain.Enums
{
    public enum GeneralStatusEnum : byte
    {
        Pending = 0,
        Active = 1,
        Inactive = 2,
        Deleted = 3
    }
}
