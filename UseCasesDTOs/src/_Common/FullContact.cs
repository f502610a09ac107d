namespace UseCasesDTOs._Common;

/// <summary>
/// Contact details of a named person.
/// </summary>
public class FullContact : Contact
{
    public string Name { get; set; }
}
