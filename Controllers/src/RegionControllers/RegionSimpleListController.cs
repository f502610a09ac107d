/*
 * Returns regions as GenericCatalog items for GET api/RegionSimpleList. The items are gathered
 * through a presenter that travels inside the MediatR request.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RegionPresenters;
using UseCases.RegionUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet] public async Task<List<GenericCatalog>> Get()
    {
        // A new presenter is created on every call, so one request's Content is never shared with
        // another request.
        var presenter = new RegionSimpleListPresenter();
        await _mediator.Send(new RegionSimpleListInputPort(presenter));
        return presenter.Content;
    }
}
