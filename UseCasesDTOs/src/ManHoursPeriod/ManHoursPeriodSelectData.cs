/*
 * Period read model: the editable fields plus id, month, year, name and a closed flag.
 */
namespace UseCasesDTOs.ManHoursPeriod;
public class ManHoursPeriodSelectData : ManHoursPeriodCommonEditData
{
    public int Id { get; set; }
    public byte Month { get; set; }
    public short Year { get; set; }
    public string Name { get; set; } = null!;
    public bool Closed { get; set; }
}
