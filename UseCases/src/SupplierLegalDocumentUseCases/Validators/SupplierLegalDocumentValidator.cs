/*
 * Holds the field rules shared by the create and update validators, which attach it to their edit
 * data through SetValidator.
 */
using FluentValidation;
using UseCasesDTOs.SupplierLegalDocument;

namespace UseCases.SupplierLegalDocumentUseCases.Validators;
public class SupplierLegalDocumentValidator : AbstractValidator<SupplierLegalDocumentCommonEditData>
{
    public SupplierLegalDocumentValidator()
    {
      RuleFor(p => p.FileName).NotEmpty().WithMessage("Debe especificar el nombre del archivo del contrato");
      RuleFor(p => p.FilePath).NotEmpty().WithMessage("Debe especificar la ruta del archivo del contrato");
      RuleFor(p => p.OrderId).NotEmpty().WithMessage("Debe especificar el No. de la rdeon de compra o folio del contrato");
      // The (short) cast makes the bound match the short PaymentDays type. A value of 0 or below
      // fails and 1 passes.
      RuleFor(p => p.PaymentDays).GreaterThan((short)0).WithMessage("Debe especificar el término de pago del proveedor");
    }
}
