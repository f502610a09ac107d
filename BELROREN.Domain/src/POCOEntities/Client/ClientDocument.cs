/*
 * Stores one uploaded document of a client business. Its file name, path, type and approval Status
 * are kept here. Any Status other than Approved makes the Comments of ClientBusiness and Client
 * report pending or rejected documents.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Client;
public class ClientDocument
{
    public int Id { get; set; }
    public int ClientBusinessId { get; set; }
    [JsonIgnore] public ClientBusiness ClientBusiness { get; set; }

    public string FileName { get; set; }
    public string FilePath { get; set; }
    public int DocumentTypeId { get; set; }
    [JsonIgnore] public ClientDocumentType DocumentType { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Compared against Approved by both Comments properties; every other value counts as pending
    /// or rejected.
    /// </summary>
    public GenericFlowStatusEnum Status { get; set; }

    #region Issues
    [JsonIgnore] public ICollection<ClientDocumentIssue> ClientDocumentIssues { get; set; } = new HashSet<ClientDocumentIssue>();
    #endregion Issues
}
