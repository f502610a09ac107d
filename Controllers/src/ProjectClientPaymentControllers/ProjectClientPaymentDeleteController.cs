/*
 * Sends a delete request for a client payment at DELETE
 * api/ProjectClientPaymentDelete/{clientPaymentId} with the caller's user id and returns the
 * shared deleted message after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientPaymentUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{clientPaymentId:int}")]
    public async Task<string> Delete(int clientPaymentId, int loggedUserId)
    {
        ProjectClientPaymentDeleteInputPort requester = new(clientPaymentId, loggedUserId);
        await _mediator.Send(requester);

        // Reached only when Send returns; a thrown exception skips this reply.
        return DeletedMessage;
    }
}
