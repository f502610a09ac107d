/*
 * Rejects an operational report request unless its LoggedUserId is greater than zero.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators
{
    public class OperationalReportValidator : AbstractValidator<OperationalReportInputPort>
    {
        public OperationalReportValidator()
        {
            // A zero or negative id fails with this message.
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
