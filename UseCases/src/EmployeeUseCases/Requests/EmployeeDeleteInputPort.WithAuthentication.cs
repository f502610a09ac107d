/*
 * Request to delete one employee, handled by EmployeeDeleteInteractor. Its nested validator
 * receives IAuthenticationService through its constructor, passes LoggedUserId to IsAuthenticated
 * and requires an employee id.
 */
using Domain.Services.Security;
using FluentValidation;
using MediatR;
using static UseCases.EmployeeUseCases.Requests.EmployeeDeleteInputPort;

namespace UseCases.EmployeeUseCases.Requests
{
    public record EmployeeDeleteInputPort(int LoggedUserId, int EmployeeId) : IRequest
    {
        public class Validator : AbstractValidator<EmployeeDeleteInputPort>
        {
            public Validator(IAuthenticationService authenticationService)
            {
                RuleFor(x => x.LoggedUserId).Must(authenticationService.IsAuthenticated);

                RuleFor(p => p.EmployeeId).NotNull().WithMessage("'ID de colaborador' no especificado");
            }
        }
    }
}
