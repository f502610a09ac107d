/*
 * Checks a business-unit delete request with FluentValidation, requiring both the record id and
 * the authenticated user's id to be positive.
 */
using FluentValidation;
using UseCases.TelnelorBusinessUnitUseCases.Requests;

namespace UseCases.TelnelorBusinessUnitUseCases.Validators;

public class BusinessUnitDeleteValidator : AbstractValidator<BusinessUnitDeleteInputPort>
{
    public BusinessUnitDeleteValidator()
    {
        // Zero and negative ids fail with this message.
        RuleFor(p => p.BusinessUnitId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
