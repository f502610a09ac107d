/*
 * Sends a create request for a client legal document at POST api/ProjectClientLegalDocumentCreate,
 * built from the JSON body and the caller's user id, and returns the shared created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocumentCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPost]

    public async Task<string> Create([FromBody] ProjectClientLegalDocumentCreateData clientLegalDocument,
        int loggedUserId)
    {
        ProjectClientLegalDocumentCreateInputPort requester = new(clientLegalDocument, loggedUserId);
        await _mediator.Send(requester);

        // The text does not depend on the handler's outcome; reaching this line only means Send
        // returned without throwing.
        return CreatedMessage;

    }
}
