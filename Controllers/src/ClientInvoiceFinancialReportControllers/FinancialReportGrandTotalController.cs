/*
 * Serves GET api/FinancialReportGrandTotal?invoiceId=N and returns a list of decimals for one
 * invoice. A new presenter travels inside the request sent through MediatR, and its Content is
 * returned once the send completes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportGrandTotalController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportGrandTotalController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<decimal>> Get(int invoiceId)
        {
            // A new presenter on each call keeps the results of concurrent requests apart.
            var presenter = new FinancialReportGrandTotalPresenter();

            await _mediator.Send(new FinancialReportGrandTotalInputPort(invoiceId, presenter));

            return presenter.Content;
        }
    }
}
