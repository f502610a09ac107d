/*
 * Reduces users to id, username and upper-cased employee full name for a simple list, in input
 * order.
 */
using UseCases._Common.Ports;
using UseCasesDTOs.User;

namespace Presenters.UserPresenters;

public class UserSimpleListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.User>, List<UserSimpleItem>>, IOutputPort<IEnumerable<BELROREN.Domain.POCOEntities.User>>
{
    public List<UserSimpleItem> Content { get; private set; } = null!;

    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.User> response)
    {
        // Employee must be non-null, or this throws. A null FullName stays null.
        Content = response.Select(u => new UserSimpleItem
        {
            Id = u.Id,
            Username = u.Username,
            FullName = u.Employee.FullName?.ToUpper(),
        }).ToList();
    }
}
