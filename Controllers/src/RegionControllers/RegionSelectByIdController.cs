/*
 * Returns a single region for GET api/RegionSelectById/{id}. The request carries a new presenter,
 * and that presenter's Content becomes the response body after Send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RegionPresenters;
using UseCases.RegionUseCases.Requests;
using UseCasesDTOs.Region;

namespace Controllers.RegionControllers;

[Route("api/[controller]")]
[ApiController]
public class RegionSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public RegionSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The int constraint keeps non-numeric ids from matching, so they never reach Get.
    /// </summary>
    [HttpGet("{id:int}")] public async Task<RegionSelectData> Get(int id)
    {
        var presenter = new RegionSelectPresenter();
        await _mediator.Send(new RegionByIdInputPort(id, presenter));
        return presenter.Content;
    }
}
