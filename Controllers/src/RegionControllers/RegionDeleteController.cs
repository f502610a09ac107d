/*
 * Handles DELETE api/RegionDelete/{regionId}, forwarding the region id and user id as one MediatR
 * request and replying with the fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RegionUseCases.Requests;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{regionId:int}")] public async Task<string> Delete(int regionId, int loggedUserId)
    {
        // An exception from Send propagates, so the deleted message is returned only after the
        // request completes.
        await _mediator.Send(new RegionDeleteInputPort(regionId, loggedUserId));
        return GenericMessagePresenter.DeletedMessage;
    }
}
