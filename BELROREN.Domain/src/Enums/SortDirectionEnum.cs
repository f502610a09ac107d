namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Sort order as a byte; Asc is 0 and so the default.
    /// </summary>
    public enum SortDirectionEnum : byte
    {
        Asc = 0,
        Desc = 1
    }
}
