namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Work modality as bytes: Local 1, Remote 2, Relocated 3.
    /// </summary>
    public enum WorkModalityEnum : byte
    {
        Local = 1,
        Remote = 2,
        Relocated = 3
    }
}
