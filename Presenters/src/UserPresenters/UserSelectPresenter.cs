/*
 * Maps one user into the UserSelect detail view. It adds EmployeeId to the same fields the
 * advanced list uses.
 */
using BELROREN.Domain._Common.Extensions;
using UseCases._Common.Ports;
using UseCasesDTOs.User;

namespace Presenters.UserPresenters;

public class UserSelectPresenter : IPresenter<BELROREN.Domain.POCOEntities.User, UserSelect>, IOutputPort<BELROREN.Domain.POCOEntities.User>
{
    public UserSelect Content { get; private set; } = null!;

    public void Handle(BELROREN.Domain.POCOEntities.User response)
    {
        // Employee and its Profile are required, and FullName and Description may be null. Status
        // stays in its description case.
        Content = new UserSelect()
        {
            Id = response.Id,
            Username = response.Username,
            FullName = response.Employee.FullName?.ToUpper(),
            ProfileName = response.Employee.Profile.Description?.ToUpper(),
            Status = response.Status.GetDescription(),
            EmployeeId = response.EmployeeId
        };
    }
}
