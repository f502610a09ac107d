/*
 * Builds a Spanish confirmation sentence naming the new user's username and employee full name.
 */
using UseCases._Common.Ports;

namespace Presenters.UserPresenters;

public class UserCreatedPresenter : IPresenter<BELROREN.Domain.POCOEntities.User, string>, IOutputPort<BELROREN.Domain.POCOEntities.User>
{
    public string Content { get; private set; } = null!;

    public void Handle(BELROREN.Domain.POCOEntities.User response)
    {
        // Employee must be non-null. A null FullName or Username simply appears as empty text in
        // the interpolated string.
        Content = $"El usuario {response.Username} del empleado {response.Employee.FullName} ha sido creado correctamente ";
    }
}
