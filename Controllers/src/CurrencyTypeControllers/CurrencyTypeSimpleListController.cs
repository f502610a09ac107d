/*
 * Handles GET api/CurrencyTypeSimpleList by sending a new presenter inside an input port through
 * MediatR and returning the presenter's Content list after the awaited Send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.CurrencyTypePresenters;
using UseCases.CurrencyTypeUseCases.Requests;
using UseCasesDTOs.CurrencyType;

namespace Controllers.CurrencyTypeControllers;
[Route("api/[controller]")]
[ApiController]
public class CurrencyTypeSimpleListController(IMediator mediator): ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<CurrencyTypeSimpleListItem>> Get()
    {
        var presenter = new CurrencyTypeSimpleListPresenter();
        var input = new CurrencyTypeSimpleListInputPort(presenter);
        await _mediator.Send(input);
        return presenter.Content;
    }
}
