/*
 * Serves GET api/FinancialReportSection1ById/{section1Id} and returns one section 1 record. The id
 * and a new presenter go into a MediatR request, and after the send completes the presenter's
 * Content becomes the response body.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;
using MediatR;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection1ByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection1ByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Because of the int constraint, a non-numeric segment does not match this route, so the
        /// action never runs for it.
        /// </summary>
        [HttpGet("{section1Id:int}")]
        public async Task<FinancialReportSection1SelectData> Get(int section1Id)
        {
            var presenter = new FinancialReportSection1SelectPresenter();

            await _mediator.Send(new FinancialReportSection1ByIdInputPort(section1Id, presenter));

            return presenter.Content;
        }
    }
}
