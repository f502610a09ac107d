using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Validador de la información para rechazar el documento
    /// </summary>
    public class ClientDocumentRejectValidator : AbstractValidator<ClientDocumentRejectInputPort>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClientDocumentRejectValidator()
        {
            // Debe especificar identificador del documento
            RuleFor(p => p.ClientDocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            // Debe especificar el identificador del usuario autenticado
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");

            // Debe indicar la razón del rechazo
            RuleFor(p => p.Notes)
                .NotEmpty()
                .WithMessage("Debe especificar la razón por la que se inactiva la razón social");

        }
    }
}
