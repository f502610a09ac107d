/*
 * Describes a supplier: its identity and tax data, an address, contact and legal-representative
 * details, a category, up to two bank accounts, document and REPSE status, and its evaluations. Id
 * and Status come from BaseClass. The navigation properties are JSON-ignored, so serialized output
 * carries SupplierCategoryId but not the category object, and leaves out the evaluations.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace BELROREN.Domain.POCOEntities.Supplier;

public class Supplier : BaseClass
{
    public string Name { get; set; }
    public string BusinessName { get; set; }
    public string RFC { get; set; }

    /// <summary>
    /// Address has no Id of its own, so its fields live with the supplier.
    /// </summary>
    public Address Address { get; set; }

    public int SupplierCategoryId { get; set; }
    [JsonIgnore]
    public SupplierCategory SupplierCategory { get; set; }

    public string BusinessType { get; set; }

    public string InternalId { get; set; }

    /// <summary>
    /// Contact and LegalRepresentative share the FullContactInfo shape, and its FullContact
    /// property renders either one as a single line.
    /// </summary>
    public FullContactInfo Contact { get; set; }

    public FullContactInfo LegalRepresentative { get; set; }

    public TaxpayerTypeEnum TaxpayerType { get; set; }

    public short? RegisterYear { get; set; }
    public string SocialSecurity { get; set; }
    public string AccountingId { get; set; }
    public string ConstitutiveWriting { get; set; }
    public string States { get; set; }
    /// <summary>
    /// Bank data comes in two numbered sets, 1 and 2. Each set has a bank, a reference, a currency
    /// type and an interbank account, all as plain strings.
    /// </summary>
    public string Bank1 { get; set; }
    public string Reference1 { get; set; }
    public string CurrencyType1 { get; set; }
    public string InterbankAccount1 { get; set; }
    public string Bank2 { get; set; }
    public string Reference2 { get; set; }
    public string CurrencyType2 { get; set; }
    public string InterbankAccount2 { get; set; }
    public SupplierDocumentsEnum Documents { get; set; }
    public string IncompleteDocumentsNotes { get; set; }
    public RepseStatusEnum Repse { get; set; }
    public bool RegisteredInAccounting { get; set; }
    public string Comments { get; set; }
    public DateTime? RepseExpiryDate { get; set; }
    public DateTime? DocumentsLastUpdated { get; set; }

    /// <summary>
    /// Starts empty. JsonIgnore keeps the evaluations, which point back to this supplier, out of a
    /// serialized supplier.
    /// </summary>
    [JsonIgnore] 
    public ICollection<SupplierEvaluation> Evaluations { get; set; } =
        new HashSet<SupplierEvaluation>();
}
