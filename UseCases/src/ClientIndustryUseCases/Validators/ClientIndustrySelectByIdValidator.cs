/*
 * Accepts a lookup only when Id is greater than zero; zero or a negative value fails with the
 * record message.
 */
using FluentValidation;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.Validators;

public class ClientIndustrySelectByIdValidator : AbstractValidator<ClientIndustryByIdInputPort>
{
    public ClientIndustrySelectByIdValidator()
    {
        RuleFor(p => p.Id)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
    }
}
