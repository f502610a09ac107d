/*
 * Lists recognizances for GET api/RecognizanceAdvancedList. It sends loggedUserId from the query
 * string with a new presenter and returns the presenter's list after the use case completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizancePresenters;
using UseCases.RecognizanceUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<RecognizanceAdvancedListItem>> Get(int loggedUserId)
    {
        var presenter = new RecognizanceAdvancedListPresenter();
        await _mediator.Send(new RecognizanceAdvancedListInputPort(loggedUserId, presenter));
        // The ! silences the nullable warning only; nothing checks Content here.
        return presenter.Content!;
    }
}
