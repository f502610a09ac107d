/*
 * Handles DELETE api/CurrencyTypeDelete/{currencyTypeId}, integer ids only. The id and a
 * query-string loggedUserId are sent through MediatR, and a fixed deleted message follows once
 * Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CurrencyTypeUseCases.Requests;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{currencyTypeId:int}")]
    public async Task<string> Delete(int currencyTypeId, int loggedUserId)
    {
        var inputPort = new CurrencyTypeDeleteInputPort(currencyTypeId, loggedUserId);
        await _mediator.Send(inputPort);
        return GenericMessagePresenter.DeletedMessage;
    }
}
