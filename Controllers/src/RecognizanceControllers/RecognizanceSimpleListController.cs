/*
 * Lists a project's recognizances as GenericCatalog items for GET api/RecognizanceSimpleList. Both
 * ids go to the presenter as well as to the input port.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizancePresenters;
using UseCases.RecognizanceUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>> Get(int projectId, int recognizanceId)
    {
        // The presenter takes recognizanceId before projectId, the reverse of the input port
        // below; both are int, so a swap would still compile.
        var presenter = new RecognizanceSimpleListPresenter(recognizanceId, projectId);
        await _mediator.Send(new RecognizanceByProjectSimpleListInputPort(projectId, recognizanceId, presenter));
        return presenter.Content!;
    }
}
