/*
 * Models one business of a client: tax data, address, status, documents, issues, classification
 * and project legal documents. Comments builds a warning text like the one on Client, but for this
 * business alone. Its document check counts only while EntityStatus is Active, and the
 * legal-document checks run for any status. Navigations are excluded from JSON while the ids and
 * Comments are serialized.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.Project;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Client;
public class ClientBusiness
{
    #region General Information
    public int Id { get; set; }

    public string CommercialName { get; set; }
    public string RFC { get; set; }
    public Address Address { get; set; }
    public int ClientId { get; set; }
    [JsonIgnore] public Client Client { get; set; }
    /// <summary>
    /// Gates only the document check in Comments; the three legal-document checks ignore it.
    /// </summary>
    public ClientStatusEnum EntityStatus { get; set; }
    public string Description { get; set; }
    public string Notes { get; set; }
    [JsonIgnore] public ICollection<ClientDocument> Documents { get; set; } = new HashSet<ClientDocument>();

    [JsonIgnore]
    public ICollection<ClientBusinessIssue> ClientBusinessIssues
    {
        get; set;
    } = new HashSet<ClientBusinessIssue>();

    /// <summary>
    /// Starts from an empty string, so it returns "" rather than null when nothing matches. Before
    /// each of the three legal-document checks, "&lt;br&gt;" is appended to any non-empty text,
    /// whether or not that check then adds a message.
    /// </summary>
    public string Comments
    {
        get
        {
            string response = string.Empty;
            if (EntityStatus == ClientStatusEnum.Active)
            {
                if (Documents.Any(d => d.Status != GenericFlowStatusEnum.Approved))
                {
                    response = "Con documentos pendientes y/o rechazados";
                }
            }
            response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
            // Any legal document whose DocumentLegalStatusId is not 6 counts here, whatever its
            // Status.
            if (ProjectLegalDocuments.Any(p => p.DocumentLegalStatusId != 6))
            {
                response += "Proyecto con el documento físico de contrato sin completar";
            }
            response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
            if (ProjectLegalDocuments.Any(p => p.Status == GenericFlowStatusEnum.Pending))
            {
                response += "Proyecto con la información del contrato pendiente de aprobar";
            }
            response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
            if (ProjectLegalDocuments.Any(p => p.Status == GenericFlowStatusEnum.Rejected))
            {
                response += "Proyecto con la información del contrato rechazada";
            }
            return response;
        }
    }
    #endregion

    #region Client Classification
    public int ClientTypeId { get; set; }
    [JsonIgnore] public ClientType ClientType { get; set; }
    public int ClientIndustryId { get; set; }
    [JsonIgnore] public ClientIndustry ClientIndustry { get; set; }
    #endregion

    #region ProjectLegalDocument
    /// <summary>
    /// Read by Comments here and in Client, which test DocumentLegalStatusId and Status on every
    /// entry.
    /// </summary>
    [JsonIgnore] public ICollection<ProjectClientLegalDocument> ProjectLegalDocuments { get; set; } = new HashSet<ProjectClientLegalDocument>();
    #endregion
}
