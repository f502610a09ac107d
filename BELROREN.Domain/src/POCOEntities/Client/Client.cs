/*
 * Models a client with its businesses and projects, and derives a warning text from their state.
 * Each read of Comments scans every ClientBusiness's documents and project legal documents, so its
 * result depends on what those collections hold. JSON output leaves out the navigation collections
 * but includes Comments, because it has a public getter.
 */
using BELROREN.Domain.Enums;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Client;
public class Client : BaseClass
{

    public string Name { get; set; }
    public string Notes { get; set; }
    public bool? PreviouslyWithCW { get; set; }

    /// <summary>
    /// Returns null when no check matches. Otherwise the matching messages are joined with
    /// "&lt;br&gt;". For example, unapproved documents plus a pending legal document give the first
    /// message, then "&lt;br&gt;", then the pending-approval message.
    /// </summary>
    public string Comments
    {
        get
        {
            string response = null;
            if (ClientBusinesses.Any(cb => cb.Documents.Any(d => d.Status != GenericFlowStatusEnum.Approved)))
            {
                response = "Con documentos pendientes y/o rechazados";
            }
            // Any legal document whose DocumentLegalStatusId is not 6 triggers this, whatever its
            // Status.
            if (ClientBusinesses.Any(cb => cb.ProjectLegalDocuments.Any(p => p.DocumentLegalStatusId != 6)))
            {
                response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
                response += "Proyecto con el documento físico de contrato sin completar";
            }
            if (ClientBusinesses.Any(cb => cb.ProjectLegalDocuments.Any(p => p.Status == GenericFlowStatusEnum.Pending)))
            {
                response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
                response += "Proyecto con la información del contrato pendiente de aprobar";
            }
            if (ClientBusinesses.Any(cb => cb.ProjectLegalDocuments.Any(p => p.Status == GenericFlowStatusEnum.Rejected)))
            {
                response = string.IsNullOrWhiteSpace(response) ? "" : response += "<br>";
                response += "Proyecto con la información del contrato rechazada";
            }

            return response;
        }
    }
    [JsonIgnore] public ICollection<ClientBusiness> ClientBusinesses { get; set; } = new HashSet<ClientBusiness>();
    [JsonIgnore] public ICollection<Project.Project> Projects { get; set; } = new HashSet<Project.Project>();
}
