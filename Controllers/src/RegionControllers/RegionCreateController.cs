/*
 * Creates a region from the POST body plus a loggedUserId query value. Both go out in one MediatR
 * request, and the shared created message is returned once Send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RegionUseCases.Requests;
using UseCasesDTOs.Region;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create([FromBody] RegionCommonData region, int loggedUserId)
    {
        await _mediator.Send(new RegionCreateInputPort(region, loggedUserId));
        return GenericMessagePresenter.CreatedMessage;
    }
}
