/*
 * Paging helpers. GetPaged counts a query, works out the page count and takes one page into a
 * PagedResult. Paged and PagedResultBase carry the same page counters and row-range math, and
 * PagedCollection and PagedQueryable attach a collection or a query to them.
 */
using System;
using System.Linq;

namespace BELROREN.Domain.Services;

public static class EntityExtensions
{
    /// <summary>
    /// Pages are 1-based. Count runs immediately and the page query runs again later. For example,
    /// 25 rows with pageSize 10 and page 3 gives PageCount 3, skip 20 and 5 results.
    /// </summary>
    public static PagedResult<T> GetPaged<T>(this IQueryable<T> query,
        int page, int pageSize) where T : class
    {
        var result = new PagedResult<T>();
        result.CurrentPage = page;
        result.PageSize = pageSize;
        result.RowCount = query.Count();

        var pageCount = (double)result.RowCount / pageSize;
        result.PageCount = (int)Math.Ceiling(pageCount);

        var skip = (page - 1) * pageSize;
        // AsEnumerable does not run the query; the Skip/Take runs when Results is enumerated.
        result.Results = query.Skip(skip).Take(pageSize).AsEnumerable();

        return result;
    }
}

public class Paged
{
    public int CurrentPage { get; set; }
    public int PageCount { get; set; }
    public int PageSize { get; set; }
    public int RowCount { get; set; }

    /// <summary>
    /// Gives a 1-based row range. For example, page 3 of size 10 with 25 rows gives FirstRowOnPage
    /// 21 and LastRowOnPage 25, because LastRowOnPage is capped at RowCount.
    /// </summary>
    public int FirstRowOnPage
    {
        get { return (CurrentPage - 1) * PageSize + 1; }
    }

    public int LastRowOnPage
    {
        get { return Math.Min(CurrentPage * PageSize, RowCount); }
    }
}

public class PagedCollection<T> : Paged where T : class
{
    public System.Collections.Generic.ICollection<T> Collection { get; set; }
}

public class PagedQueryable<T> : Paged where T : class
{
    public IQueryable<T> Collection { get; set; }
}

public class PagedResult<T> : PagedResultBase where T : class
{
    /// <summary>
    /// Starts as an empty set, so a new result does not have null Results.
    /// </summary>
    public System.Collections.Generic.IEnumerable<T> Results { get; set; } =
        new System.Collections.Generic.HashSet<T>();
}

public abstract class PagedResultBase
{
    public int CurrentPage { get; set; }
    public int PageCount { get; set; }
    public int PageSize { get; set; }
    public int RowCount { get; set; }

    public int FirstRowOnPage
    {
        get { return (CurrentPage - 1) * PageSize + 1; }
    }

    public int LastRowOnPage
    {
        get { return Math.Min(CurrentPage * PageSize, RowCount); }
    }
}
