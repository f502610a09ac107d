/*
 * Handles GET api/CurrencyTypeHistoryList, taking currencyCode from the query string. The code and
 * a new presenter are sent through MediatR, and the presenter's Content list is returned after
 * Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CurrencyTypePresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeHistoryListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet()]
    public async Task<List<CurrencyTypeAdvancedListItem>> Get(string currencyCode)
    {
        var presenter = new CurrencyTypeHistoryListPresenter();
        var inputPort = new CurrencyTypeHistoryListInputPort(currencyCode, presenter);
        await _mediator.Send(inputPort);
        return presenter.Content;
    }

}
