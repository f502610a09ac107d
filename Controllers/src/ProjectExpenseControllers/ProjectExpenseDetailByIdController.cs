/*
 * Fetches one project expense detail using the id in the route. The MediatR handler writes the
 * selected detail into the presenter, which is returned after the await.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectExpensePresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseDetailByIdController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{projectExpenseId:int}")]
    public async Task<ProjectExpenseDetailSelect> Get(int projectExpenseId)
    {
        ProjectExpenseDetailSelectedPresenter presenter = new();

        await _mediator.Send(new ProjectExpenseDetailByIdInputPort(projectExpenseId, presenter));

        return presenter.Content;
    }
}
