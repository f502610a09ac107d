/*
 * FluentValidation rule sets for employee document requests: one validator checks the editable
 * document fields, and the create validator reuses it for the nested document before adding its
 * own employee and user checks. The delete and advanced-list validators only require positive
 * identifiers. Each failed rule adds its Spanish message to the result.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using FluentValidation;
using UseCases.EmployeeDocumentUseCases.Requests;
using UseCasesDTOs.EmployeeDocument;

namespace UseCases.EmployeeDocumentUseCases.Validators
{
    public class EmployeeDocumentValidator : AbstractValidator<EmployeeDocumentCommonEditableData>
    {
        public EmployeeDocumentValidator()
        {
            RuleFor(p => p.DocumentTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de documento");
            // Cascade Stop skips the length check when the name is empty, so an empty name yields
            // just one message; a 100-character name passes and a 101-character name fails.
            RuleFor(p => p.FileName).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar el nombre del archivo").
                MaximumLength(100).WithMessage("El nombre del archivo del documento no puede exceder de 100 carcteres");
            RuleFor(p => p.FilePath).NotEmpty().WithMessage("Debe especificar la ruta del archivo");
        }
    }

    public class EmployeeDocumentAdvancedListValidator: AbstractValidator<EmployeeDocument>
    {
        public EmployeeDocumentAdvancedListValidator()
        {
            RuleFor(p => p.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");
        }
    }

    public class EmployeeDocumentCreateValidator : AbstractValidator<EmployeeDocumentCreateInputPort>
    {
        public EmployeeDocumentCreateValidator()
        {
            // Runs every rule of EmployeeDocumentValidator against the nested document, so its
            // messages are added to this validator's result.
            RuleFor(p => p.EmployeeDocument).SetValidator(new EmployeeDocumentValidator());
            RuleFor(p => p.EmployeeDocument.EmployeeId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }

    public class EmployeeDocumentDeleteValidator : AbstractValidator<EmployeeDocumentDeleteInputPort>
    {
        public EmployeeDocumentDeleteValidator()
        {
            RuleFor(p => p.EmployeeDocumentId).GreaterThan(0).WithMessage("Debe especificar el identificador del colaborador");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
