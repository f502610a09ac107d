/*
 * Holds the field rules that the create and update validators both plug in through SetValidator on
 * their Detail property.
 */
using FluentValidation;
using UseCasesDTOs.ClientInvoiceDetail;

namespace UseCases.ClientInvoiceDetailUseCases.Validators;

public class ClientInvoiceDetailValidator : AbstractValidator<ClientInvoiceDetailCommonEditableData>
{
    #region Constructors

    public ClientInvoiceDetailValidator()
    {
        // NotEmpty fails for null, empty or whitespace-only text.
        RuleFor(p => p.Description)
            .NotEmpty()
            .WithMessage("Debe especificar la descripción del concepto");
        // Only zero fails; negative amounts such as -50 pass.
        RuleFor(p => p.Amount)
            .NotEqual(0)
            .WithMessage("Debe especificar el monto del concepto");
    }

    #endregion
}
