/*
 * Returns a simple list of project balances for a supplier. The isPm flag from the query is passed
 * to the handler unchanged, and the results come back through the presenter filled during the
 * send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectBalanceSimpleListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectBalanceSimpleListItem>> Get(int supplierId, bool isPm)
    {
        ProjectBalanceSimpleListItemPresenter presenter = new ();

        await _mediator.Send(new ProjectBalanceSimpleListInputPort(supplierId, isPm, presenter));

        return presenter.Content;
    }
}
