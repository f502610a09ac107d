using FluentValidation;
using UseCases.ClientUseCases.Requests;

namespace UseCases.ClientUseCases.Validators
{
    /// <summary>
    /// Clase para la validación de la solicitud de selección del cliente por su identificador
    /// </summary>
    public class ClientSelectByIdValidator : AbstractValidator<ClientSelectByIdInputPort>
    {        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ClientSelectByIdValidator()
        {
            //El identificador del cliente debe tener un valor mayor a cero
            RuleFor(p => p.Id).GreaterThan(0).WithMessage("Debe especificar el cliente");
        }
    }
}
