/*
 * Named contact details that FullContact joins into one display line.
 */
namespace BELROREN.Domain.POCOEntities._OwnedEntities;

public class FullContactInfo
{
    public string Name { get; set; }
    public string CellPhone { get; set; }
    public string Email { get; set; }
    public string Comments { get; set; }

    /// <summary>
    /// Appends only the non-blank parts. For example, Name "Sales", CellPhone "5551234" and no
    /// email gives "Sales. Cel: 5551234". With no name the result starts with ". Cel:", and with
    /// all fields blank it is an empty string.
    /// </summary>
    public string FullContact
    {
        get
        {
            var result = string.Empty;
            if (!string.IsNullOrWhiteSpace(Name))
            {
                result = Name;
            }

            if (!string.IsNullOrWhiteSpace(CellPhone))
            {
                result += ". Cel: " + CellPhone;
            }

            if (!string.IsNullOrWhiteSpace(Email))
            {
                result += ". Email: " + Email;
            }

            return result;
        }
    }
}
