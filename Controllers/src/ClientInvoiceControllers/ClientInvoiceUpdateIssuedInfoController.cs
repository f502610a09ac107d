/*
 * Updates an invoice's issued information on PATCH from a ClientInvoiceMasterIssuedData body and
 * returns the updated message.
 */
using System;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceUpdateIssuedInfoController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceUpdateIssuedInfoController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(
            [FromBody] ClientInvoiceMasterIssuedData issuedData, int loggedUserId)
        {
            // The body and loggedUserId go into the input port. Any failure surfaces as an
            // exception from Send, not as a different reply.
            await _mediator.Send(new ClientInvoiceUpdateIssuedInfoInputPort(issuedData, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
