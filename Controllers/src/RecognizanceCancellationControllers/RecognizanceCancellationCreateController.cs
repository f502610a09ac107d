/*
 * Creates a cancellation on POST api/RecognizanceCancellationCreate from the JSON body plus a
 * loggedUserId query value. It then returns the shared created message; no presenter is involved.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Get([FromBody] RecognizanceCancellationCommonEditableData createData, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceCancellationCreateInputPort(createData, loggedUserId));
        // Reached only if the awaited Send did not throw.
        return GenericMessagePresenter.CreatedMessage;
    }
}
