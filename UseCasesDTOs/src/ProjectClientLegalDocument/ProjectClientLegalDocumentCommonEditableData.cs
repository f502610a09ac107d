/*
 * Editable fields shared by the create, update and select models of a client legal document.
 */
namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ProjectClientLegalDocumentCommonEditableData
{
    // Campos editables comunes
    public string Folio { get; set; }
    public int LegalDocumentTypeId { get; set; }
    public int LegalDocumentStatusId { get; set; }
    public decimal DocumentAmount { get; set; }
    /// <summary>
    /// Defaults to local time at construction, so a payload that omits it gets the moment the
    /// object was built.
    /// </summary>
    public DateTime RegisterDate { get; set; } = DateTime.Now;
    public int ClientBusinessId { get; set; }
    public int CurrencyTypeId { get; set; }
    /// <summary>
    /// The rates are fractions: the select model shows 0.16 as 16%.
    /// </summary>
    public decimal IVARate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public string Notes { get; set; }
    public bool IsRefundable { get; set; }
    public DateTime? ScopeStartDate { get; set; }
    public DateTime? ScopeEndDate { get; set; }
    public string QPersons { get; set; }
}
