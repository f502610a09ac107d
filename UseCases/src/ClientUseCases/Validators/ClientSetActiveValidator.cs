using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase para la validación de la solicitud para colocar como activo a un cliente
    /// </summary>
    public class ClientSetActiveValidator : AbstractValidator<ClientSetActiveInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientSetActiveValidator()
        {
            //La clave del cliente debe tener un valor mayor a cero
            RuleFor(p => p.ClientId).GreaterThan(0).WithMessage("Debe especificar el identificador del rgistro");
            //La clave del usuario logueado debe tener un valor mayor a cero
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
