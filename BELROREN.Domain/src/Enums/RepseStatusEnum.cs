namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Four byte values starting at 1: Si, No, NA, InProcess.
    /// </summary>
    public enum RepseStatusEnum : byte
    {
        Si = 1,
        No,
        NA,
        InProcess
    }
}
