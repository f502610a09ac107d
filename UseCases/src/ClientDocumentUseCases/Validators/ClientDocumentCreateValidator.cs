using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Validador
    /// </summary>
    public class ClientDocumentCreateValidator : AbstractValidator<ClientDocumentCreateInputPort>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClientDocumentCreateValidator()
        {
            // Debe especificar el identificador de la razón social
            RuleFor(p => p.ClientDocument.ClientBusinessId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador de la razón social");

            // Debe especificar el identificador del usuario autenticado
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");

            //Validar el nombre del archivo
            RuleFor(p => p.ClientDocument.FileName)
                .NotEmpty()
                .WithMessage("Debe especificar el nombre del archivo")
                .MaximumLength(100)
                .WithMessage("El nombre del archivo no puede exceder de 100 caracteres");

            //Validar la ruta del archivo
            RuleFor(p => p.ClientDocument.FilePath)
                .NotEmpty()
                .WithMessage("Debe especificar la ruta del archivo")
                .MaximumLength(150)
                .WithMessage("La ruta del archivo no puede exceder de 150 caracteres");

            // Validar el DTO de datos del documento que se va a crear
            RuleFor(p => p.ClientDocument)
                .SetValidator(new ClientDocumentValidator());
        }
    }
}
