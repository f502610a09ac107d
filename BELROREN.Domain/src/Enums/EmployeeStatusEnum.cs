/*
 * Employee lifecycle states as bytes, from Draft 0 through Deleted 4.
 */
namespace BELROREN.Domain.Enums
{
    public enum EmployeeStatusEnum : byte
    {
        Draft = 0,
        TemporalActive = 1,
        Active = 2,
        Deregistered = 3,
        Deleted = 4
    }
}
