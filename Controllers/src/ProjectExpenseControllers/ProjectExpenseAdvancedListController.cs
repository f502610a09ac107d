/*
 * Returns the expenses of one project, using the id from the route, as a single DTO rather than a
 * list. The handler fills the presenter, which is read after the awaited send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectExpensePresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{projectId:int}")]
    public async Task<ProjectExpenseForListDto> Get(int projectId)
    {
        ProjectExpenseAdvancedListPresenter presenter = new();

        await _mediator.Send(new ProjectExpenseAdvancedListInputPort(projectId, presenter));

        return presenter.Content;
    }
}
