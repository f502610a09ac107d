/*
 * Handles PATCH api/FinancialReportSection3Update. It takes the invoice id, description, markup
 * and user id from the query string, sends them through MediatR in one input port, and returns a
 * fixed update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection3UpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection3UpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(int invoiceId, string description, decimal markup, int loggedUserId)
        {
            // The input port takes markup before description, the reverse of the action's
            // parameter order, so keep them matched if either signature changes.
            var inputPort = new FinancialReportSection3UpdateInputPort(invoiceId, markup, description, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
