/*
 * Deletes one project expense using an id taken from the query string, because the DELETE route
 * has no template. It then returns the shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectExpenseUseCases.Requests;

namespace Controllers.ProjectExpenseControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectExpenseDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete]
    public async Task<string> Delete(int projectExpenseId, int loggedUserId)
    {
        await _mediator.Send(new ProjectExpenseDeleteInputPort(projectExpenseId, loggedUserId));

        return GenericMessagePresenter.DeletedMessage;
    }
}
