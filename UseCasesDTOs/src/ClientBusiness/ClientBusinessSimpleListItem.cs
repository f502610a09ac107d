/*
 * Minimal business entry with an id, a short name and a full name, for simple lists.
 */
namespace UseCasesDTOs.ClientBusiness;

public class ClientBusinessSimpleListItem
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string FullName { get; set; }
}
