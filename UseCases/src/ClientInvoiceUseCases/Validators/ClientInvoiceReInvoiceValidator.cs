/*
 * Validates a re-invoice request carried in nested data, checking the target invoice id, the
 * length of the optional document name, the required comments and the logged user id.
 */
using FluentValidation;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceReInvoiceValidator : AbstractValidator<ClientInvoiceReInvoiceInputPort>
{
    public ClientInvoiceReInvoiceValidator()
    {
        RuleFor(p => p.ReInvoiceData.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura a re-facturar");
        // Length checks skip null, so a missing document name passes, while a name of 181
        // characters fails.
        RuleFor(p => p.ReInvoiceData.ClientRequestDocument).MaximumLength(180).WithMessage("El nombre del archivo no puede exceder de 150 caracteres");
        RuleFor(p => p.ReInvoiceData.Comments).NotEmpty().WithMessage("Debe especificar las observaciones de la solicitud de re-facturación");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
