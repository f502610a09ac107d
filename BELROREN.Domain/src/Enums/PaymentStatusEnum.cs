/*
 * Payment states starting at 1, so Paid is 2 and Canceled 3.
 */
namespace BELROREN.Domain.Enums
{
    public enum PaymentStatusEnum : byte
    {
        Planned = 1,
        Paid,
        Canceled
    }
}
