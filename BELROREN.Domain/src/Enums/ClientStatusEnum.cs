/*
 * Client lifecycle states stored as bytes, from Draft 0 to Deleted 5.
 */
namespace BELROREN.Domain.Enums
{
    public enum ClientStatusEnum : byte
    {
        Draft = 0,
        Pending = 1,
        Active = 2,
        Rejected = 3,
        Inactive = 4,
        Deleted = 5
    }
}
