/*
 * Adds an expense to a project: the body holds the expense data and the query holds the project
 * and user ids. All three go to the handler before the created message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPost]
    public async Task<string> Create([FromBody]ProjectExpenseCreateData projectExpense, int projectId, int loggedUserId)
    {
        await _mediator.Send(new ProjectExpenseCreateInputPort(projectExpense, projectId, loggedUserId));

        return GenericMessagePresenter.CreatedMessage;
    }
}
