using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase para la validación de la solicitud de eliminación del cliente
    /// </summary>
    public class ClientDeleteValidator : AbstractValidator<ClientDeleteInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientDeleteValidator()
        {
            //El ClientId debe tener un valor mayor a cero
            RuleFor(p => p.ClientId).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            //El LoggedUserId debe tener un valor mayor a cero
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
