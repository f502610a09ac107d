/*
 * Sends a create request for a client payment at POST api/ProjectClientPaymentCreate, combining
 * the JSON body with the legal document id and the caller's user id, and returns the shared
 * created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs.ProjectClientPayment;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPost]
    public async Task<string> Create([FromBody] ProjectClientPaymentCreateData clientPayment,
        int clientLegalDocumentId, int loggedUserId)
    {
        ProjectClientPaymentCreateInputPort requester = new(clientPayment, clientLegalDocumentId, loggedUserId);
        await _mediator.Send(requester);

        return CreatedMessage;

    }
}
