using FluentValidation;
using UseCasesDTOs.ClientDocument;

namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Reglas comunes de los datos del documento, usadas por los validadores de creación y de
    /// actualización
    /// </summary>
    public class ClientDocumentValidator : AbstractValidator<ClientDocumentCommonEditableData>
    {
        public ClientDocumentValidator()
        {
            RuleFor(p => p.DocumentTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de documento");
        }
    }
}
