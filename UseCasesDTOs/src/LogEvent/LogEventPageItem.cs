/*
 * One page of log entries, with counters for the current page, page count, page size and total row
 * count.
 */
namespace UseCasesDTOs.LogEvent;
public class LogEventPageItem
{
    public LogEventPageItem()
    {
        // Starts Logs as an empty list, so an empty page enumerates without a null check.
        Logs = new List<LogEventListItem>();
    }
    public int CurrentPage { get; set; }
    public int PageCount { get; set; }
    public int PageSize { get; set; }
    public int RowCount { get; set; }
    /// <summary>
    /// These two are init-only, so they can be set in an object initializer but not changed
    /// afterwards.
    /// </summary>
    public int FirstRowOnPage { get; init; }
    public int LastRowOnPage { get; init; }
    public List<LogEventListItem> Logs { get; set; }
}
