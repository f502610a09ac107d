/*
 * Sets FluentValidation rules for a file-create request: the file name must be present and at most
 * 150 characters long, and the document id and logged-in user id must both be positive.
 */
using FluentValidation;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Validators
{
    public class SupplierLegalDocumentFileCreateValidator : AbstractValidator<SupplierLegalDocumentFileCreateInputPort>
    {
        public SupplierLegalDocumentFileCreateValidator()
        {
            // CascadeMode.Stop skips the length check when the name is empty, so an empty name
            // gives one message rather than two.
            RuleFor(p => p.DocumentFile.FileName).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar el nombre del archivo").MaximumLength(150).WithMessage("El nombre del archivo no puede exceder de 150 caracteres");
            RuleFor(p => p.SupplierLegalDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del contrato");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
