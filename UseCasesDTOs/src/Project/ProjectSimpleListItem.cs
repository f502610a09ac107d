/*
 * Minimal project row for lists, with the leadership chain as text and the business unit as an id.
 */
namespace UseCasesDTOs.Project;

public class ProjectSimpleListItem
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Leader { get; set; }
    public string SubDirector { get; set; }
    public string Director { get; set; }
    public string AccountingId { get; set; }
    public int BusinessUnitId { get; set; }
}
