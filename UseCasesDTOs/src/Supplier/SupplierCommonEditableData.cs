/*
 * Base class of SupplierCreateData, SupplierUpdateData and SupplierSelectData, holding the
 * supplier fields they share.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Supplier;

/// <summary>
/// Editable supplier fields shared by create and update; the ids of the enums travel as numbers.
/// </summary>
public class SupplierCommonEditableData
{
    public string Name { get; set; }
    public string BusinessName { get; set; }
    /// <summary>
    /// RFC is a raw string; ParseRFC.IsValidRFC can check its form, trimming and upper-casing it
    /// first.
    /// </summary>
    public string RFC { get; set; }
    /// <summary>
    /// The Address fields fall under AddressValidator's length caps wherever that validator is
    /// applied.
    /// </summary>
    public Address Address { get; set; }
    public int SupplierCategoryId { get; set; }
    public string BusinessType { get; set; }
    public string InternalId { get; set; }
    public FullContact Contact { get; set; }
    public FullContact LegalRepresentative { get; set; }
    public int TaxpayerTypeId { get; set; }
    public short? RegisterYear { get; set; }
    public string SocialSecurity { get; set; }
    public string AccountingId { get; set; }
    public string ConstitutiveWriting { get; set; }
    public string States { get; set; }
    /// <summary>
    /// Two bank slots, 1 and 2, each with bank, reference, currency and interbank account as text;
    /// an unused slot can stay null.
    /// </summary>
    public string Bank1 { get; set; }
    public string Reference1 { get; set; }
    public string CurrencyType1 { get; set; }
    public string InterbankAccount1 { get; set; }
    public string Bank2 { get; set; }
    public string Reference2 { get; set; }
    public string CurrencyType2 { get; set; }
    public string InterbankAccount2 { get; set; }
    /// <summary>
    /// DocumentsId and RepseId are non-nullable ints, so they default to 0 when a client omits
    /// them.
    /// </summary>
    public int DocumentsId { get; set; }
    public string DocumentsIncompleteNotes { get; set; }
    public int RepseId { get; set; }
    public bool RegisteredInAccounting { get; set; }
    public string Comments { get; set; }
    public DateTime? RepseExpiryDate { get; set; }
    public DateTime? DocumentsLastUpdated { get; set; }
}
