using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace Controllers.ClientInvoiceIssueControllers
{
    /// <summary>
    /// Proporciona endpoints de API para eliminar incidencias de una factura de cliente.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceIssueDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ClientInvoiceIssueDeleteController"/>.
        /// </summary>
        /// <param name="mediator">El mediador utilizado para gestionar las solicitudes.</param>
        public ClientInvoiceIssueDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Elimina una incidencia de una factura de cliente.
        /// </summary>
        /// <param name="issueId">Identificador de la incidencia a eliminar.</param>
        /// <param name="loggedUserId">Identificador del usuario que realiza la solicitud.</param>
        /// <returns>Un mensaje indicando que la incidencia ha sido eliminada.</returns>
        [HttpDelete("{issueId:int}")]
        public async Task<string> Delete(int issueId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceIssueDeleteInputPort(issueId, loggedUserId));

            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
