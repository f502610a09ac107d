/*
 * Fetches one cancellation for GET api/RecognizanceCancellationById, keyed by invoiceId and
 * recognizanceId from the query string. It returns what the presenter holds after the use case
 * runs.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizanceCancellationPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<RecognizanceCancellationSelectData> Get(int invoiceId, int recognizanceId)
    {
        var presenter = new RecognizanceCancellationSelectPresenter();
        // The input port takes the invoice first, then the recognizance; both are int, so swapping
        // them still compiles.
        await _mediator.Send(new RecognizanceCancellationByIdInputPort(invoiceId, recognizanceId, presenter));
        return presenter.Content!;
    }
}
