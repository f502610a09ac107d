/*
 * Handles PUT api/FinancialReportSection1Update. It reads the section data from the JSON body and
 * loggedUserId from the query, sends both through MediatR in one input port, and returns a fixed
 * update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection1UpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection1UpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] FinancialReportSection1UpdateData section1, int loggedUserId)
        {
            var inputPort = new FinancialReportSection1UpdateInputPort(section1, loggedUserId);
            // If the send throws, the message is skipped and the exception propagates out of the
            // action.
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
