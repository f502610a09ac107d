/*
 * Handles PUT api/RecognizanceCancellationUpdate using the same body type as creation, plus
 * loggedUserId from the query string. It returns the shared updated message once the use case
 * finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The action's name plays no part in routing; the HttpPut attribute alone sets the verb.
    /// </summary>
    [HttpPut]
    public async Task<string> Get([FromBody] RecognizanceCancellationCommonEditableData updateData, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceCancellationUpdateInputPort(updateData, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
