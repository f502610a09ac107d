/*
 * Sends a create request for a client legal document file at POST
 * api/ClientLegalDocumentFileCreate, built from the JSON body, the target document id and the
 * caller's user id, and returns the shared created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientLegalDocumentFileCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPost]
    public async Task<string> Create([FromBody] ClientLegalDocumentFileDto documentFile,
        int clientLegalDocumentId, int loggedUserId)
    {
        ClientLegalDocumentFileCreateInputPort requester = new(documentFile, clientLegalDocumentId, loggedUserId);
        await _mediator.Send(requester);

        return CreatedMessage;
    }
}
