using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace Controllers.ClientInvoiceIssueControllers
{
    /// <summary>
    /// Proporciona endpoints de API para resolver incidencias de una factura de cliente.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceIssueSolveController : ControllerBase
    {
        private readonly IMediator _mediator;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ClientInvoiceIssueSolveController"/>.
        /// </summary>
        /// <param name="mediator">El mediador utilizado para gestionar las solicitudes.</param>
        public ClientInvoiceIssueSolveController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Resuelve una incidencia de una factura de cliente.
        /// </summary>
        /// <param name="issueId">Identificador de la incidencia a resolver.</param>
        /// <param name="loggedUserId">Identificador del usuario que realiza la solicitud.</param>
        /// <returns>Un mensaje indicando que la incidencia ha sido resuelta.</returns>
        [HttpPatch("{issueId:int}")]
        public async Task<string> Solve(int issueId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceIssueSolveInputPort(issueId, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
