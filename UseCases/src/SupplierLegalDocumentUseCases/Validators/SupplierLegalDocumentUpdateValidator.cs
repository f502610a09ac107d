/*
 * Checks an update request: it runs the same shared file and payment rules as creation on
 * UpdateData and requires positive record and logged-user ids.
 */
using FluentValidation;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentUpdateValidator : AbstractValidator<SupplierLegalDocumentUpdateInputPort>
{
    public SupplierLegalDocumentUpdateValidator()
    {
        RuleFor(p => p.UpdateData).SetValidator(new SupplierLegalDocumentValidator());
        RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
