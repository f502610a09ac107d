/*
 * Lists regions for GET api/RegionAdvancedList, which takes no input. A new presenter is wrapped
 * in the request and sent through MediatR, and its Content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RegionPresenters;
using UseCases.RegionUseCases.Requests;
using UseCasesDTOs.Region;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<RegionAdvancedListItem>> Get()
    {
        var presenter = new RegionAdvancedListPresenter();
        await _mediator.Send(new RegionAdvancedListInputPort(presenter));
        // Keep this after the awaited Send, because reading it earlier would return the presenter
        // before the request has run.
        return presenter.Content;
    }
}
