/*
 * FluentValidation rules for the file-list request, with one rule that rejects a document id of
 * zero or below.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Validators;

public class SupplierLegalDocumentFileAdvancedListValidator : AbstractValidator<SupplierLegalDocumentFileAdvancedListInputPort>
{
    public SupplierLegalDocumentFileAdvancedListValidator()
    {
        // An id left at the int default of 0 fails here.
        RuleFor(p => p.SupplierLegalDocumentId)
            .GreaterThan(0)
            .WithMessage("Debe especificar el identificador del documento/contrato");
    }
}
