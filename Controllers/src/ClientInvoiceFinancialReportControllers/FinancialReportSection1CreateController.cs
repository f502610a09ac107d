/*
 * Handles POST api/FinancialReportSection1Create by sending the section 1 data from the body, the
 * user id and a new presenter through MediatR. Unlike the other create endpoints, it returns the
 * presenter's dictionary instead of a fixed message.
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
    public class FinancialReportSection1CreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection1CreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create([FromBody]FinancialReportSection1CreateData section1, int loggedUserId)
        {
            var presenter = new FinancialReportSection1CreatedPresenter();

            await _mediator.Send(new FinancialReportSection1CreateInputPort(section1, loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
