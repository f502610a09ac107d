/*
 * Handles PUT api/FinancialReportSection2Update. It reads the section data from the JSON body and
 * loggedUserId from the query, sends both through MediatR, and returns a fixed update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection2UpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection2UpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Unlike the section-two delete and by-id controllers, this route has no id.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] FinancialReportSection2UpdateData section2, int loggedUserId)
        {
            var inputPort = new FinancialReportSection2UpdateInputPort(section2, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
