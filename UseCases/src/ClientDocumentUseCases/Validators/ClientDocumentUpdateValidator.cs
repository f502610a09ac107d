using FluentValidation;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.Validators
{
    /// <summary>
    /// Validador
    /// </summary>
    public class ClientDocumentUpdateValidator : AbstractValidator<ClientDocumentUpdateInputPort>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClientDocumentUpdateValidator()
        {
            // Debe especificar el identificador del documento a modificar
            RuleFor(p => p.ClientDocument.Id)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del registro");

            // Debe especificar el identificador del usuario autenticado
            RuleFor(p => p.LoggedUserId)
                .GreaterThan(0)
                .WithMessage("Debe especificar el identificador del usuario autenticado");

            //Validar el nombre del archivo
            RuleFor(p => p.ClientDocument.FileName)
                .MaximumLength(100)
                .WithMessage("El nombre del archivo no puede exceder de 100 caracteres");

            //Validar la ruta del archivo
            RuleFor(p => p.ClientDocument.FilePath)               
                .MaximumLength(150)
                .WithMessage("La ruta del archivo no puede exceder de 150 caracteres");

            // Validar el DTO de datos del documento que se va a modificar
            RuleFor(p => p.ClientDocument)
                .SetValidator(new ClientDocumentValidator());
        }
    }
}
