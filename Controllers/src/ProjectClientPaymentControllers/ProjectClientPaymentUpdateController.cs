/*
 * Sends an update request for a client payment at PUT api/ProjectClientPaymentUpdate, taking
 * payment data from the JSON body and the caller's user id from the query string, and returns the
 * shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectClientPaymentUseCases.Requests;
using UseCasesDTOs.ProjectClientPayment;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectClientPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientPaymentUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPut]
    public async Task<string> Put([FromBody] ProjectClientPaymentUpdateData clientPayment, int loggedUserId)
    {
        ProjectClientPaymentUpdateInputPort requester = new(clientPayment, loggedUserId);
        await _mediator.Send(requester);

        return UpdatedMessage;
    }
}
