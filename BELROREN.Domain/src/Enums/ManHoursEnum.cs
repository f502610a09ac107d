/*
 * Approval stages as bytes, rising from Draft 0 through the approval steps to Approved 6, then
 * Rejected 7.
 */
namespace BELROREN.Domain.Enums
{
    public enum ManHoursEnum : byte
    {
        Draft = 0,
        Pending = 1,
        ApprovedByOperational = 2,
        ApprovedByLeader = 3,
        ApprovedByManHoursLeader = 4,
        ApprovedByNorvatec = 5,
        Approved = 6,
        Rejected = 7
    }
}
