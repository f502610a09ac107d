/*
 * Period row: id, name, hours, the due date as preformatted text, percent, and a closed flag.
 */
namespace UseCasesDTOs.ManHoursPeriod;

public class ManHoursPeriodListItem
{
    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public byte Hours { get; set; }
    public string DueDate { get; set; } = null!;
    public decimal Percent { get; set; }
    public bool Closed { get; set; }
}
