/*
 * Holds the description text shared by the acceptance select and update shapes.
 */
namespace UseCasesDTOs.ClientAcceptance;

public class ClientAcceptanceCommonData
{
    public string Description { get; set; }
}
