namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Taxpayer kinds as bytes: Physical 1, Moral 2.
    /// </summary>
    public enum TaxpayerTypeEnum : byte
    {
        Physical = 1,
        Moral = 2
    }
}
