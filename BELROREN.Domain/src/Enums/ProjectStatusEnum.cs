/*
 * Holds four enums: project states, property formats, property groups and property types. Implicit
 * numbering counts up by one from the first explicit value, so ApprovedByOp is 13 and Password is
 * 8.
 */
namespace BELROREN.Domain.Enums
{
    public enum ProjectStatusEnum : byte
    {
        Undefined = 0,
        Draft,
        PendingForApproval,
        Approved,
        Exception,
        ApprovedWithException,
        Rejected,
        Canceled,
        Closed,
        Hold,
        PendingForClose,
        UnderConstruction,
        ClosedWithDebts,
        ApprovedByOp,
    }

    public enum PropertyFormatEnum : byte
    {
        Text = 1,
        Integer,
        Decimal,
        Datetime,
        Currency,
        Boolean,
        Percentage,
        Password
    }

    public enum PropertyGroupEnum : byte
    {
        General = 1,
        EmailNotification
    }

    /// <summary>
    /// PropertyType is backed by int rather than byte, and it counts from 1 through
    /// RequireAuthentication at 7.
    /// </summary>
    public enum PropertyType
    {
        DefaultIvaRate = 1,
        EmailUser,
        EmailPassword,
        EmailSmtpServer,
        EmailSmtpPort,
        EmailUseSsl,
        RequireAuthentication
    }
}
