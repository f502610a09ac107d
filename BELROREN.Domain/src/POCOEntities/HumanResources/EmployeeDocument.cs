/*
 * Links a stored file to an employee and a document type. Unlike most entities here, its
 * navigations are not marked JsonIgnore and are serialized.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class EmployeeDocument
{
    public int Id { get; set; }
    public int EmployeeId { get; set; }
    public Employee? Employee { get; set; }
    public string? FileName { get; set; }
    public string? FilePath { get; set; }
    public int DocumentTypeId { get; set; }
    public EmployeeDocumentType? DocumentType { get; set; }
    public string? Comments { get; set; }
}
