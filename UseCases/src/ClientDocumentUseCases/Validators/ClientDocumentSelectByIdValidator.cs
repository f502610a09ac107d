using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.Validators
{

    /// <summary>
    /// Validador de la información para obtener los datos de un documento
    /// </summary>
    public class ClientDocumentSelectByIdValidator : AbstractValidator<ClientDocumentSelectByIdInputPort>
    {
        /// Constructor
        public ClientDocumentSelectByIdValidator()
        {
            // Debe especificar el identificador del documento
            RuleFor(p => p.Id)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");
        }
    }
}
