/*
 * Handles GET api/CurrencyTypeAdvancedList: a new presenter is wrapped in an input port and sent
 * through MediatR. Its Content list is returned only after the awaited Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CurrencyTypePresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<CurrencyTypeAdvancedListItem>> Get()
    {
        var presenter = new CurrencyTypeAdvancedListPresenter();
        var input = new CurrencyTypeAdvancedListInputPort(presenter);
        await _mediator.Send(input);
        return presenter.Content;
    }
}
