using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Validador de la información para aprobar el documento
    /// </summary>
    public class ClientDocumentForApprovalValidator : AbstractValidator<ClientDocumentForApprovalInputPort>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClientDocumentForApprovalValidator()
        {
            // Debe especificar identificador del documento
            RuleFor(p => p.DocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            // Debe especificar el identificador del usuario autenticado
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario registrado");
        }
    }
}
