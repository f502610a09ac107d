/*
 * Answers GET api/FinancialReportSection3ByInvoice/{invoiceId} by sending the invoice id and a new
 * select presenter through MediatR. It returns the single section-three record the presenter holds
 * after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section3;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection3ByInvoiceController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection3ByInvoiceController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Section three is looked up by invoice id, not by an id of its own as section two is.
        /// </summary>
        [HttpGet("{invoiceId:int}")]
        public async Task<FinancialReportSection3SelectData> Get(int invoiceId)
        {
            var presenter = new FinancialReportSection3SelectPresenter();
            var inputPort = new FinancialReportSection3ByInvoiceInputPort(invoiceId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
