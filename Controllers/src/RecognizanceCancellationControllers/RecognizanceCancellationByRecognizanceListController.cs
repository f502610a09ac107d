/*
 * Lists the cancellations for one recognizance on GET
 * api/RecognizanceCancellationByRecognizanceList. It shares its presenter and item type with the
 * by-invoice and advanced list endpoints.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizanceCancellationPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationByRecognizanceListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationByRecognizanceListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<RecognizanceCancellationAdvancedListItem>> Get(int recognizanceId)
    {
        var presenter = new RecognizanceCancellationAdvancedListPresenter();
        // recognizanceId is read from the query string rather than the path, so a missing value
        // reaches the use case as 0.
        await _mediator.Send(new RecognizanceCancellationByRecognizanceListInputPort(recognizanceId, presenter));
        return presenter.Content!;
    }
}
