/*
 * Handles DELETE api/FinancialReportSection2Delete/{section2Id}. It sends that id and the query's
 * loggedUserId through MediatR as a delete input port, then returns a fixed deleted message.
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
    public class FinancialReportSection2DeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public FinancialReportSection2DeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{section2Id:int}")]
        public async Task<string> Delete(int section2Id, int loggedUserId)
        {
            var inputPort = new FinancialReportSection2DeleteInputPort(section2Id, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
