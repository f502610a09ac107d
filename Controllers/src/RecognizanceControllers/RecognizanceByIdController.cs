/*
 * Returns one recognizance for GET api/RecognizanceById/{recognizanceId}, where the route
 * constraint admits only numeric ids. It passes the id and a fresh presenter through MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizancePresenters;
using UseCases.RecognizanceUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("{recognizanceId:int}")]
    public async Task<RecognizanceSelectData> Get(int recognizanceId)
    {
        var presenter = new RecognizanceSelectedPresenter();
        await _mediator.Send(new RecognizanceByIdInputPort(recognizanceId, presenter));
        // Marked non-null by the !, but returned without any check.
        return presenter.Content!;
    }
}
