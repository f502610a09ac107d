using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase de validación para la solicitud de creación del cliente
    /// </summary>
    public class ClientCreateValidator : AbstractValidator<ClientCreateInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientCreateValidator()
        {            
            //Validación del nombre del cliente. No puede ser vacío
            RuleFor(p => p.Client.Name).NotEmpty().WithMessage("Debe especificar el nombre del cliente");
            //Validación del idnetificador del usuario autenticado. No puede ser menor o igual a cero
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario atenticado");
        }
    }
}
