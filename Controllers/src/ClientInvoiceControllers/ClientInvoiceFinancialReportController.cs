/*
 * Answers GET api/ClientInvoiceFinancialReport/{invoiceId} by sending the id and a new presenter
 * through MediatR. It returns the single report object the presenter holds.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceFinancialReportController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceFinancialReportController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{invoiceId:int}")]
        public async Task<ClientInvoiceFinancialReport> Get(int invoiceId)
        {
            var presenter = new ClientInvoiceFinancialReportPresenter();
            // The request type is FinancialReportSelectInputPort, not one named after this
            // controller.
            var inputPort = new FinancialReportSelectInputPort(invoiceId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
