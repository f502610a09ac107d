/*
 * Request for editing an existing deregistration record, handled by
 * EmployeeDeregisterEditInteractor. Its nested validator checks the logged user through
 * IAuthenticationService and checks that Info and its core fields are present.
 */
using Domain.Services.Security;
using FluentValidation;
using MediatR;
using static UseCases.EmployeeUseCases.Requests.EmployeeDeregisterEditInputPort;

namespace UseCases.EmployeeUseCases.Requests
{
    public record EmployeeDeregisterEditInputPort(int LoggedUserId, EmployeeDeregisterEdit Info) : IRequest
    {
        /// <summary>
        /// The nullable flags stay null when not answered. The handler decides per item whether
        /// null is acceptable, based on what the employee has assigned.
        /// </summary>
        public record EmployeeDeregisterEdit(int EmployeeId, int DeregisterTypeId, bool? ComputerReturned,
            bool? CelReturned, bool? PersonalProtectionKitReturned, bool? DeregisteredFromBenefits,
            DateTime DeregisterDate, DateTime PaymentDate, string? Comments, bool Rehirable);

        public class Validator : AbstractValidator<EmployeeDeregisterEditInputPort>
        {
            public Validator(IAuthenticationService authenticationService)
            {
                // IsAuthenticated is used as the predicate and receives the LoggedUserId value.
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
