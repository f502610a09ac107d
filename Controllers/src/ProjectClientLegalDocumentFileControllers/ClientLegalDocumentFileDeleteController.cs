/*
 * Sends a delete request for one client legal document file at DELETE
 * api/ClientLegalDocumentFileDelete and returns the shared deleted message after the mediator call
 * completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientLegalDocumentFileDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Unlike the legal-document delete route, the file id is not in the path; both ids arrive as
    /// query-string values.
    /// </summary>
    [HttpDelete]
    public async Task<string> Delete(int clientLegalDocumentFileId, int loggedUserId)
    {
        ClientLegalDocumentFileDeleteInputPort requester = new(clientLegalDocumentFileId, loggedUserId);
        await _mediator.Send(requester);

        return DeletedMessage;
    }

}
