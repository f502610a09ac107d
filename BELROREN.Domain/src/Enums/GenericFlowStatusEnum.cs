/*
 * Four-step flow states as bytes: Draft 0, Pending 1, Approved 2, Rejected 3.
 */
namespace BELROREN.Domain.Enums
{
    public enum GenericFlowStatusEnum : byte
    {
        Draft = 0,
        Pending = 1,
        Approved = 2,
        Rejected = 3
    }
}
