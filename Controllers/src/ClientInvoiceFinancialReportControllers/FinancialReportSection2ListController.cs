/*
 * Answers GET api/FinancialReportSection2List?invoiceId=... by sending the invoice id with a new
 * presenter through MediatR. It returns the presenter's list of section-two items once the send
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection2ListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection2ListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<FinancialReportSection2ListItem>> Get(int invoiceId)
        {
            var presenter = new FinancialReportSection2ListPresenter();
            var inputPort = new FinancialReportSection2ListInputPort(invoiceId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
