namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Byte values 0 to 2, where 0 is NoAssigned.
    /// </summary>
    public enum ResponsiveLetterEnum : byte
    {
        NoAssigned = 0,
        Initial = 1,
        BELROREN = 2
    }
}
