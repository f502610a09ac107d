/*
 * Request to deregister an employee, handled by EmployeeDeregisterInteractor. Info has the same
 * shape as the edit request's payload, and the nested validator applies the same authentication
 * and presence rules.
 */
using Domain.Services.Security;
using FluentValidation;
using MediatR;
using static UseCases.EmployeeUseCases.Requests.EmployeeDeregisterInputPort;

namespace UseCases.EmployeeUseCases.Requests
{
    public record EmployeeDeregisterInputPort(int LoggedUserId, EmployeeDeregister Info) : IRequest
    {
        /// <summary>
        /// Null in a returned flag or in DeregisteredFromBenefits means unanswered. The handler
        /// rejects null only for items assigned to the employee or when a benefit is set, and
        /// Comments may be null.
        /// </summary>
        public record EmployeeDeregister(int EmployeeId, int DeregisterTypeId, bool? ComputerReturned,
            bool? CelReturned, bool? PersonalProtectionKitReturned, bool? DeregisteredFromBenefits,
            DateTime DeregisterDate, DateTime PaymentDate, string? Comments, bool Rehirable);

        public class Validator : AbstractValidator<EmployeeDeregisterInputPort>
        {
            public Validator(IAuthenticationService authenticationService)
            {
                // LoggedUserId is passed to IsAuthenticated as the predicate.
                RuleFor(x => x.LoggedUserId).Must(authenticationService.IsAuthenticated);

                RuleFor(p => p.Info).NotNull();

                RuleFor(p => p.Info.EmployeeId).NotNull().WithMessage("'ID' del colaborador no especificado");
                RuleFor(p => p.Info.DeregisterTypeId).NotNull().WithMessage("'ID' del tipo de baja no especificado");
                RuleFor(p => p.Info.DeregisterDate).NotNull().WithMessage("'Fecha de Baja' no especificada");
                RuleFor(p => p.Info.PaymentDate).NotNull().WithMessage("'Fecha de Pago' no especificada");
                RuleFor(p => p.Info.Rehirable).NotNull().WithMessage("No ha especificado si el colaborador es recontratable");
            }
        }
    }
}
