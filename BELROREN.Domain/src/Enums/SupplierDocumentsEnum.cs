namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Document completeness as bytes 1 to 3; 0 is not a member.
    /// </summary>
    public enum SupplierDocumentsEnum : byte
    {
        No = 1,
        Incomplete = 2,
        Yes = 3
    }
}
