/*
 * Holds the field rules shared by the create and update validators, applied to the common edit
 * data they both carry.
 */
using FluentValidation;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace UseCases.SupplierInvoiceDetailUseCases.Validators;

public class SupplierInvoiceDetailValidator : AbstractValidator<SupplierInvoiceDetailCommonEditData>
{
    public SupplierInvoiceDetailValidator()
    {
        // NotEmpty also rejects a null description and one made only of whitespace.
        RuleFor(p => p.Description).NotEmpty().WithMessage("Debe especificar la descripción");
        RuleFor(p => p.ExpenseId).GreaterThan(0).WithMessage("Debe especifiacr el tipo de gasto");
        RuleFor(p => p.ProjectId).GreaterThan(0).WithMessage("Debe especificar el proyecto");
    }
}
