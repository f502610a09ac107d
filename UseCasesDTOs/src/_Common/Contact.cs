namespace UseCasesDTOs._Common;

/// <summary>
/// Contact details with no name.
/// </summary>
public class Contact
{
    public string CellPhone { get; set; }
    public string Email { get; set; }
    public string Comments { get; set; }
}
