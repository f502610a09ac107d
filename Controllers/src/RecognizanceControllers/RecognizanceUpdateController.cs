/*
 * Updates a recognizance on PUT api/RecognizanceUpdate from a RecognizanceUpdateData body and a
 * loggedUserId query value. It returns the shared updated message; unlike create, no presenter
 * output is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Update([FromBody] RecognizanceUpdateData updateData, int loggedUserId)
    {
        // The awaited Send must finish before the message goes back.
        await _mediator.Send(new RecognizanceUpdateInputPort(updateData, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
