/*
 * Read shape of an acceptance: the shared description plus an Id and the status as both text and
 * byte.
 */
namespace UseCasesDTOs.ClientAcceptance;

public class ClientAcceptanceSelectData : ClientAcceptanceCommonData
{
    public int Id { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
}
