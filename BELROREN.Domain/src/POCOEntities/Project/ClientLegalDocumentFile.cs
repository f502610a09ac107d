/*
 * A stored file, with name, path and comments, attached to a ProjectClientLegalDocument through
 * ClientLegalDocumentId.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class ClientLegalDocumentFile
{
    public int Id { get; set; }
    public int ClientLegalDocumentId { get; set; }
    /// <summary>
    /// JsonIgnore means a serialized file carries only the parent's id and not the parent document.
    /// </summary>
    [JsonIgnore] 
    public ProjectClientLegalDocument ClientLegalDocument { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string Comments { get; set; }
}
