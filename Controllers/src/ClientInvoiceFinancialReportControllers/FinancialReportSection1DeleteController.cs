/*
 * Handles DELETE api/FinancialReportSection1Delete/{section1Id} by sending the id and the acting
 * user's id through MediatR without a presenter.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection1DeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection1DeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{section1Id:int}")]
        public async Task<string> Delete(int section1Id, int loggedUserId)
        {
            await _mediator.Send(new FinancialReportSection1DeleteInputPort(section1Id, loggedUserId));

            // This line runs only if Send completes without throwing, and the text is a fixed
            // deleted message rather than data from the handler.
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
