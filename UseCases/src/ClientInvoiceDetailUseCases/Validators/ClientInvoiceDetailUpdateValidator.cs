/*
 * Validates an invoice detail update by reusing the shared description and amount rules, then
 * requiring a positive existing detail Id and a positive logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailUpdateValidator : AbstractValidator<ClientInvoiceDetailUpdateInputPort>
{
    #region Constructors

    public ClientInvoiceDetailUpdateValidator()
    {
        RuleFor(p => p.Detail)
            .SetValidator(new ClientInvoiceDetailValidator());
        // Checks the detail's own Id, where the create validator checks the invoice master id.
        RuleFor(p => p.Detail.Id)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del usuario autenticado");
    }

    #endregion
}
