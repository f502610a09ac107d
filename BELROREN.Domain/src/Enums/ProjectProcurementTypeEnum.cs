namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Procurement kinds as bytes: PM is 1 and PSPM is 2.
    /// </summary>
    public enum ProjectProcurementTypeEnum : byte
    {
        PM = 1,
        PSPM = 2
    }
}
