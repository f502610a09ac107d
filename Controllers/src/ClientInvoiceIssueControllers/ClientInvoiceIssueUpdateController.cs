using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.Issue;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace Controllers.ClientInvoiceIssueControllers
{
    /// <summary>
    /// Proporciona endpoints de API para actualizar incidencias de una factura de cliente.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceIssueUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ClientInvoiceIssueUpdateController"/>.
        /// </summary>
        /// <param name="mediator">El mediador utilizado para gestionar las solicitudes.</param>
        public ClientInvoiceIssueUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Actualiza una incidencia de una factura de cliente.
        /// </summary>
        /// <param name="issue">Datos de la incidencia a actualizar.</param>
        /// <param name="loggedUserId">Identificador del usuario que realiza la solicitud.</param>
        /// <returns>Un mensaje indicando que la incidencia ha sido actualizada.</returns>
        [HttpPut]
        public async Task<string> Update(IssueUpdateData issue, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceIssueUpdateInputPort(issue, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
