using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;


namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Validador
    /// </summary>
    public class ClientDocumentDeleteValidator : AbstractValidator<ClientDocumentDeleteInputPort>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClientDocumentDeleteValidator()
        {
            // Debe especificar el identificador del documento a borrar
            RuleFor(p => p.ClientDocumentId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            // Debe especificar el identificador del usuario autenticado
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");


        }
    }
}
