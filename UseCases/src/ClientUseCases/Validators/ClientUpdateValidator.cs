using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase de validación para la solicitud de actualización del cliente
    /// </summary>
    public class ClientUpdateValidator : AbstractValidator<ClientUpdateInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientUpdateValidator()
        {
            //Validación del cliente. El nombre no debe ser vacio
            RuleFor(p => p.Client.Name).NotEmpty().WithMessage("Debe especificar el nombre del cliente");
            //Validación del identificador del cliente. No puede ser menor o igual a cero
            RuleFor(p => p.Client.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            //Validación del identificador del usuario autenticado. No puede ser menor o igual a cero
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
}
