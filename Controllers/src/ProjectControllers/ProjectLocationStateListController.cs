/*
 * Returns a list of location state strings. The request carries only the presenter, which the
 * handler fills, and the presenter's content is returned after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectLocationStateListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<string>> Get()
    {
        ProjectLocationStateListPresenter presenter = new();

        await _mediator.Send(new ProjectLocationStateListInputPort(presenter));

        return presenter.Content;
    }
}
