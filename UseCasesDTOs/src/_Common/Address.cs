namespace UseCasesDTOs._Common;

/// <summary>
/// Postal address as callers send and receive it; Country is the country's description.
/// </summary>
public class Address
{
    public string Street { get; set; }
    public string Ext { get; set; }
    public string Int { get; set; }
    public string District { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public int? CountryId { get; set; }
    public string Country { get; set; }
    public string ZipCode { get; set; }
}
