/*
 * Answers GET api/FinancialReportSection1List?invoiceId=... by sending the invoice id with a new
 * presenter through MediatR. It returns the presenter's list of section-one items after the send
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection1ListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection1ListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<FinancialReportSection1ListItem>> Get(int invoiceId)
        {
            var presenter = new FinancialReportSection1ListPresenter();
            var inputPort = new FinancialReportSection1ListInputPort(invoiceId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
