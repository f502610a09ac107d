using BELROREN.Domain.Interfaces;
using FluentValidation;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.Validators
{
    /// <summary>
    /// Approval by Norvatec requires a positive period id and a positive authenticated user id.
    /// </summary>
    public class ManHoursApproveByNorvatecValidator : AbstractValidator<ManHoursApproveByNorvatecInputPort>
    {
        public ManHoursApproveByNorvatecValidator()
        {
            RuleFor(p => p.PeriodId)
              .GreaterThan(0).WithMessage("debe especificar el identificador del periodo");
            
            // Zero or negative user ids are rejected with the message below.
            RuleFor(p => p.LoggedUserId)
             .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
