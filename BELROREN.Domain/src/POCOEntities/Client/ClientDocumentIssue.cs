/*
 * Attaches an Issue to one ClientDocument through ClientDocumentId and its navigation.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Client;
public class ClientDocumentIssue : Issue
{
    public int ClientDocumentId { get; set; }
    //Navigator
    public ClientDocument ClientDocument { get; set; }
}
