namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Supplier invoice states as bytes, counting in order from Draft 0 to HistoricallyEdited 11.
    /// </summary>
    public enum SupplierInvoiceStatusEnum : byte
    {
        Draft = 0,
        Pending,
        ApprovedByOp,
        ApprovedByNorvatec,
        PendingForPayment,
        PaymentRequested,
        PaymentApproved,
        PaymentScheduled,
        Paid,
        Rejected,
        PaymentRequestRejected,
        HistoricallyEdited
    }
}
