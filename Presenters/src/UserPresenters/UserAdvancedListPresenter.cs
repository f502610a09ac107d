/*
 * Builds the user list view with id, username, upper-cased employee name and profile, and status
 * description text, in input order.
 */
using BELROREN.Domain._Common.Extensions;
using UseCases._Common.Ports;
using UseCasesDTOs.User;

namespace Presenters.UserPresenters;

public class UserAdvancedListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.User>, List<UserAdvancedItem>>, IOutputPort<IEnumerable<BELROREN.Domain.POCOEntities.User>>
{
    public List<UserAdvancedItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.User> response)
    {
        // Employee and Employee.Profile must be non-null, while FullName and Description may be
        // null. Username and Status are not upper-cased.
        Content = response.Select(u => new UserAdvancedItem
        {
            Id = u.Id,
            Username = u.Username,
            FullName = u.Employee.FullName?.ToUpper(),
            ProfileName = u.Employee.Profile.Description?.ToUpper(),
            Status = u.Status.GetDescription()
        }).ToList();
    }
}
