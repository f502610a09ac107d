/*
 * Maps a single issue to the same item type as the list presenter, with the date formatted as dd
 * MMM yyyy in es-US culture and uppercased.
 */
using System.Globalization;
using BELROREN.Domain.POCOEntities;
using UseCasesDTOs.Issue;

namespace Presenters.IssuePresenters;

public class IssueSelectedPresenter : IPresenter<Issue, IssueAdvancedListItem>
{
    public void Handle(Issue response)
    {
        // RegisteredBy is copied without uppercasing.
        Content = new IssueAdvancedListItem()
        {
            Id = response.Id,
            Description = response.Description,
            DateTime = response.DateTime.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper(),
            RegisteredBy = response.RegisteredBy,
            Solved = response.Solved
        };
    }

    public IssueAdvancedListItem Content { get; private set; }
}
