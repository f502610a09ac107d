/*
 * Maps issues to list items, rendering the date as day, abbreviated month and year in es-US
 * culture, uppercased.
 */
using System.Globalization;
using BELROREN.Domain.POCOEntities;
using UseCasesDTOs.Issue;

namespace Presenters.IssuePresenters;

public class IssueAdvancedListPresenter : IPresenter<IEnumerable<Issue>,
    List<IssueAdvancedListItem>>
{
    public void Handle(IEnumerable<Issue> response)
    {
        // RegisteredBy is uppercased without a null check, so a null value throws; the list keeps
        // input order.
        Content = response.Select(pi => new IssueAdvancedListItem()
        {
            Id = pi.Id,
            Description = pi.Description,
            DateTime = pi.DateTime.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(),
            Solved = pi.Solved,
            RegisteredBy = pi.RegisteredBy.ToUpper()
        }).ToList();
    }

    public List<IssueAdvancedListItem> Content { get; private set; }
}
