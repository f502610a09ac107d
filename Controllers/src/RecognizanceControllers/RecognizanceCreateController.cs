/*
 * Creates a recognizance on POST api/RecognizanceCreate. Unlike the other write endpoints, it
 * returns the presenter's dictionary instead of a fixed message, so the use case's output reaches
 * the caller.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizancePresenters;
using UseCases.RecognizanceUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<IDictionary<string, object>> Create([FromBody] RecognizanceCreateData createDate, int loggedUserId)
    {
        var presenter = new RecognizanceCreatedPresenter();
        // loggedUserId binds from the query string, since only the data parameter is marked
        // FromBody.
        await _mediator.Send(new RecognizanceCreateInputPort(createDate, loggedUserId, presenter));
        return presenter.Content!;
    }
}
