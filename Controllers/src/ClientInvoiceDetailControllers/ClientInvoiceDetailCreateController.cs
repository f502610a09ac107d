/*
 * Handles POST api/ClientInvoiceDetailCreate. The new detail comes from the JSON body and the
 * creator's id from the query; both go to MediatR with a created presenter, whose dictionary is
 * returned.
 */
using System.Collections.Generic;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceDetailPresenters;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Controllers.ClientInvoiceDetailControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceDetailCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoiceDetailCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create([FromBody] ClientInvoiceDetailCreateData detail, int loggedUserId)
        {
            var presenter = new ClientInvoiceDetailCreatedPresenter();
            var inputPort = new ClientInvoiceDetailCreateInputPort(detail, loggedUserId, presenter);
            await _mediator.Send(inputPort);
            // The response is the presenter's dictionary as filled during Send, returned with the
            // default 200 status rather than 201.
            return presenter.Content;
        }
    }
}
