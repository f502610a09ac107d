/*
 * Updates a project expense from the JSON body and a logged user id in the query. It returns the
 * shared update message once the handler has run.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectExpenseUseCases.Requests;
using UseCasesDTOs.ProjectExpense;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPut]
    public async Task<string> Put([FromBody]ProjectExpenseUpdateData projectExpense, int loggedUserId)
    {
        await _mediator.Send(new ProjectExpenseUpdateInputPort(projectExpense,loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
