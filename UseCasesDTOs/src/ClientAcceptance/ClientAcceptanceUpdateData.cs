/*
 * Update shape: the shared description plus the Id of the acceptance to change.
 */
namespace UseCasesDTOs.ClientAcceptance;

public class ClientAcceptanceUpdateData : ClientAcceptanceCommonData
{
    public int Id { get; set; }
}
