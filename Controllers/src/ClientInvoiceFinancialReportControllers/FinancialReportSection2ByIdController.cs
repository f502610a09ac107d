/*
 * Answers GET api/FinancialReportSection2ById/{section2Id} by sending the section-two id and a new
 * select presenter through MediatR. It returns the single record the presenter holds once the send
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
    public class FinancialReportSection2ByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection2ByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The id must be an integer route segment; any other value does not match this route.
        /// </summary>
        [HttpGet("{section2Id:int}")]
        public async Task<FinancialReportSection2SelectData> Get(int section2Id)
        {
            var presenter = new FinancialReportSection2SelectPresenter();
            var inputPort = new FinancialReportSection2ByIdInputPort(section2Id, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
