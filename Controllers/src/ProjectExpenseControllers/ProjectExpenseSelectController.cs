/*
 * Fetches one project expense selected by a project id and an expense id from the query. It
 * returns what the handler wrote into the presenter after the send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectExpensePresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseSelectController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<ProjectExpenseSelect> Get(int projectId, int expenseId)
    {
        ProjectExpenseSelectedPresenter presenter = new();

        await _mediator.Send(new ProjectExpenseByIdInputPort(projectId, expenseId, presenter));

        return presenter.Content;
    }
}
