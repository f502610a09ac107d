/*
 * Sends an approve request for a client legal document at PATCH
 * api/ProjectClientLegalDocumentApprove/{clientLegalDocumentId} with the caller's user id, then
 * answers with the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocumentApproveController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{clientLegalDocumentId:int}")]
    public async Task<string> Approve(int clientLegalDocumentId, int loggedUserId)
    {
        ProjectClientLegalDocumentApproveInputPort requester = new(clientLegalDocumentId, loggedUserId);
        await _mediator.Send(requester);

        // The fixed message is returned only if Send completes; an exception from the handler
        // propagates instead.
        return UpdatedMessage;
    }
}
