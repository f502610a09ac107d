/*
 * Adds no members; it carries the inherited Id, Status, StatusId and Description unchanged.
 */
namespace UseCasesDTOs.ClientAcceptance;

public class ClientAcceptanceAdvancedListItem : ClientAcceptanceSelectData
{
}
