/*
 * Links a supplier to a project with its service and payment days, and owns the supplier's legal
 * documents for that project. Setting exchange rates starts here and cascades down through each
 * document to its payments.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectSupplier
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    [JsonIgnore]
    public Project? Project { get; set; }
    public int SupplierId { get; set; }
    [JsonIgnore]
    public Supplier.Supplier? Supplier { get; set; }
    public string? Service { get; set; }
    public short PaymentDays { get; set; }

    /// <summary>
    /// Calls each legal document, which sets its payments' rates before its own. The converted
    /// totals stay at rate 1 until this has run.
    /// </summary>
    public void SetSupplierDocAndPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        foreach (var item in LegalDocuments)
        {
            item.SetSupplierDocAndPaymentsExchange(currencyTypeHistory);
        }
    }

    [JsonIgnore]
    public ICollection<ProjectSupplierLegalDocument> LegalDocuments { get; set; } = [];
}
