namespace UseCasesDTOs._Common;

/// <summary>
/// Id and description pair that list and catalog endpoints return.
/// </summary>
public class GenericCatalog
{
    public int Id { get; set; }
    public string Description { get; set; }
}
