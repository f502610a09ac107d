/*
 * Validates the rejection of an issued invoice from nested cancellation data, checking the length
 * of the support email file name, the required comments, the invoice id and the logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceRejectInvoiceValidator : AbstractValidator<ClientInvoiceRejectInvoiceInputPort>
{
    public ClientInvoiceRejectInvoiceValidator()
    {
        // A null file name passes, since length checks skip null; a name longer than 180
        // characters fails.
        RuleFor(p => p.CanceledInvoice.SupportEmailFile).Cascade(CascadeMode.Stop).MaximumLength(180).WithMessage("El nombre del archivo de correo de soporte no puede exceder de 150 caracteres");
        RuleFor(p => p.CanceledInvoice.Comments).NotEmpty().WithMessage("Debe especificar las observaciones de la cancelación");
        RuleFor(p => p.CanceledInvoice.ClientInvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
