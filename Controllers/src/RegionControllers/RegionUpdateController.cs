/*
 * Updates a region from a PUT body. The route has no id segment, so the request carries only the
 * body data and loggedUserId.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RegionUseCases.Requests;
using UseCasesDTOs.Region;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Update([FromBody] RegionUpdateData region, int loggedUserId)
    {
        await _mediator.Send(new RegionUpdateInputPort(region, loggedUserId));
        // This constant text is returned only after Send completes without throwing.
        return GenericMessagePresenter.UpdatedMessage;
    }
}
