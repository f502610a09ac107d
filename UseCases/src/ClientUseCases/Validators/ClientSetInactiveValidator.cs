using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase para la validación de la solicitud para colocar como inactivo a un cliente
    /// </summary>
    public class ClientSetInactiveValidator : AbstractValidator<ClientSetInactiveInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientSetInactiveValidator()
        {
            //La clave del cliente debe tener un valor mayor a cero
            RuleFor(p => p.ClientId).GreaterThan(0).WithMessage("Debe especificar el identificador del rgistro");
            //La clave del usuario logueado debe tener un valor mayor a cero
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
            //El motivo por el cual se inactiva a cliente debe tener un valor no vacío
            RuleFor(p => p.Notes).NotEmpty().WithMessage("Debe especificar la razón por la que se inactiva el cliente");
        }
    }
}
