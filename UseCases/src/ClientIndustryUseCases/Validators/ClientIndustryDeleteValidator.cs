/*
 * Rejects a delete request unless both the record id and the logged-user id are greater than zero.
 */
using FluentValidation;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.Validators;

public class ClientIndustryDeleteValidator : AbstractValidator<ClientIndustryDeleteInputPort>
{
    public ClientIndustryDeleteValidator()
    {
        // The two rules are independent, so a request with both ids at zero gets both messages.
        RuleFor(p => p.ClientIndustryId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");

        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
