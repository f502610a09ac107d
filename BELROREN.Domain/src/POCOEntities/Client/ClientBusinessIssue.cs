/*
 * Attaches an Issue to one ClientBusiness through ClientBusinessId and its navigation.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Client;
public class ClientBusinessIssue : Issue
{
    public int ClientBusinessId { get; set; }

    //Navigators
    public ClientBusiness ClientBusiness { get; set; }
}
