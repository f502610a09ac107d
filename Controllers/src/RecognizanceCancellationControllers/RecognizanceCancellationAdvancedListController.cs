/*
 * Lists recognizance cancellations for GET api/RecognizanceCancellationAdvancedList. It passes the
 * caller's loggedUserId and a new presenter to the use case and returns the presenter's list.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizanceCancellationPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<RecognizanceCancellationAdvancedListItem>> Get(int loggedUserId)
    {
        var presenter = new RecognizanceCancellationAdvancedListPresenter();
        await _mediator.Send(new RecognizanceCancellationAdvancedListInputPort(loggedUserId, presenter));
        // The ! only quiets the nullable warning; a null Content is returned as is.
        return presenter.Content!;
    }
}
