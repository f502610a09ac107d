/*
 * Invoice states backed by int; only Draft is explicit, so the rest count up in order from 0,
 * making Delivered 14.
 */
namespace BELROREN.Domain.Enums
{
    public enum InvoiceStatusEnum
    {
        Draft = 0,
        Pending,
        RequestApproved,
        Issued,
        Approved,
        Paid,
        RequestRejected,
        InvoiceRejected,
        Canceled,
        CancelPending,
        CancelApproved,
        CancelRequested,
        CancelRejected,
        Requested,
        Delivered
    }
}
