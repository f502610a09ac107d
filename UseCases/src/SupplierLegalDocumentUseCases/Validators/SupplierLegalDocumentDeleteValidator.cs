/*
 * Validates a delete request: the document id and the logged-in user id must both be greater than
 * zero. FluentValidation runs each rule, so both failures can be reported together.
 */
using FluentValidation;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentDeleteValidator : AbstractValidator<SupplierLegalDocumentDeleteInputPort>
{
    public SupplierLegalDocumentDeleteValidator()
    {
        RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del archivo de contrato del proveedor");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
