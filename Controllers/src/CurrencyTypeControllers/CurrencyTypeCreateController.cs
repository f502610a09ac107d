/*
 * Handles POST api/CurrencyTypeCreate: CurrencyTypeCreateData from the body and loggedUserId from
 * the query string are sent through MediatR in one input port, then a fixed created message is
 * returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPost]
    public async Task<string> Create([FromBody] CurrencyTypeCreateData currencyType, int loggedUserId)
    {
        var input = new CurrencyTypeCreateInputPort(currencyType, loggedUserId);
        await _mediator.Send(input);
        return GenericMessagePresenter.CreatedMessage;
    }
}
