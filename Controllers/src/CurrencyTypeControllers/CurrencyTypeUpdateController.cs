/*
 * Handles PUT api/CurrencyTypeUpdate: CurrencyTypeUpdateData from the body and loggedUserId from
 * the query string are sent through MediatR together, and a fixed updated message is returned once
 * Send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPut]
    public async Task<string> Update([FromBody] CurrencyTypeUpdateData currencyType, int loggedUserId)
    {
        var input = new CurrencyTypeUpdateInputPort(currencyType, loggedUserId);
        await _mediator.Send(input);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
