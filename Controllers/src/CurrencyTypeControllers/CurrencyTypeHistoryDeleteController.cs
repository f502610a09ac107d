/*
 * Handles DELETE api/CurrencyTypeHistoryDelete/{currencyTypeHistoryId}, integer ids only. That id
 * and a query-string loggedUserId are sent through MediatR in an input port, then a fixed deleted
 * message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CurrencyTypeUseCases.Requests;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeHistoryDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{currencyTypeHistoryId:int}")]
    public async Task<string> Delete(int currencyTypeHistoryId, int loggedUserId)
    {
        var inputPort = new CurrencyTypeHistoryDeleteInputPort(currencyTypeHistoryId, loggedUserId);
        await _mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
