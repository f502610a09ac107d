/*
 * Sends an update request for a client legal document at PUT api/ProjectClientLegalDocumentUpdate,
 * built from the JSON body and the caller's user id, and replies with the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocumentUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// The route has no id, so the only per-request data are the body and loggedUserId, which comes
    /// from the query string.
    /// </summary>
    [HttpPut]
    public async Task<string> Create([FromBody] ProjectClientLegalDocumentUpdateData clientLegalDocument,
        int loggedUserId)
    {
        ProjectClientLegalDocumentUpdateInputPort requester = new(clientLegalDocument, loggedUserId);
        await _mediator.Send(requester);

        return UpdatedMessage;
    }
}
