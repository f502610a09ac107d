/*
 * Phone, email and comments for a contact, without the Name that FullContactInfo adds.
 */
namespace BELROREN.Domain.POCOEntities._OwnedEntities;

public class ContactInfo
{
    public string CellPhone { get; set; }
    public string Email { get; set; }
    public string Comments { get; set; }
}
