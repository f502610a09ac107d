/*
 * Holds one configuration entry: a described string Value plus format, type and group enums that
 * classify it.
 */
using BELROREN.Domain.Enums;

namespace BELROREN.Domain.POCOEntities;

public class GeneralConfiguration
{
    public int Id { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Kept as text whatever PropertyFormat says.
    /// </summary>
    public string Value { get; set; }
    public PropertyFormatEnum PropertyFormat { get; set; }
    public PropertyType PropertyType { get; set; }
    public PropertyGroupEnum PropertyGroup { get; set; }
}
