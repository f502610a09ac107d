/*
 * Links a stored file, with its path and comments, to one supplier legal document. The navigation
 * is left out of JSON.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class SupplierLegalDocumentFile
{
    public int Id { get; set; }
    public int SupplierLegalDocumentId { get; set; }
    [JsonIgnore]
    public ProjectSupplierLegalDocument? SupplierLegalDocument { get; set; }
    public string? FileName { get; set; }
    public string? FilePath { get; set; }
    public string? Comments { get; set; }
}
