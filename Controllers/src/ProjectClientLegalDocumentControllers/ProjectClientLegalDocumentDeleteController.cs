/*
 * Sends a delete request for a client legal document at DELETE
 * api/ProjectClientLegalDocumentDelete/{clientLegalDocumentId} and returns the shared deleted
 * message once the mediator call has finished.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
public class ProjectClientLegalDocumentDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{clientLegalDocumentId:int}")]
    public async Task<string> Delete(int clientLegalDocumentId, int loggedUserId)
    {
        ProjectClientLegalDocumentDeleteInputPort requester = new(clientLegalDocumentId, loggedUserId);
        await _mediator.Send(requester);

        return DeletedMessage;
    }
}
