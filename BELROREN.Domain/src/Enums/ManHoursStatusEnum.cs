namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Status a man-hours period reports through ManHoursPeriod.StatusId.
    /// </summary>
    public enum ManHoursStatusEnum : byte
    {
        Opened = 0,
        InProgress = 1,
        Summary = 2
    }
}
