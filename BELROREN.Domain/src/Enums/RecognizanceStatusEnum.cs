namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Recognizance states as bytes, counting from Draft 0 to Canceled 7.
    /// </summary>
    public enum RecognizanceStatusEnum : byte
    {
        Draft = 0,
        Pending,
        RequestApproved,
        Requested,
        Approved,
        RequestRejected,
        Rejected,
        Canceled
    }
}
