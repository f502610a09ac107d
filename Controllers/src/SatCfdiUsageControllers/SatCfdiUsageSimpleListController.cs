/*
 * Returns a GenericCatalog list for GET api/SatCfdiUsageSimpleList, which takes no input. A new
 * presenter rides in the MediatR request, and its Content is returned after Send.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters.SatCfdiUsagePresenters;
using UseCases.SatCfdiUsageUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.SatCfdiUsageControllers;

[Route("api/[controller]")]
[ApiController]
public class SatCfdiUsageSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SatCfdiUsageSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get()
    {
        var presenter = new SatCfdiUsageSimpleListPresenter();
        await _mediator.Send(new SatCfdiUsageSimpleListInputPort(presenter));
        // This read comes after the awaited Send, so it holds whatever the request's handler
        // placed in the presenter.
        return presenter.Content;
    }
}
