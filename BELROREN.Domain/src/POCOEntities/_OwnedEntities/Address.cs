/*
 * Postal address with no key of its own, embedded in Supplier and SupplierInvoice. Country is
 * optional through the nullable CountryId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace BELROREN.Domain.POCOEntities._OwnedEntities;

public class Address
{
    public string Street { get; set; }
    public string Ext { get; set; }
    public string Int { get; set; }
    public string District { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public int? CountryId { get; set; }
        
    public CatalogEntities.Country Country { get; set; }
        
    public string ZipCode { get; set; }
}
