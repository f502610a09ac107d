/*
 * Validates a request to update a supplier invoice detail. The shared detail rules run on the
 * update data, and the record identifier and logged-in user identifier must be positive.
 */
using FluentValidation;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailUpdateValidator : AbstractValidator<SupplierInvoiceDetailUpdateInputPort>
{
    public SupplierInvoiceDetailUpdateValidator()
    {
        RuleFor(p => p.UpdateData).SetValidator(new SupplierInvoiceDetailValidator());
        // Unlike creation, no supplier invoice identifier is checked; only the record's own id is
        // required.
        RuleFor(p => p.UpdateData.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
