/*
 * Sends a cancel request for a client payment at PATCH
 * api/ProjectClientPaymentCancel/{clientPaymentId}, with the caller's user id from the query
 * string, and returns the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientPaymentUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentCancelController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{clientPaymentId:int}")]
    public async Task<string> Cancel(int clientPaymentId, int loggedUserId)
    {
        ProjectClientPaymentCancelInputPort requester = new(clientPaymentId, loggedUserId);
        await _mediator.Send(requester);

        // Cancel answers with the update text rather than a message of its own.
        return UpdatedMessage;

    }
}
