/*
 * Sends a for-approval request for a client legal document at PATCH
 * api/ProjectClientLegalDocumentForApproval/{clientLegalDocumentId}, together with the caller's
 * user id, and replies with the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocumentForApprovalController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{clientLegalDocumentId:int}")]
    public async Task<string> ForApproval(int clientLegalDocumentId, int loggedUserId)
    {
        ProjectClientLegalDocumentForApprovalInputPort requester = new(clientLegalDocumentId, loggedUserId);
        await _mediator.Send(requester);

        // The approve and reject endpoints return the same text, so callers cannot tell the three
        // actions apart by the response body.
        return UpdatedMessage;
    }
}
